// Stand-in for the Pandora operations SDK: it delivers its events and object calls to the callbacks
// registered with it, and records the actions handed to it. The host or a test raises the events.
using System;
using System.Collections.Generic;

public static class PandoraSDK
{
    private static Action<Dictionary<string, string>> _onEvent;
    private static Func<string, string, string, UnityEngine.Object, int> _onCallObject;

    /// <summary>The actions the game handed to the SDK, in order.</summary>
    public static readonly List<Dictionary<string, string>> Actions = new List<Dictionary<string, string>>();

    public static void SetEventCallback(Action<Dictionary<string, string>> callback)
    {
        _onEvent = callback;
    }

    public static void SetCallObjectCallback(Func<string, string, string, UnityEngine.Object, int> callback)
    {
        _onCallObject = callback;
    }

    public static void Do(Dictionary<string, string> action)
    {
        Actions.Add(new Dictionary<string, string>(action));
    }

    public static void RaiseEvent(Dictionary<string, string> data)
    {
        if (_onEvent != null)
        {
            _onEvent(data);
        }
    }

    public static int RaiseCallObject(string type, string content, string origin, UnityEngine.Object go)
    {
        return _onCallObject == null ? 0 : _onCallObject(type, content, origin, go);
    }
}
