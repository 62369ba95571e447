/*
 * Base NPC entity. Init sets Iffid to 3 and loads a unit prefab, parents it under
 * ObjectManage.NpcRoot, and replaces its sprite with one chosen from the unit's proto id.
 * Subclasses override LoadAsset and GetResId to use other prefabs; skill casts and data loading do
 * nothing here.
 */
using Cafe;
using Cafe.Model;
using Cafe.NetPacket;
using WelvaBex;
using WelvaBex.Managers;
using WelvaBex.Managers.Res;
using UnityEngine;

public class NpcController : Entity
{
    public bool CanCollection;
    private SpriteRenderer sprite;

    public float CollTime = 1.5f;

    public static NpcController CreateInstance(UnitID unitId)
    {
        return CreateInstanceAysn<NpcController>(unitId);
    }

    protected override void Init()
    {
        base.Init();
        Iffid = 3;
        LoadAsset();
    }

    protected virtual void LoadAsset()
    {
        var npc = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ResDirectory.Prefab, ResPath.Unit, 1)));
        transform.AddChildAndReset(npc);
        gameObject.SetParentAndResetZ(ObjectManage.NpcRoot);
        sprite = GetComponentInChildren<SpriteRenderer>();

        sprite.sprite = ResManager.Current.LoadAsset(GetResId((int)gameUnit.ProtoId)).LoadSprite();
    }

    protected override ResId GetResId(int protoId)
    {
        // Integer division groups proto ids by hundreds: 12345 and 12399 both map to image 123.
        return ResId.mk(ResDirectory.Image, 7, protoId / 100);
    }

    public virtual void OnTouch()
    {

    }
    protected override void Execute()
    {
        base.Execute();
    }

    protected override void LoadData()
    {
    }

    public override void OnSkillCast(SkillCast cast)
    {
    }
}
