/*
 * Events are identified by Event objects. EventBus keeps one multicast Action<object[]> per event,
 * and SendEvent calls it with the arguments given. Parameterless handlers are wrapped so they can
 * join the same delegate, and the wrapper map records which wrapper belongs to which handler, so
 * that removing a handler finds the exact delegate that was added.
 */
using System;
using System.Collections.Generic;

namespace WelvaBex.Managers.Event
{
    /// <summary>
    /// 客户端内部事件
    /// </summary>
    public class Event
    {
        /// <summary>
        /// Event does not override Equals, so the dictionaries match events by reference. A new
        /// Event with the same name is a different key from the one in Events.
        /// </summary>
        public readonly string name;

        public Event(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Events
    {
        public static class Login
        {
            public static readonly Event ChooseServer = new Event("Login.ChooseServer");
            public static readonly Event ReLogin = new Event("Login.ReLogin");
            public static readonly Event ShowServerList = new Event("Login.ShowServerList");
        }

        public static class Fight
        {
            public static readonly Event UnitDie = new Event("Fight.UnitDie");
        }

        public static class NpcClickEvent
        {
            public static readonly Event NpcClick = new Event("NpcClickEvent.NpcClick");
        }
    }

    /// <summary>
    /// 事件派发 (监听者可取事件参数)
    /// </summary>
    public static class EventBus
    {
        static readonly Dictionary<Event, Action<object[]>> m_listeners = new Dictionary<Event, Action<object[]>>();
        static readonly Dictionary<Event, Dictionary<Action, Action<object[]>>> m_wrappers = new Dictionary<Event, Dictionary<Action, Action<object[]>>>();

        public static void AddEventListener(Event evt, Action handler)
        {
            Dictionary<Action, Action<object[]>> wrappers;
            if (!m_wrappers.TryGetValue(evt, out wrappers))
                m_wrappers[evt] = wrappers = new Dictionary<Action, Action<object[]>>();
            Action<object[]> wrapper;
            // Adding the same Action twice reuses one wrapper, so the delegate holds it twice and
            // each removal takes out one copy.
            if (!wrappers.TryGetValue(handler, out wrapper))
                wrappers[handler] = wrapper = args => handler();
            AddEventListener(evt, wrapper);
        }

        public static void RemoveEventListener(Event evt, Action handler)
        {
            Dictionary<Action, Action<object[]>> wrappers;
            Action<object[]> wrapper;
            if (m_wrappers.TryGetValue(evt, out wrappers) && wrappers.TryGetValue(handler, out wrapper))
            {
                RemoveEventListener(evt, wrapper);
                Action<object[]> listeners;
                // The wrapper is forgotten only when no copy of it is left in the event's
                // delegate, so a handler added twice needs two removals.
                if (!m_listeners.TryGetValue(evt, out listeners) || listeners == null || Array.IndexOf(listeners.GetInvocationList(), wrapper) < 0)
                    wrappers.Remove(handler);
            }
        }

        public static void AddEventListener(Event evt, Action<object[]> handler)
        {
            Action<object[]> listeners;
            m_listeners.TryGetValue(evt, out listeners);
            // For a new event TryGetValue leaves listeners null, and null + handler is just
            // handler.
            m_listeners[evt] = listeners + handler;
        }

        public static void RemoveEventListener(Event evt, Action<object[]> handler)
        {
            Action<object[]> listeners;
            if (m_listeners.TryGetValue(evt, out listeners))
            {
                // Subtraction removes the last matching copy. It can leave null once none remain,
                // which SendEvent checks for.
                m_listeners[evt] = listeners - handler;
            }
        }

        public static void SendEvent(Event evt, params object[] args)
        {
            Action<object[]> listeners;
            if (m_listeners.TryGetValue(evt, out listeners) && listeners != null)
            {
                // Listeners run in the order they were added, and an exception from one stops the
                // rest.
                listeners(args);
            }
        }
    }
}
