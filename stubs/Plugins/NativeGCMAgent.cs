// Stand-in for the push plug-in's NativeGCMAgent: keeps one listener object and carries the push callbacks.
using System.Collections.Generic;
using UnityEngine;

public class NativeGCMAgent
{
    public delegate void OnDeviceRegistered_Delegate(string registrationId);
    public delegate void OnFailedToRegisterDevice_Delegate(string err);
    public delegate void OnDeviceUnregistered_Delegate();
    public delegate void OnFailedToUnregisterDevice_Delegate(string err);
    public delegate void OnMessageSentToCloud_Delegate(string msgId);
    public delegate void OnFailedToSendMessageToCloud_Delegate(string msgId, string err);
    public delegate void OnDeviceRegistrationIdPosted_Delegate(string registrationId, string response);
    public delegate void OnFailedToPostDeviceRegistrationId_Delegate(string registrationId, string err);
    public delegate void OnNotificationReceived_Delegate(Dictionary<string, string> notification);

    public static event OnDeviceRegistered_Delegate OnDeviceRegistered;
#pragma warning disable CS0067
    public static event OnFailedToRegisterDevice_Delegate OnFailedToRegisterDevice;
    public static event OnDeviceUnregistered_Delegate OnDeviceUnregistered;
    public static event OnFailedToUnregisterDevice_Delegate OnFailedToUnregisterDevice;
    public static event OnMessageSentToCloud_Delegate OnMessageSentToCloud;
    public static event OnFailedToSendMessageToCloud_Delegate OnFailedToSendMessageToCloud;
    public static event OnDeviceRegistrationIdPosted_Delegate OnDeviceRegistrationIdPosted;
    public static event OnFailedToPostDeviceRegistrationId_Delegate OnFailedToPostDeviceRegistrationId;
    public static event OnNotificationReceived_Delegate OnNotificationReceived;
#pragma warning restore CS0067

    private static GameObject _retained;

    // The flag stays set across Host.Reset, so a listener is a copy only while the kept one is alive.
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

    internal static void DeviceRegistered(string registrationId)
    {
        OnDeviceRegistered?.Invoke(registrationId);
    }
}
