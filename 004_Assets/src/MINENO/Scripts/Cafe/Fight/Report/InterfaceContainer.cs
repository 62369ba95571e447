/*
 * Holds listener lists for damage, attribute, state and buff notifications, and fans each
 * dispatched event out to every listener in the matching list. Each dispatch first removes null
 * entries from that list.
 */
using System.Collections.Generic;
using Cafe.Model;

public class InterfaceContainer
{

    public List<IOnDamage> OnDamageListeners = new List<IOnDamage>();
    public List<IAttrChange> AttrChangeListeners = new List<IAttrChange>();
    public List<IStateChange> StateChangeListeners = new List<IStateChange>();
    public List<IBuffChange> BuffChangeListeners = new List<IBuffChange>();
    public InterfaceContainer()
    {
       
    }

    public void OnDmage(Damage da) {
        // The test runs on an interface type, so it compares references only.
        OnDamageListeners.RemoveAll(p => p == null);
        // Listeners must not add to or remove from the list they are called from, because changing
        // a List<T> during foreach throws InvalidOperationException.
        foreach(IOnDamage d in OnDamageListeners) {
            d.OnDamage(da);
        }
    }

    public void OnStateEnter(Cafe.GameEnum.StateType state) {
        StateChangeListeners.RemoveAll(p => p == null);
        foreach(IStateChange s in StateChangeListeners) {
            s.OnStateEnter(state);
        }
    }

    public void OnStateExit(Cafe.GameEnum.StateType state) {
        StateChangeListeners.RemoveAll(p => p == null);
        foreach(IStateChange s in StateChangeListeners) {
            s.OnStateExit(state);
        }
    }

    public void OnBuffEnter(BuffType buff) {
        BuffChangeListeners.RemoveAll(p => p == null);
        foreach(IBuffChange b in BuffChangeListeners) {
            b.OnBuffEnter(buff);
        }
    }

    public void OnBuffExit(BuffType buff) {
        BuffChangeListeners.RemoveAll(p => p == null);
        foreach(IBuffChange b in BuffChangeListeners) {
            b.OnBuffExit(buff);
        }
    }

}
