/*
 * Opens a store page or a web link when the player taps a push notification, chosen by the
 * notification's action field. Awake keeps a single listener across restarts, and the tap handler
 * is attached only while the component is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

//Note that this is a complete sample, it implements EVERY callback.
//It should be taken as an example of what data is available, not as an implementation
//you should copy exactly. You should only implement the callbacks you care about
//inside your own class for your game.

public class NativeNotificationListener : MonoBehaviour
{
    #region Public Members

    public bool debug = true;

    #endregion

    /// <summary>
    /// Static, so every copy of this component shares one flag with the retain call.
    /// </summary>
    private static bool _instanceFound = false;

    #region Monobehaviour Functions

    private void Awake()
    {
        // This function will destroy duplicate GameObjects that would otherwise be created
        // when restarting an Activity via an Alert or restarting the Application via the Settings App.
        // Note that on Restart of the Application, the duplicate NativeNotification instance will not actually
        // start and failure callbacks will be received
        NativeNotificationAgent.RetainGameObject( ref _instanceFound, gameObject, null );
    }

    #endregion

    #region Monobehaviour Functions

    private void OnEnable()
    {
        NativeNotificationAgent.OnNotificationClicked += OnNotificationClicked;
    }

    private void OnDisable()
    {
        NativeNotificationAgent.OnNotificationClicked -= OnNotificationClicked;
    }

    #endregion

    #region NativeNotification Callbacks

    //AlertView Clicked callback handler
    private void OnNotificationClicked( Dictionary<string, string> notification )
    {


        // Both keys are read with the indexer, which throws KeyNotFoundException if one is
        // missing, and any other action does nothing. For example, action opengame opens the store
        // page whose id is the actioninfo value, while openurl passes actioninfo to OpenURL
        // unchanged.
        if (notification["action"] == "opengame") {
            Application.OpenURL("market://details?id=" + notification["actioninfo"]);
        } else if (notification["action"] == "openurl") {
            Application.OpenURL(notification["actioninfo"]);
        }

    }
#endregion

}
