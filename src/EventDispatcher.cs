/*
 * Keeps one combined multicast delegate per event name. Adding a listener combines it into that
 * delegate, and removing one subtracts it and drops the entry once it is empty. InvokeEvent calls
 * every listener synchronously, in the order they were added.
 */
using System.Collections.Generic;

/// <summary>
/// Game-wide events keyed by EventNameList: listeners are added and removed per event, and
/// InvokeEvent calls them with the event data.
/// </summary>
public class EventDispatcher
{
    public delegate void EventHandler(object eventData);

    public static EventDispatcher instance = new EventDispatcher();

    private Dictionary<EventNameList, EventHandler> m_dicListeners = new Dictionary<EventNameList, EventHandler>();

    public void AddEventListener(EventNameList eventName, EventHandler listener)
    {
        EventHandler handler;
        m_dicListeners.TryGetValue(eventName, out handler);
        // An absent key leaves handler null, and null + listener is just listener. Adding the same
        // listener twice makes it run twice.
        m_dicListeners[eventName] = handler + listener;
    }

    public void RemoveEventListener(EventNameList eventName, EventHandler listener)
    {
        EventHandler handler;
        if (m_dicListeners.TryGetValue(eventName, out handler))
        {
            // Each removal takes off only one registration of that listener.
            handler -= listener;
            if (handler == null)
            {
                m_dicListeners.Remove(eventName);
            }
            else
            {
                m_dicListeners[eventName] = handler;
            }
        }
    }

    public void RemoveEventListenerAll(EventNameList eventName)
    {
        // Drops every listener of the event at once.
        m_dicListeners.Remove(eventName);
    }

    // 有监听者时返回 true
    public bool InvokeEvent(EventNameList eventName, object eventData = null)
    {
        EventHandler handler;
        if (m_dicListeners.TryGetValue(eventName, out handler) && handler != null)
        {
            // If a listener throws, the exception stops the listeners after it and reaches the
            // caller.
            handler(eventData);
            return true;
        }
        return false;
    }
}
