/*
 * Snap-to-centre scroller: InitPageArray records the negated local x of each child of uUIGrid as
 * the grid's target anchoredPosition x for that child. Every frame, Update takes the recorded
 * position nearest the grid's current x as currentPage. When no drag is in progress, it eases the
 * grid toward that position with SmoothDamp. SetPosNow jumps straight there and zeroes the
 * velocity.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 横向滚动列表: 松手后滑动到离中心最近的子节点, currentPage为居中的子节点序号
/// </summary>
public class UUICenterOnChild : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public float scrollSpeed = 8f;
    public RectTransform uUIGrid;
    public int currentPage;

    // 各子节点居中时uUIGrid的x坐标
    List<float> m_pagePos = new List<float>();
    bool m_dragging;
    float m_velocity;

    public void InitPageArray()
    {
        m_pagePos.Clear();
        LayoutRebuilder.ForceRebuildLayoutImmediate(uUIGrid); // 刚加入的子节点由布局组排好位置后再取
        for (int i = 0; i < uUIGrid.childCount; i++)
        {
            m_pagePos.Add(-uUIGrid.GetChild(i).localPosition.x);
        }
    }

    public void SetPosNow()
    {
        if (m_pagePos.Count == 0)
        {
            return;
        }
        // Clamping handles a currentPage set out of range, e.g. 5 with three pages becomes 2.
        currentPage = Mathf.Clamp(currentPage, 0, m_pagePos.Count - 1);
        setX(m_pagePos[currentPage]);
        m_velocity = 0f;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        m_dragging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        m_dragging = false;
    }

    void Update()
    {
        if (uUIGrid == null || m_pagePos.Count == 0)
        {
            return;
        }
        float x = uUIGrid.anchoredPosition.x;
        currentPage = Mathf.Clamp(currentPage, 0, m_pagePos.Count - 1);
        for (int i = 0; i < m_pagePos.Count; i++)
        {
            // The strict comparison keeps the current page on ties.
            if (Mathf.Abs(m_pagePos[i] - x) < Mathf.Abs(m_pagePos[currentPage] - x))
            {
                currentPage = i;
            }
        }
        if (!m_dragging)
        {
            // Smooth time is 1 / scrollSpeed seconds, 0.125 s at the default 8.
            setX(Mathf.SmoothDamp(x, m_pagePos[currentPage], ref m_velocity, 1f / scrollSpeed));
        }
    }

    void setX(float x)
    {
        var pos = uUIGrid.anchoredPosition;
        pos.x = x;
        uUIGrid.anchoredPosition = pos;
    }
}
