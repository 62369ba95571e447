/*
 * NPC that sends one touch request to the server the first time the player comes within 1.5 units.
 * isTouch is never reset, so later approaches send nothing.
 */
using Cafe;
using Cafe.NetPacket;
using UnityEngine;

public class TouchNpc :  SpriteController {

    
    public virtual void OnTouch()
    {

    }

	public static new TouchNpc CreateInstance (UnitID unitId)
    {
        return CreateInstanceAysn<TouchNpc>(unitId);
    }

    bool isTouch;

    protected override void Execute()
    {
        if(!isTouch && Player.Current != null && Vector3.Distance(Player.Current.transform.position, transform.position) < 1.5f)
        {
            Net.Send(new role_touch_npc_req((uint)gameUnitId));
            isTouch = true;
            
        }
    }
}
