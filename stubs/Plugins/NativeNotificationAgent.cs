// Stand-in for the notification plug-in's NativeNotificationAgent: keeps one listener object; the host passes on taps.
using System.Collections.Generic;
using UnityEngine;

public class NativeNotificationAgent
{
    public delegate void OnNotificationClicked_Delegate(Dictionary<string, string> notification);

    public static event OnNotificationClicked_Delegate OnNotificationClicked;

    private static GameObject _retained;

    public static void RetainGameObject(ref bool instanceFound, GameObject gameObject, object unused)
    {
        if (instanceFound && _retained != null && _retained != gameObject)
        {
            Object.Destroy(gameObject);
            return;
        }
        instanceFound = true;
        _retained = gameObject;
    }

    // Host call: the player tapped a notification carrying these fields (e.g. "action", "actioninfo").
    public static void NotificationClicked(Dictionary<string, string> notification)
    {
        OnNotificationClicked?.Invoke(notification);
    }
}
