/*
 * Base class for UI widgets. Awake calls InitUI and Start calls GameListen, which subclasses
 * override. Init(id) binds the widget to a prefab object loaded by id. Both generic SetInfo
 * overloads end in UpdateItemInfo, and GameUnListen removes this widget's event registrations.
 */
using UnityEngine;
using Cafe;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;

public class UIWidget : MonoBehaviour, IUIWidget
{
    
    #region 直接调用默认属性
    protected bool isPreLoad;
    public bool IsPreLoad {
        get{return isPreLoad ;}
        set{isPreLoad=value;}
    }
    #endregion
    
    #region UI控件的相关

    /// <summary>
    /// 组件的Id
    /// </summary>
    public ResId ResId;

    /// <summary>
    /// This field hides MonoBehaviour.transform. It is the loaded prefab object's transform and
    /// stays null until Init succeeds.
    /// </summary>
    protected Transform transform;
    public Transform Transform
    {
        get { return transform; }
    }

    protected GameObject uigameObject;

    #endregion

    void Awake()
    {
        InitUI();
    }


    void Start()
    {


        GameListen();
    }

    #region  加载UI的虚方法
    /// <summary>
    /// 初始化UI
    /// </summary>
    protected virtual void InitUI()
    {

    }
    /// <summary>
    /// 逻辑监听
    /// </summary>
    protected virtual void GameListen()
    {

    }

    public virtual void CloseEvent()
    {
    }
    #endregion

    /// <summary>
    /// 初始化预设
    /// </summary>
    /// <param name="id"></param>
    public void Init(ResId id)
    {
        ResId = id;

        uigameObject = LoadPrefebManager.Current.GetPrefebObj(ResId);
        // If the prefab lookup yields null, the widget keeps its id but gets no transform.
        if (uigameObject == null)
            return;

        transform = uigameObject.transform;

        // The transform is passed to UIManager only when IsPreLoad was set before Init.
        if (isPreLoad)
            UIManager.Current.LoadPrefeb(transform, false);
    }

    /// <summary>
    /// 更新显示组件的信息
    /// </summary>
    public virtual void SetInfo()
    {

    }
    public virtual void SetInfo<T>(T info)
    {
        UpdateItemInfo();
    }

    public virtual void SetInfo<T, TU>(T a, TU b)
    {
        UpdateItemInfo();
    }
    /// <summary>
    /// 子类重写时调用
    /// </summary>
    protected virtual void UpdateItemInfo()
    {
    }

    /// <summary>
    /// 移除一些注册的事件
    /// </summary>
    public void GameUnListen()
    {
        GameEvent.Unlisten(this);
    }
}
