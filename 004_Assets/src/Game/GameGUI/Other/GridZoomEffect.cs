/*
 * Tweens a GridLayoutGroup's spacing along one axis with LeanTween. GetStatusInfo records the
 * grid, then PlayGridAni starts a value tween whose callback rewrites spacing on each step.
 * Zooming activates the grid and runs from start to end; undoing runs from end to start and leaves
 * the grid active.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.Common;

public class GridZoomEffect : MonoBehaviour
{

    /// <summary>
    /// The tween callbacks read this field, so a second call with another grid redirects any
    /// still-running tween to that grid.
    /// </summary>
    private GridLayoutGroup m_GridObj;

    private float m_time;

    private static GridZoomEffect m_instanse;

    public static GridZoomEffect GetInstanse()
    {
        if (m_instanse == null)
        {
            m_instanse = new GridZoomEffect();
        }
        return m_instanse;
    }

    void Awake()
    {
        // The last instance to wake becomes the shared one.
        m_instanse = this;
    }

    /// <summary>
    /// 对grid格子间距实施缩放效果(伸缩效果，未实现)
    /// </summary>
    /// <param name="gdir">方向，垂直或水平</param>
    /// <param name="iszoom">是否进行缩放动作,true执行缩放动作，false恢复原状</param>
    /// <param name="startnum">开始缩放的值</param>
    /// <param name="endnum">结束缩放的值</param>
    /// <param name="time">动作时间</param>
    public void GetStatusInfo(GridLayoutGroup gridObj, GridDirection gdir, bool iszoom, float startnum, float endnum, float time = 0.1f)
    {
        m_GridObj = gridObj;
        m_time = time;
        if (iszoom)
        {
            gridObj.gameObject.SetActive(true);
            PlayGridAni(gdir, startnum, endnum, time);
        }
        else
        {
            PlayGridAni(gdir, endnum, startnum, time);
        }
    }

    /// <summary>
    /// 根据传递的方向播放，动作
    /// </summary>
    private void PlayGridAni(GridDirection gdir, float startnum, float endnum, float time)
    {
        switch (gdir)
        {
            case GridDirection.verticle:    //垂直方向的格子效果缩放
                // The tween is tied to the grid's GameObject and feeds interpolated values from
                // startnum to endnum over time seconds.
                LeanTween.value(m_GridObj.gameObject, ExtendVerticalGridList, startnum, endnum, time);
                break;
            case GridDirection.horizon:    //水平方向的格子效果缩放
                LeanTween.value(m_GridObj.gameObject, ExtendHorizonGridList, startnum, endnum, time);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 垂直方向上的滚动（已掏汰）
    /// </summary>
    private void ExtendVerticalGridList(float val)
    {
        // Only the y spacing changes; x is read back and kept.
        m_GridObj.spacing = new Vector2(m_GridObj.spacing.x, val);
    }

    /// <summary>
    /// 水平方向上的滚动（已掏汰）
    /// </summary>
    private void ExtendHorizonGridList(float val)
    {
        m_GridObj.spacing = new Vector2(val, m_GridObj.spacing.y);
    }

}
