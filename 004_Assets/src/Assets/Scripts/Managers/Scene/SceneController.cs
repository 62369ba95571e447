/*
 * Defines SceneType and SceneController, the single scene loader registered with App on creation.
 * LoadScene and LoadLevel each choose a SceneType and then share enterMap, which resolves the
 * scene's resource name, records the type and hands the name to MainCityMgr. The loading flags and
 * percent are plain properties that SceneMgr sets during a switch.
 */
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Scene;

/// <summary>
/// 场景类型, 决定进入场景后显示的界面
/// </summary>
public enum SceneType
{
    Default,
    City,
    InstSingle,
    InstMulti,
    Plot,
    WorldPve,
    WorldPvp,
    Pvp3v3,
}

/// <summary>
/// 当前场景的加载状态; 也是Cafe的场景加载器, 按场景/关卡编号切换场景
/// </summary>
public class SceneController : ISceneLoader
{
    public static SceneController Instance { get; private set; }

    public static void CreateInstance()
    {
        if (Instance == null)
        {
            Instance = new SceneController();
            App.Setup(Instance);
        }
    }

    public string SceneName { get; set; }
    public bool InLoading { get; set; }
    public float Percent { get; set; }
    public bool Completed { get; set; }
    public SceneType GameSceneType { get; set; }

    public bool LoadScene(int sceneId)
    {
        // Only the main city scene maps to City; every other scene id loads as Default.
        return enterMap(sceneId, sceneId == (int)Cafe.Model.Scene.ID.MainCity ? SceneType.City : SceneType.Default);
    }

    public bool LoadLevel(int levelId)
    {
        var level = GameSystem.Singleton<LevelSystem>.Current.GetLevel((LevelID)levelId);
        if (level == null)
        {
            return false;
        }
        // Checked in order: the main-city scene gives City, then any nonzero Plot gives Plot, then
        // the Type's hundreds digit decides, so Type 412 gives 4 and InstSingle, while Type 305
        // gives InstMulti.
        var type = level.SceneId == (uint)Cafe.Model.Scene.ID.MainCity ? SceneType.City
            : level.Plot != 0 ? SceneType.Plot : (level.Type / 100 == 4 ? SceneType.InstSingle : SceneType.InstMulti);
        if (!enterMap((int)level.SceneId, type))
        {
            return false;
        }
        // The loading tip is set only after enterMap succeeds; a missing level or an unresolved
        // scene name returns false without it.
        WelvaBex.GUI.Loading.Loading.Current.SetTip(levelId);
        return true;
    }

    bool enterMap(int sceneId, SceneType type)
    {
        var sceneName = Cafe.Model.Scene.GetResourceName(sceneId);
        if (string.IsNullOrEmpty(sceneName))
        {
            return false;
        }
        // GameSceneType changes only when the scene name resolves.
        GameSceneType = type;
        MainCityMgr.CreateInstance();
        MainCityMgr.Instance.EnterMap(sceneName);
        return true;
    }
}
