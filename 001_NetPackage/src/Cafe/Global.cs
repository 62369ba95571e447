/*
 * Keeps a static table of named callbacks that produce values on request, plus a static property
 * set that GameApp reads from. Inject stores or replaces a callback under a name and Reject
 * removes it. Get looks up the name, calls the callback and casts its result to Core.Property.
 */
using System.Collections.Generic;

namespace Cafe
{
    public class Global
    {
        public enum ID
        {
            LocalPlayer,
            LocalPlayerName,
            LocalPlayerLV,
            LocalPlayerExp,
            LocalPlayerOccup,
        }

        public delegate object delegateQuery();

        static Dictionary<string, delegateQuery> _gates = new Dictionary<string, delegateQuery>();

        static public void Inject(string name, delegateQuery gate)
        {
            // Removing first lets Inject overwrite an existing name, because Dictionary.Add throws
            // on a duplicate key.
            _gates.Remove(name);
            _gates.Add(name, gate);
        }

        static public void Reject(string name)
        {
            _gates.Remove(name);
        }

        static public Core.Property Get(string name)
        {
            if (_gates.ContainsKey(name))
            {
                var gate = _gates[name];
                // A null callback can be stored under a name, and Get treats it like a missing
                // name.
                if (gate != null)
                {
                    var val = gate();
                    // A callback result that is not a Core.Property gives null through the as-cast
                    // instead of throwing.
                    return val as Core.Property;
                }
            }
            return null;
        }
        static public T Get<T>(string name)
        {
            if (_gates.ContainsKey(name))
            {
                var gate = _gates[name];
                if (gate != null)
                {
                }
            }
            return default(T);
        }
    }

    public static class GameApp
    {
        static Core.PropertySet _globalProperties = new Core.PropertySet();
        static public Core.Property GetGlobal(string name)
        {
            return _globalProperties.GetProperty(name);
        }
    }
}
