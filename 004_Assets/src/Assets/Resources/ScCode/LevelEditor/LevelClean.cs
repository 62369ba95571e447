/*
 * Resets a level to its default state. CleanGameData clears units through RootMgr, nulls the data
 * held by LevelDataManager, and then destroys the scene object named SpawnTool. The singleton must
 * be built with CreateInstance before Instance returns anything but null.
 */
using UnityEngine;
using Cafe;


public class LevelClean
{
    private static LevelClean _instance;

    private LevelClean()
    {
        Init();
    }

    public static LevelClean Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Only the first call creates the instance, and later calls keep it.
    /// </summary>
    public static void CreateInstance()
    {
        if (_instance == null)
        {
            _instance = new LevelClean();
        }
    }

    #region Tool Method

    private void Init()
    {
    }

    private void DestroyObj(string objName)
    {
        GameObject obj = GameObject.Find(objName);
        if(obj != null)
        {
            GameObject.Destroy(obj);
        }
    }

    #endregion

    #region 清理关卡上的单位

    private void CleanTitle()
    {
    }

    private void CleanUnit()
    {
        SingletonMono<RootMgr>.Current.CleanRoot();

        CleanTitle();
    }

    #endregion

    #region 清理关卡上的数据
    private void CleanData()
    {
        LevelDataManager.Instance.SetDataNull();
    }

    #endregion

    #region 清理关卡显示的物件
    private void CleanGameObject()
    {
        CleanObj("SpawnTool");
    }

    /// <summary>
    /// GameObject.Find sees only active objects. Destroy takes effect at the end of the frame, so
    /// the object can still be found until then.
    /// </summary>
    private void CleanObj(string name)
    {
        GameObject obj = GameObject.Find(name);

        if(obj != null)
        {
            GameObject.Destroy(obj);
        }
    }

    #endregion

    #region 清理关卡组件
    private void CleanComponent()
    {
    }

    /// <summary>
    /// Removes only the T component and leaves obj in the scene.
    /// </summary>
    private void CleanCom<T>(GameObject obj) where T : MonoBehaviour
    {
        T com = obj.GetComponent<T>();

        if (com != null)
        {
             GameObject.Destroy(com);
        }
    }

    #endregion

    /// <summary>
    /// 重置到关卡默认的状态与关卡默认的数据
    /// </summary>
    public void CleanGameData()
    {
        CleanUnit();
        CleanData();
        CleanComponent();

        CleanGameObject();
    }
}
