/*
 * Hierarchical state machine in which each State<T> node holds named child states, at most one
 * current child, and an owner value passed down to its children. A node's name and entered flag
 * are stored as properties through the inherited PropertySet. Entering a node first enters its
 * ancestors, then exits the sibling that is current under the same parent. Exiting a node first
 * exits its current child, and either step can be vetoed by PreEnter or PreExit overrides. Update
 * runs top-down through the chain of current children, and a node that has never had a current
 * child enters its auto child.
 */
using System.Collections.Generic;

namespace Cafe.Core
{
	/// <summary>
	/// State system/module
	/// 1. module is a tree, every node is a state, work as a stack, FSM
	/// 2. a node can enter or exit via the Enter() or exit() method
	/// 3. Enter() method  will enter the node and it's parent
	/// 4. exit() method  will just exit the node and it's child
	/// </summary>
	public class State<T> : PropertySet
	{
        public State(string name)
        {
			 SetProperty("StateName", name);
        }

		public State(string name, T owner)
		{
			_owner = owner;
			SetProperty("StateName", name);
		}

		public string StateName { get { return GetProperty("StateName").ToString(); } }

		protected T _owner;

		public T Owner { get { return _owner; } }

		public bool Entered
		{ 
			// A missing flag reads as 0 through InvalidProperty, so a new state starts out not
			// entered.
			get { return GetProperty("Entered").ToInt() > 0; } 
			private set { SetProperty("Entered", value ? 1 : 0); }
		}

		/// <summary>
		/// Child types need a parameterless constructor that sets their name; a duplicate name is
		/// ignored, and children take this node's owner. Passing auto=true makes the child the one
		/// Update enters automatically, and the last such child wins.
		/// </summary>
		public void AddState<ST>(bool auto) where ST : State<T>, new()
		{
			ST newState = new ST();
            if (!_subs.ContainsKey(newState.StateName))
            {
                _subs.Add(newState.StateName, newState);
                newState._parent = this;
				newState._owner = _owner;
                _auto = auto ? newState : _auto;
            }
		}

		public void AddState<ST>() where ST : State<T>, new()
		{
			AddState<ST>(false);
		}

		public bool ContainsState(string name)
		{
			if (StateName == name || _subs.ContainsKey(name))
				return true;
				
			foreach (var i in _subs)
			{
				if (i.Value != null && i.Value.ContainsState(name)) return true;
			}
			
			return false;
		}

		public State<T> Root { get { return _parent != null ? _parent.Root : this; } }
		
		public State<T> QueryState(string name)
		{
			// Searches this node and its descendants first, then the whole tree from the root
			// while skipping any subtree whose name equals this node's.
			var state = (StateName == name) ? this : (QuerySubState(name) ?? Root.QuerySubState(name, StateName));
			return state;
		}
		
		public State<T> QuerySubState(string name)
		{
			if (StateName == name) return this;
			
			foreach (var i in _subs)
			{
				State<T> state = i.Value.QuerySubState(name); 
				if (state != null) return state;
			}
			
			return null;
		}
		
		public State<T> QuerySubState(string name, string except)
		{
			if (StateName != except)
			{
				if (StateName == name) return this;
				
				foreach (var i in _subs)
				{
					State<T> state = i.Value.QuerySubState(name, except); 
					if (state != null) return state;
				}
			}
			return null;
		}

		private State<T> GetState(string name)
		{
			return _subs.ContainsKey(name) ? _subs[name] : null;
		}

		private void SubGo(State<T> state)
		{
			if (_curr == null || _curr.Exit())
			{
				if (state.Enter(state))
				{
					_curr = state;
				}
			}
		}

		public bool GoState(string stateName)
		{
			State<T> state = QueryState(stateName);
			return state != null ? state.Enter() : false;
		}

		public bool InState(string stateName)
		{
			return stateName == StateName || (_curr != null && _curr.InState(stateName));
		}

		public bool InState<TState>() where TState : State<T>
		{
			// Checks only the exact type of the direct current child, not deeper levels.
			return _curr != null && _curr.GetType() == typeof(TState);
		}

		protected virtual bool PreEnter(State<T> prev)
		{
			return true;
		}

		protected virtual void OnEntered ()
		{}

		public bool Enter()
		{
			return Enter(null, null);
		}

		public bool Enter(State<T> prev)
		{
			return Enter(prev, null);
		}
		
		public bool Enter(State<T> prev, State<T> next)
		{
			// Returns true at once if already entered. Otherwise it enters the parent chain first
			// and, on success, passes the parent's current child as prev so PreEnter sees the
			// state being replaced.
			return Entered ? true :
				((_parent == null || _parent.Entered || _parent.Enter(prev, next)) ? 
				trustEnter(_parent != null ? _parent._curr : prev, next) : Entered);
		}
		
		private bool trustEnter(State<T> prev, State<T> next)
		{
			if ((_parent == null || _parent.Entered) && PreEnter(prev))
			{
                if (_parent != null)
                {
    				// The current sibling must exit before this node becomes the parent's current
    				// child; a refusal aborts the entry.
    				if (_parent._curr != null && !_parent._curr.Exit()) return false;
    				_parent._curr = this;
                }
				_prev = prev;
				_next = next;
				Entered = true;
				Log.Info("State enter: [" + StateName + "] " + GetType().ToString());
				OnEntered();
				return true;
			}
			Log.Info("State enter failed: [" + StateName + "] " + GetType().ToString());
			return false;
		}

		protected virtual bool PreExit()
		{
			return true;
		}

		protected virtual void OnExit ()
		{}
		
		public bool Exit ()
		{
			// The current child exits first, so a child that refuses to exit keeps this node
			// entered. The result is true whenever the node ends up not entered, including when it
			// never was.
			if (Entered && (_curr == null || !_curr.Entered || _curr.Exit()) && PreExit())
			{
				Entered = false;
				OnExit();
				Log.Info("State Exit: [" + StateName + "] " + GetType().ToString());
			}
			return !Entered;
		}

		public void Update (float delta)
		{
			if (Entered && PreUpdate(delta))
			{
				OnUpdate(delta);
				if (_curr != null) _curr.Update(delta);
				else if (_auto != null)
				{
					// No line resets _curr to null, so the auto child is entered only while no
					// child has yet been current.
					if (_auto.trustEnter(_prev, null))
						_curr = _auto;
				}
			}
		}

		public virtual bool PreUpdate (float delta)
		{
			return true;
		}

		protected virtual void OnUpdate (float delta)
		{}

		private class SubStateSet : Dictionary<string, State<T>>
		{}

		private State<T> _parent;
		private State<T> _curr;
		private State<T> _prev;
		private State<T> _next;
		private State<T> _auto;
		private SubStateSet _subs = new SubStateSet();
	}

}
