/*
 * Decouples senders from listeners: asyn_send only enqueues, and Update, run on the main thread
 * each frame, calls each listener registered under an event's name; reset swaps in a fresh
 * instance, dropping pending events and registrations.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 事件中心：事件先入队（可在网络线程调用），在主线程的帧循环里按名字分发给监听者
/// </summary>
public class EventCenter
{
    private static EventCenter inc;

    private Dictionary<string, List<object>> listeners = new Dictionary<string, List<object>>();
    private ConcurrentQueue<EventData> queue = new ConcurrentQueue<EventData>();

    public static EventCenter instance()
    {
        if (inc == null)
        {
            inc = new EventCenter();
        }
        return inc;
    }

    /// <summary>
    /// 新开一局时清空（SceneConfig.Awake）
    /// </summary>
    public static void reset()
    {
        inc = new EventCenter();
    }

    /// <summary>
    /// 队列里等待分发的事件数
    /// </summary>
    public int Count
    {
        get { return queue.Count; }
    }

    public void asyn_add(object listener, string evt)
    {
        List<object> list;
        if (!listeners.TryGetValue(evt, out list))
        {
            list = new List<object>();
            listeners[evt] = list;
        }
        // A repeated add for the same name keeps one entry, so that listener is called once per
        // event.
        if (!list.Contains(listener))
        {
            list.Add(listener);
        }
    }

    public void remove(object listener, string evt)
    {
        List<object> list;
        if (listeners.TryGetValue(evt, out list))
        {
            list.Remove(listener);
        }
    }

    public void asyn_send(object sender, string evt, object data)
    {
        queue.Enqueue(new EventData(sender, evt, data));
    }

    /// <summary>
    /// 主线程每帧调用：分发本帧开始时已入队的事件，跳过已销毁的监听者
    /// </summary>
    public void Update()
    {
        // Only events queued before this call are handled: with 3 queued, n is 3, and an event
        // sent by a handler during dispatch waits for the next Update.
        int n = queue.Count;
        EventData e;
        while (n-- > 0 && queue.TryDequeue(out e))
        {
            List<object> list;
            if (!listeners.TryGetValue(e.Name, out list))
            {
                // Events whose name has no registration are dequeued and dropped.
                continue;
            }
            // Iterating a copy lets handlers add or remove listeners without breaking the loop.
            foreach (object listener in list.ToArray())
            {
                // Unity's overloaded == reports destroyed objects as null; such listeners are
                // pruned instead of called.
                if (listener is Object && (Object)listener == null)
                {
                    list.Remove(listener);
                    continue;
                }
                EventDelegate.Call(listener, e.Name, e);
            }
        }
    }
}
