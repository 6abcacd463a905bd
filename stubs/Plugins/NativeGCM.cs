// Stand-in for the push plug-in's NativeGCM (no device push service here): registration answers at once.
using UnityEngine;

public class NativeGCM
{
    private static NativeGCM _instance;

    private string[] _senderIds;
    private bool _flag;
    private string _link;

    public static NativeGCM Instance()
    {
        if (_instance == null)
        {
            _instance = new NativeGCM();
        }
        return _instance;
    }

    public void Init(string[] senderIds, bool flag, string link)
    {
        _senderIds = senderIds;
        _flag = flag;
        _link = link;
    }

    public void RegisterDevice()
    {
        Debug.Log("NativeGCM: registering device for senders " + string.Join(",", _senderIds) + " (" + _flag + ", " + _link + ")");
        NativeGCMAgent.DeviceRegistered("reg-" + SystemInfo.deviceUniqueIdentifier);
    }
}
