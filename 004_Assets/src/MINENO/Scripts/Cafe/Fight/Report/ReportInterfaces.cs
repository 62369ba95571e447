/*
 * Fight report callbacks for damage, for state enter and exit, and for buff enter and exit;
 * IAttrChange has no members.
 */
using Cafe.Model;

public interface IOnDamage
{
    void OnDamage(Damage da);
}

public interface IAttrChange
{
}

public interface IStateChange
{
    void OnStateEnter(Cafe.GameEnum.StateType state);
    void OnStateExit(Cafe.GameEnum.StateType state);
}

public interface IBuffChange
{
    void OnBuffEnter(BuffType buff);
    void OnBuffExit(BuffType buff);
}
