/*
 * Concrete Character spawned through CreateInstance. Init adds a RemoteController and instantiates
 * a body prefab as a child, before the base LoadData and ChangeBody run.
 */
using Cafe;
using Cafe.Core;
using Cafe.Model;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.Event.Protocol;
using WelvaBex.Managers.Res;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

public class NormalCharacter : Character
{
    private Vector2 MovePosVector = Vector2.zero;

    public static NormalCharacter CreateInstance(UnitID unitId)
    {
        return CreateInstance<NormalCharacter>(unitId);
    }

    public override void Recovery()
    {
        base.Recovery();
    }

    protected override void Init()
    {
        base.Init();
        gameObject.AddComponent<RemoteController>();
        // Body is created here, in Init, so it exists before LoadData, which the creation path
        // runs after Init.
        Body = Instantiate(SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(1, 1, 2))) as GameObject;
        transform.AddChildAndReset(Body);
    }

    protected override void LoadData()
    {
        base.LoadData();
    }
}
