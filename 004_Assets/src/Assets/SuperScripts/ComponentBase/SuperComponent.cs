/*
 * Base for per-entity components: stores the owner, offers an optional per-frame Execute and
 * requires Recovery cleanup.
 */
using UnityEngine;

public abstract class SuperComponent<T> : ISuperCo where T : Entity
{
    protected T Owner;

    protected SuperComponent(T owner)
    {
        Owner = owner;
    }

    public virtual void Execute() { }
    public abstract void Recovery();
    
}
