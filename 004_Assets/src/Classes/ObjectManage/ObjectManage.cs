/*
 * Sets up the scene's shared object hierarchy and per-frame services. On Awake it fixes the frame
 * rate, initialises managers, and creates child root transforms that other classes reach through
 * static fields; for example, NpcController parents NPCs under NpcRoot. Because those roots are
 * static, Init must run before any unit loads its asset, and a second instance would overwrite
 * them. Each frame it passes elapsed time to the object pool and toggles the debug window. On quit
 * it sends a logout packet, and on destroy it drops its event listeners.
 */
using Cafe;
using Cafe.LevelTask;
using Cafe.Model;
using Cafe.NetPacket;
using Cafe.NetPacket.Extensions;
using WelvaBex;
using WelvaBex.Managers;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using Landemex.Guide;
using Landemex.Guide.new_guide;
using Landemex.UI;
using UnityEngine;

/// <summary>
/// npc 管理类
/// 创建界面的Npc和战斗里面的怪物
/// </summary>
public abstract class ObjectManage : MonoBehaviour
{
    public Camera GameCamera;

    public static Transform CharacterRoot;
    public static Transform NpcRoot;
    public static Transform MonsterRoot;

    public static Transform BottomRoot;
    public static Transform NormalRoot;
    public static Transform TopRoot;

    /// <summary>
    /// 游戏基本物体生成自这个节点的子节点上
    /// </summary>
    public static Transform Node = null;

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Records whether the debug window is shown and is flipped after each show or hide, so the
    /// next F1 or Z press does the opposite.
    /// </summary>
    private static bool isDebug = false;
    private void Update()
    {
        ObjectPoolManage.Instance.ResroucesDying(Time.deltaTime);
        if (Input.GetKeyUp(KeyCode.F1) || Input.GetKeyUp(KeyCode.Z))
        {
            if (isDebug)
            {
                UIManager.Current.HideWindow<DebugWindows>(null);
            }
            else
            {
                UIManager.Current.ShowWindow<DebugWindows>(null);
            }
            isDebug = !isDebug;
        }
    }

    private void OnDestroy()
    {
        Destructor();
    }

    private void OnApplicationQuit()
    {
        Net.Send(new C2S_GAME_LOGOUT());
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected virtual void Init()
    {
        Application.targetFrameRate = 30;
        // Managers are initialised before the roots exist, while EnemyManage and UnitFactroy are
        // created only after the static roots are assigned.
        MgrIniter.Init();
        InitCamera();
        InitObjectNode();
        EnemyManage.ReloadInstance();
        UnitFactroy.CreateInstance();
    }

    protected virtual void Destructor()
    {
        GameEvent.Unlisten(this);
    }

    private void InitCamera()
    {
        var go = new GameObject("CameraAnchor");
        go.transform.SetParent(transform);
    }

    private void InitObjectNode()
    {
        Node = transform;
        // The three layer roots are stacked 5 units apart on local Z (-5, -10, -15). NpcRoot
        // shares NormalRoot's -10 depth, while CharacterRoot and MonsterRoot stay at the origin.
        BottomRoot = new GameObject("BottomRoot").transform;
        BottomRoot.SetParent(transform);
        BottomRoot.localPosition = new Vector3(0, 0, -5);

        NormalRoot = new GameObject("NormalRoot").transform;
        NormalRoot.SetParent(transform);
        NormalRoot.localPosition = new Vector3(0, 0, -10);

        TopRoot = new GameObject("TopRoot").transform;
        TopRoot.SetParent(transform);
        TopRoot.localPosition = new Vector3(0, 0, -15);

        CharacterRoot = new GameObject("CharacterRoot").transform;
        CharacterRoot.SetParent(transform);

        NpcRoot = new GameObject("NpcRoot").transform;
        NpcRoot.SetParent(transform);
        NpcRoot.localPosition = new Vector3(0, 0, -10);

        MonsterRoot = new GameObject("MonsterRoot").transform;
        MonsterRoot.SetParent(transform);
    }
}
