/*
 * NPC that shows a button while the player stands within 1.5 units. Clicking the button raises a
 * game event that this NPC listens for, and the handler rechecks the distance before sending a
 * touch request with the unit id to the server.
 */
using Cafe;
using Cafe.NetPacket;
using WelvaBex.Managers.Res;
using UnityEngine;

public class RechargeNpc : SpriteController
{
    public GameObject item;

    private SpriteRenderer sprite;

    public virtual void OnTouch()
    {

    }

    public static new RechargeNpc CreateInstance(UnitID unitId)
    {
        return CreateInstanceAysn<RechargeNpc>(unitId);
    }

    protected override void Init()
    {
        base.Init();
        GameEvent.Listen(this, (EventID)9903, TouchSelf);
    }

    protected override void Execute()
    {
        // Runs on every Execute, so the button appears and hides as the player crosses the 1.5
        // radius.
        if(Player.Current != null && Vector3.Distance(Player.Current.transform.position, transform.position) < 1.5f)
        {
            item.SetActive(true);
        }else
        {
            item.SetActive(false);
        }
    }

    protected override void LoadAsset()
    {
        var npc = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ResDirectory.Prefab, ResPath.Unit, 3)));
        transform.AddChildAndReset(npc);
        gameObject.SetParentAndResetZ(ObjectManage.NpcRoot);
        // Requires the prefab's first child to hold children named sprite and it.
        sprite = transform.GetChild(0).Find("sprite").GetComponent<SpriteRenderer>();

        sprite.sprite = ResManager.Current.LoadAsset(GetResId((int)gameUnit.ProtoId)).LoadSprite();
        item = transform.GetChild(0).Find("it").gameObject;
        item.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => GameEvent.Notify((EventID)9903));
    }

    private void TouchSelf(GameEvent e)
    {
        // Every RechargeNpc listens for the same event id, so this distance check decides which of
        // them sends the request.
        if(Vector3.Distance(Player.Current.transform.position, transform.position) < 1.5f)
        {
            Net.Send(new role_touch_npc_req((uint)gameUnitId));
        }
    }
}
