// Stand-in for NGUI's EventDelegate: a callback in a list of callbacks.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    /// <summary>
    /// Adds the callback even if it is already in the list, so duplicates run twice, whereas NGUI's
    /// Add returns the existing delegate.
    /// </summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        var del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// <summary>Replaces the list's callbacks with this one.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        return Add(list, callback);
    }

    /// <summary>
    /// Only checks that the list is non-empty, while NGUI also requires at least one delegate in it
    /// to be valid.
    /// </summary>
    public static bool IsValid(List<EventDelegate> list)
    {
        return list != null && list.Count > 0;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return list.RemoveAll(d => d._callback == callback) > 0;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray())
        {
            d._callback();
        }
    }
}
