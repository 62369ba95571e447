/*
 * Paint board over a 20 by 20 grid. Each press or drag maps the pointer into this rect and finds
 * its cell. The first time a cell is touched, an Image is created for it under the key y * 20 + x,
 * and every touch recolours that cell with the brush. GetScore is painted cells * 100 / 400 in
 * integer arithmetic, so 150 cells give 37. Clear destroys every cell.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 涂色画板: 按下/拖动时把所在格子涂成画笔颜色, 得分为涂过的格子所占比例
/// </summary>
public class PaintView : MonoBehaviour, IPointerDownHandler, IDragHandler
{
    const int Grid = 20;
    Color brush = Color.red;
    Dictionary<int, Image> cells = new Dictionary<int, Image>();

    public void SetBrushColor(Color color)
    {
        brush = color;
    }

    public void Clear()
    {
        foreach (var cell in cells.Values)
        {
            Destroy(cell.gameObject);
        }
        cells.Clear();
    }

    public int GetScore()
    {
        return cells.Count * 100 / (Grid * Grid);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Paint(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Paint(eventData);
    }

    void Paint(PointerEventData eventData)
    {
        var rt = transform as RectTransform;
        Vector2 p;
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out p))
        {
            return;
        }
        var r = rt.rect;
        // The cell index comes from the offset within the rect: left edge -100, width 200 and p.x
        // 15 give 115 / 200 * 20 = 11.5, floored to 11.
        int x = Mathf.FloorToInt((p.x - r.x) / r.width * Grid);
        int y = Mathf.FloorToInt((p.y - r.y) / r.height * Grid);
        // Points exactly on the right or top edge give 20 and are skipped.
        if (x < 0 || y < 0 || x >= Grid || y >= Grid)
        {
            return;
        }
        Image cell;
        if (!cells.TryGetValue(y * Grid + x, out cell))
        {
            var go = new GameObject("cell");
            go.transform.SetParent(transform, false);
            cell = go.AddComponent<Image>();
            cell.rectTransform.sizeDelta = new Vector2(r.width / Grid, r.height / Grid);
            cell.rectTransform.localPosition = new Vector3(r.x + (x + 0.5f) * r.width / Grid, r.y + (y + 0.5f) * r.height / Grid);
            cells.Add(y * Grid + x, cell);
        }
        cell.color = brush;
    }
}
