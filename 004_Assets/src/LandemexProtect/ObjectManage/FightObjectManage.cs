/*
 * Sets up the fight scene's object manager: Init creates two child containers for skill and
 * equipment resources and subscribes handlers to game events and one network packet, and
 * Destructor drops the game-event subscriptions. The containers are held in static fields, so code
 * elsewhere reaches them without a reference to this manager. On a level-up event, the matching
 * unit's OnLevelUp receives the new level.
 */
using UnityEngine;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;
using WelvaBex.GUI.Common.FlyTip;
using Cafe;
using NetPacket = Cafe.NetPacket;
using Cafe.Model;
using Cafe.TableData;
using WelvaBex.GUI.Common;

public class FightObjectManage:ObjectManage{
	public static Transform SkillResourceRoot;
	public static Transform EquipResourceRoot;
	
	protected override void Init() 
	{
		base.Init();

		// Each Init replaces the static roots, so with two managers alive the statics point at the
		// later manager's children.
		SkillResourceRoot  = new GameObject("SkillResource").transform;
		SkillResourceRoot.transform.SetParent(this.transform);
		EquipResourceRoot = new GameObject("EquipRoot").transform;
		EquipResourceRoot.transform.SetParent(this.transform);
		
		GameEvent.Listen(this, EventID.UnitMagicUpdated, UnitMagicUpdate);
		GameEvent.Listen(this, EventID.SkillLevelUp, SkillLevelChange);
		GameEvent.Listen(this, EventID.LevelUp, RoleLevelUpCallBack);
		Net.Listen(NetPacket.ID.S2C_COMBAT_FATAL_TRIGGER, ShowQtePanel);

	}

	protected override void Destructor()
	{
		base.Destructor();
		
		GameEvent.Unlisten(this);
	}
	
	private void InitDynamicShadow(){
		GameObject go = GameObject.Find("/_shadowReceiver");

		if (go == null) return;
	}

    private void ShowQtePanel(GameEvent e){
		NetPacket.S2C_COMBAT_FATAL_TRIGGER p = e as NetPacket.S2C_COMBAT_FATAL_TRIGGER;
		if (p == null) return;
		
		Entity target = GameUnit.GetEntity<Entity>((UnitID)p.target_id);
	}
	 private void SkillLevelChange(GameEvent e) {
        var evt = e as Cafe.GameEvents.EventSkillLevelUp;
        if (evt == null) return;
    }

	private void UnitMagicUpdate(GameEvent e) {	
        var p = e as Cafe.GameEvents.EventUnitMagicUpdated;
        if (p == null) return;
        AnimatedObject target = GameUnit.GetEntity<AnimatedObject>((UnitID)p.unit_id);
        if (target == null) {
            return;
        }
	}

	private void RoleLevelUpCallBack(GameEvent e){
		Cafe.GameEvents.EventLevelUp level = e as Cafe.GameEvents.EventLevelUp;
        // The unit is looked up by the event's UnitId, and when no entity is found the level-up is
        // dropped.
        var unit = GameUnit.GetEntity((UnitID)level.UnitId);
        if(unit != null) {
            unit.OnLevelUp(level.Level);
		}
	}
}
