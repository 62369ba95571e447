/*
 * On init, the watcher NPC subscribes to the skill-spell packet; when a packet names this unit as
 * attacker, it attaches an AlertEffect prefab as a child for the packet's spell time. Entering the
 * Active state attaches the same effect for 3 seconds, and leaving the body state revives the NPC.
 * Both state hooks then notify the InterfaceContainer listeners. Recovery removes the network
 * subscription added in Init.
 */
using UnityEngine;
using Cafe;
using NetPacket = Cafe.NetPacket;
using WelvaBex.Managers.Res;
using Cafe.Model;
using Spine.Unity;
using Spine;
/// <summary>
/// 监视器:从NpcController继承，且拥有自己的技能：警戒
/// </summary>
public class AlertNpc : NpcController {

    public AlertNpc() {
    }
    public static AlertNpc CreateInstance(UnitID unitId) {
        return Entity.CreateInstance<AlertNpc>(unitId);
    }

    protected override void Init(){
        base.Init();
        //设置数据刷新回调
        Net.Listen(this, NetPacket.ID.S2C_SKILL_SPELL, S2C_PIECE_STATE_LIST_NTF);
    }

    void S2C_PIECE_STATE_LIST_NTF(GameEvent e){
        NetPacket.S2C_SKILL_SPELL p = e as NetPacket.S2C_SKILL_SPELL;
        // Matches on this unit's Id, so packets for other units are ignored.
        if (e != null && p.attcker == this.gameUnit.Id) {
            GameObject obj = GameObject.Instantiate<GameObject>(SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(5, 1, 10)));
            AlertEffect effect = obj.AddComponent<AlertEffect>();
            FunctionExtra.AddChildAndReset(this.transform, obj);
            // A spell_time of 0 becomes 2, so 0 gives 2 and 5 gives 5.
            effect.setEffect(p.spell_time == 0 ? 2 : p.spell_time, this);
        }
    }

    //技能
    public override void OnSkillCast(SkillCast cast) {
        var wSkillProby = GameSystem.Singleton<SkillSystem>.Current.GetWSkillPrototype(cast.SkillId);
        if (wSkillProby != null && wSkillProby.Effect.Length > 0) {
            // The whole Effect string is parsed as one ResId, without the ';' splitting that
            // SuperKungFuSkill applies.
            SkillEffect.GetInstanceAysn(ResId.Parse(wSkillProby.Effect), (effect) => {
                if (effect != null) {
                    effect.Play(this);
                }
            });
        }
    }

    protected override ResId GetResId(int protoId){
        // Integer division drops the last two digits, so proto ids 40001 and 40099 map to the same
        // resource.
        return ResId.mk(4, 7, protoId / 100);
    }

    protected override void OnStateEnter(Cafe.GameEnum.StateType stateType){
        switch (stateType) 
		{
        	case GameEnum.StateType.Active:
            	Active();
            	break;
            default:
            	break;
		}		
        InterfaceContainer.OnStateEnter(stateType);
    }

    void Active(){
        GameObject obj = GameObject.Instantiate<GameObject>(SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(5, 1, 10)));
        AlertEffect effect = obj.AddComponent<AlertEffect>();
        FunctionExtra.AddChildAndReset(this.transform, obj);
        effect.setEffect(3f, this);
    }

    protected virtual void OnStateExit(Cafe.GameEnum.StateType stateType){
        switch (stateType) 
		{
        	case GameEnum.StateType.Die_Body:
                Reborn();
            	break;
            default:
            	break;
		}		
        
        InterfaceContainer.OnStateExit(stateType);
    }

    public override void Recovery(){
        base.Recovery();
        Net.Unlisten(this);
    }
}
