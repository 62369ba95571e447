/*
 * Keeps a process-wide table of event handlers indexed by numeric event id, and dispatches events
 * to them. Static Listen calls create a Slot for an id on first use and add a handler to it.
 * Notify looks up the slot from the event's id and invokes the combined delegate synchronously, so
 * an event whose id has no slot, or lies outside the table, is dropped without notice. Each Slot
 * also records which handlers an owner object added, so Unlisten(object) can detach all of them
 * without the caller keeping the delegates.
 */
using Cafe;
using Cafe.Core;
using Cafe.Core.Resource;

using System.Collections.Generic;


namespace Cafe
{
    public class GameEvent : Cafe.Core.Event
    {
        public delegate void EventDelegate(GameEvent e);

        /// <summary>
        /// Handler list for one id: _g is the delegate that actually fires, and _c is bookkeeping
        /// used to find which delegates to remove from _g when an owner is dropped.
        /// </summary>
        private class Slot
        {
            private class Cookie
            {
                public object listener;
                public EventDelegate g;
                public Cookie(EventDelegate g, object listener)
                {
                    this.listener  = listener;
                    this.g         = g;
                }
            }
            /// <summary>
            /// Maps an owner object to a Cookie whose delegate accumulates every handler that owner
            /// registered for this id, so it mirrors part of _g.
            /// </summary>
            private Dictionary<object, Cookie> _c = new Dictionary<object, Cookie>();
            private EventDelegate _g;
            public void Listen(EventDelegate g, object listener)
            {
                // Multicast delegates allow duplicates: listening twice with the same handler
                // makes it fire twice per Notify, and one Unlisten removes only one copy.
                this._g += g;
                if(listener != null)
                {
                    if(_c.ContainsKey(listener))
                    {
                        _c[listener].g += g;
                    }
                    else
                    {
                        _c.Add(listener, new Cookie(g, listener));
                    }
                }
            }
            public void Unlisten(EventDelegate g)
            {
                if(_g != null && g != null)
                {
                    _g -= g;
                }
            }
            public void Unlisten(object listener)
            {
                Cookie c = listener != null && _c.ContainsKey(listener) ? _c[listener] : null;
                if(c != null)
                {
                    if(c.g != null)
                    {
                        // Each handler in the owner's combined delegate is removed from _g on its
                        // own, because subtracting the whole combined delegate only matches when
                        // it sits as one contiguous run inside _g.
                        foreach(System.Delegate d in c.g.GetInvocationList())
                        {
                            Unlisten((EventDelegate)d);
                        }
                    }
                    _c.Remove(listener);
                }
            }
            public void Unlisten(EventDelegate g, object listener)
            {
                if(listener != null)
                {
                    Cookie c = _c.ContainsKey(listener) ? _c[listener] : null;
                    if(c != null)
                    {
                        // The handler leaves both the owner's record and the firing list, and the
                        // Cookie is dropped once its last handler is gone so the owner key is not
                        // retained.
                        c.g -= g;
                        this.Unlisten(g);
                        if(c.g == null) 
                        {
                            _c.Remove(listener);
                        }
                    }
                }
                else 
                {
                    this.Unlisten(g);
                }
            }
            public void Notify(GameEvent e)
            {
                if(_g != null)
                {
                    _g(e);
                }
            }
            ~Slot()
            {
            }
        }

        /// <summary>
        /// Indexed directly by the integer value of EventID; ids at or beyond the 20000 length set
        /// in the static constructor are ignored by Listen and Notify.
        /// </summary>
        private static Slot[] _slots;
        private static EventDelegate[] _delegates;

        static GameEvent()
        {
            _slots = new Slot[20000];
            _delegates = new EventDelegate[20000];
        }
        
        public static void Listen(object listener, EventID id, EventDelegate g)
        {
            int i = (int)id;
            if(i < _slots.Length)
            {
                if(_slots[i] == null)
                {
                    _slots[i] = new Slot();
                } 
                _slots[i].Listen(g, listener);
            }
        }

        /// <summary>
        /// Same behaviour as the overload above; only the parameter order differs.
        /// </summary>
        public static void Listen(EventID id, EventDelegate g, object listener)
        {
            int i = (int)id;
            if(i < _slots.Length)
            {
                if(_slots[i] == null)
                {
                    _slots[i] = new Slot();
                } 
                _slots[i].Listen(g, listener);
            }
        }
        /// <summary>
        /// Registers with no owner, so this handler can be removed only by passing the same
        /// delegate to Unlisten.
        /// </summary>
        public static void Listen(EventID id, EventDelegate g)
        {
            Listen(id, g, null);
        }
        
        /// <summary>
        /// Walks all 20000 entries and removes one occurrence of g from every slot that exists, so
        /// its cost follows table size, not listener count.
        /// </summary>
        public static void Unlisten(EventDelegate g)
        {
            foreach (Slot s in _slots)
            {
                if(s != null)
                {
                    s.Unlisten(g);
                }
            }
        }

        public static void Unlisten(object listener)
        {
            foreach (Slot s in _slots)
            {
                if(s != null)
                {
                    s.Unlisten(listener);
                }
            }
        }
        
        public static void Unlisten(EventID id, EventDelegate g)
        {
            if((int)id < _slots.Length && _slots[(int)id] != null)
            {
                _slots[(int)id].Unlisten(g);
            }
        }

        public GameEvent(EventID id)
            : base((int)id)
        {

        }
        public GameEvent(EventID id, bool Remote)
            : base((int)id, Remote)
        {

        }

        public static void Notify(GameEvent e)
        {
            int eId = e.EventId;
            // Both bounds are checked because EventId arrives from the base Event as a plain int.
            if(eId >= 0 && eId < _slots.Length && _slots[eId] != null)
            {
                _slots[eId].Notify(e);
            }
        }

        /// <summary>
        /// Builds a fresh GameEvent carrying only the id, for callers with no payload.
        /// </summary>
        public static void Notify(EventID e)
        {
            Notify(new GameEvent(e));
        }

        public void Notify()
        {
            Notify(this);
        }

    }
}
