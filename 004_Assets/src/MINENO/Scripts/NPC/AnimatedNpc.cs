/*
 * NPC whose visuals come from a prefab chosen by ProtoId / 100; the prefab is instantiated as a
 * child, and the NPC is then parented under ObjectManage.NpcRoot.
 */
using UnityEngine;
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;


public class AnimatedNpc : NpcController {
    //NPC蒙皮动画
    private Animator animator;

    public AnimatedNpc() {
    }

    public new static AnimatedNpc CreateInstance(UnitID unitId) {
        return Entity.CreateInstanceAysn<AnimatedNpc>(unitId);
    }

    protected override void Init(){
        base.Init();
    }

    protected override void LoadAsset(){
        GameObject go = GameObject.Instantiate<GameObject>(SingletonMono<ResManager>.Current.LoadPrefab(
            ResId.mk(1, 2, (int)gameUnit.ProtoId / 100)));
        FunctionExtra.AddChildAndReset(transform, go);
        FunctionExtra.SetParentAndResetZ(this.gameObject, ObjectManage.NpcRoot);
        // The Animator is read from this GameObject itself, not from the instantiated child.
        animator = this.gameObject.GetComponent<Animator>();
    }

    protected override ResId GetResId(int protoId){
        return ResId.mk(4, 7, protoId / 100);
    }

    public virtual void OnTouch()
    {

    }

    protected override void Execute(){
        base.Execute();
    }
    protected override void LoadData(){
        // LoadData only applies createYaw as the Y rotation.
        this.transform.eulerAngles = new Vector3(0, this.createYaw, 0);
    }
    /// <summary>
    /// An empty override, so the base skill-cast handling does not run for this NPC.
    /// </summary>
    public override void OnSkillCast(SkillCast cast){
    }
}
