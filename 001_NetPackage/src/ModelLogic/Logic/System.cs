/*
 * Base class for game subsystems. Reg records types by name, each constructor adds its instance to
 * _systems, and BootAll kills the live instances before creating one of each registered type.
 * Singleton<T> exposes the last constructed T as Current.
 */
using System;
using System.Collections.Generic;
using Cafe.Core;
using Cafe.NetPacket;
using Cafe.Model;

namespace Cafe
{
    public class GameSystem : Cafe.Core.Object
    {
	    /* factory pattern */
	    static private Dictionary<string, Type> _factory = new Dictionary<string, Type>();
	    
	    /// <summary>
	    /// Keyed by the short Type.Name, so a repeat registration, or another type with the same
	    /// name, is ignored.
	    /// </summary>
	    public static void Reg<T>() where T : GameSystem, new()
	    {
	    	Type t = typeof(T);
	    	if (!_factory.ContainsKey(t.Name))
		    	_factory.Add(t.Name, t);
	    }
	    
	    /* manager it self */
	    static private List<GameSystem> _systems = new List<GameSystem>();
	    
	    /// <summary>
	    /// Each new instance re-adds itself through the protected constructor; returns how many
	    /// were created.
	    /// </summary>
	    public static int BootAll()
	    {
	    	foreach (var sys in _systems)
	    		if (sys != null)
	    			sys.Kill();
	    	_systems.Clear();
	    	
	    	int count = 0;
	    	foreach (var item in _factory)
	    		if (item.Value != null )
		    	{
			    	Activator.CreateInstance(item.Value);
			    	++count;
		    	}
	    	
	    	return count;
	    }


	    protected GameSystem()
        {
        	_systems.Add(this);
        }

        public override void Initialize()
        {
            base.Initialize();
            Log.Info("[GameSystem] {0} initialize ...", GetType().ToString());
        }

        public override void Uninitialize()
        {
	        Log.Info("[GameSystem] {0} Uninitialize ...", GetType().ToString());
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }
        
	    public class Singleton<Subsystem> : GameSystem where Subsystem : GameSystem, new()
	    {
	       static private Subsystem _current;
	        public static Subsystem Current
	        {
	            get {   return _current;  }
	        }

		    /// <summary>
		    /// Each construction overwrites _current, and the static field exists once per closed
		    /// generic type, so every subsystem has its own Current.
		    /// </summary>
		    protected Singleton()
	        {
		        _current = this as Subsystem;
	        }
	    }
    }
}
