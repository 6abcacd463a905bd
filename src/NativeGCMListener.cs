/*
 * Registers the device for push messages at startup, sends the registration code it gets back to
 * the game's server, and logs every other push callback. Awake keeps a single listener alive
 * across restarts and creates the NativeGCM instance. Start then initialises that instance with
 * the sender ID and server link and asks it to register. OnEnable and OnDisable attach and detach
 * the handlers on NativeGCMAgent's static events, so callbacks reach this object only while it is
 * enabled. A successful registration starts a coroutine that sends the code, bundle ID and device
 * identifier to the server as a query string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Note that this is a complete sample, it implements EVERY callback.
//It should be taken as an example of what data is available, not as an implementation
//you should copy exactly. You should only implement the callbacks you care about
//inside your own class for your game.

public class NativeGCMListener : MonoBehaviour
{
	#region Private Members

	/// <summary>
	/// Gates every log in the callbacks below; nothing here sets it to false, so they always log.
	/// </summary>
	private bool _debug = true;
	/// <summary>
	/// Static, so all instances of this component share one flag; it is passed by reference so the
	/// retain call can update that shared value.
	/// </summary>
	private static bool _instanceFound = false;

	#endregion

	#region Monobehaviour Functions

	private void Awake()
	{
		// This function will destroy duplicate GameObjects that would otherwise be created
		// when restarting an Activity via an Alert or restarting the Application via the Settings App.
		// Note that on Restart of the Application, the duplicate NativeGCM instance will not actually
		// start and failure callbacks will be received
		NativeGCMAgent.RetainGameObject( ref _instanceFound, gameObject, null );

		// Don't forget to initialize the NativeGCM instance, Unity won't
		// trigger the Instance constructor if you don't call it!
		NativeGCM.Instance();
	}
	
	#endregion

	#region Monobehaviour Functions

	private void Start()
	{
		// Init takes an array of sender IDs; this one holds a single entry, which the next line
		// fills.
		string[] senderIDs = new string[1] {string.Empty};
		senderIDs[0] = vg_interstitial.GAndroidPushNotId; //Sender ID given to you by Google

		// Logged whether or not _debug is set.
		Debug.Log("startup " + senderIDs[0]);
		//Init will overwrite the values in your AndroidManifest.xml
		NativeGCM.Instance().Init( senderIDs, true, vg_interstitial.houseadslink );

		//Calling RegisterDevice here guarantees communication is setup and OnDeviceRegistered will be called
		//if you dont call this, OnDeviceRegistered may or may not get called depending on how the platform handles
		//the database functionality of NativeNotifications.
		NativeGCM.Instance().RegisterDevice();
	}
	
	private void OnEnable() 
	{
		// Every handler added here is removed in OnDisable; the events are static, so an unmatched
		// subscription would keep calling this component after it is disabled or destroyed.
		NativeGCMAgent.OnDeviceRegistered += OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice += OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered += OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice += OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud += OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud += OnFailedToSendMessageToCloud;
		NativeGCMAgent.OnDeviceRegistrationIdPosted += OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId += OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived += OnNotificationReceived;
	}

	private void OnDisable()
	{
		NativeGCMAgent.OnDeviceRegistered -= OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice -= OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered -= OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice -= OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud -= OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud -= OnFailedToSendMessageToCloud;
		NativeGCMAgent.OnDeviceRegistrationIdPosted -= OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId -= OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived -= OnNotificationReceived;
	}
	
	#endregion

	#region NativeGCM Callbacks
	
	//NativeGCMAgent.OnDeviceRegistered_Delegate
	private void OnDeviceRegistered( string registrationId )
	{


		// The upload runs as a coroutine over later frames, so the log below is written before the
		// request finishes.
		StartCoroutine (savecodenow (registrationId));

		if( _debug )
		{
			Debug.Log( "" + GetType().ToString() + "::OnDeviceRegistered fired. registrationId -> " + registrationId );
		}

	}

	/// <summary>
	/// Builds a GET request to androidpush.php on the server link, with the registration code, the
	/// bundle ID and SystemInfo.deviceUniqueIdentifier as query parameters, and waits for it to
	/// finish; nothing reads the response.
	/// </summary>
	private System.Collections.IEnumerator savecodenow(string code)
	{
		using (WWW www = new WWW (vg_interstitial.houseadslink + "/androidpush.php?savedevicecode=" + code + "&bid=" + vg_interstitial.GBundleId+ "&deviceid="+SystemInfo.deviceUniqueIdentifier))
		{
			// Suspends the coroutine until the download completes or fails; the coroutine then
			// ends and the request is disposed.
			yield return www;
		}
	}


	//NativeGCMAgent.OnFailedToRegisterDevice_Delegate
	private void OnFailedToRegisterDevice( string err )
	{
		// Failures are only logged; nothing in this class retries RegisterDevice.
		if( _debug )
		{
			Debug.Log( "" + GetType().ToString() + "::OnFailedToRegisterDevice fired. Error -> " + err );
		}
	}

	//NativeGCMAgent.OnDeviceUnregistered_Delegate
	private void OnDeviceUnregistered()
	{
		if( _debug )
		{
			Debug.Log( "" + GetType().ToString() + "::OnDeviceUnregistered fired." );
		}
	}

	//NativeGCMAgent.OnFailedToUnregisterDevice_Delegate
	private void OnFailedToUnregisterDevice( string err )
	{
		if( _debug )
		{
			Debug.Log( "" + GetType().ToString() + "::OnFailedToUnregisterDevice fired. Error -> " + err );
		}
	}

	//NativeGCMAgent.OnMessageSentToCloud_Delegate
	private void OnMessageSentToCloud( string msgId )
	{
		if( _debug )
		{
			Debug.Log( "" + GetType().ToString() + "::OnMessageSentToCloud fired. msgId -> " + msgId );
		}
	}

	//NativeGCMAgent.OnFailedToSendMessageToCloud_Delegate
	private void OnFailedToSendMessageToCloud( string msgId, string err )
	{
		if( _debug )
		{
			Debug.Log( "" + GetType().ToString() + "::OnFailedToSendMessageToCloud fired. msgId -> " + msgId + ", Error -> " + err );
		}
	}

	//NativeGCMAgent.OnDeviceRegistrationIdPosted_Delegate
	private void OnDeviceRegistrationIdPosted( string registrationId, string response )
	{
		if( _debug )
		{
			Debug.Log( "" + GetType().ToString() + "::OnDeviceRegistrationIdPosted fired. registrationId -> " + registrationId + ", response -> " + response );
		}
	}

	//NativeGCMAgent.OnFailedToPostDeviceRegistrationId_Delegate
	private void OnFailedToPostDeviceRegistrationId( string registrationId, string err )
	{
		if( _debug )
		{
			Debug.Log( "" + GetType().ToString() + "::OnFailedToPostDeviceRegistrationId fired. registrationId -> " + registrationId + ", Error -> " + err );
		}
	}

	//NativeGCMAgent.OnNotificationReceived_Delegate
	private void OnNotificationReceived( Dictionary<string, string> notification )
	{
		if ( _debug )
		{
			// Logs the field count first, then each key and value.
			Debug.Log( "" + GetType().ToString() + "::OnNotificationReceived fired. notification.fields -> " + notification.Count );

			// Copies the keys so they can be walked by index; keys or values that are null are
			// skipped rather than logged.
			List<string> _keyList = new List<string>(notification.Keys);

			for (int i = 0; i < _keyList.Count; i++)
			{
				string _key = _keyList[i];
				if (_key != null)
				{
					string _value = notification[_key];
					if (_value != null)
					{
						Debug.Log("notification[\"" + _key + "\"] -> " + _value);
					}
				}
			}

		}
	}
	
	#endregion

}
