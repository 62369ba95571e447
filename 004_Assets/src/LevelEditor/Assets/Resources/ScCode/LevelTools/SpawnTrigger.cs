/*
 * Data for a spawn trigger placed in a level: its position, rotation, scale and two ids, plus an
 * ordered list of actions. Each action is an enum value plus string parameters.
 */
using UnityEngine;
using Cafe;
using System.Collections.Generic;
public class SpawnTrigger
{
    public Vector3 Pos;
    public Vector3 Rot;
    public Vector3 Scl;
    public int Id;
    public int SpaceId;
    public List<TriggerAction> Actions;

    public SpawnTrigger()
    {
        Pos = Vector3.zero;
        Rot = Vector3.zero;
        // Scale starts at one, so a new trigger has unit size instead of zero.
        Scl = Vector3.one;
        Id = 0;
        SpaceId = 0;
        Actions = new List<TriggerAction>();
    }
}

public class TriggerAction
{
    public GameEnum.GameAction Action;
    public List<string> Parmeters;

    public TriggerAction()
    {
        Action = GameEnum.GameAction.Default;
        Parmeters = new List<string>();
    }
}
