/*
 * Measure drop target: each drop appends the dragged note's value and a copy of its icon, up to
 * max notes, and a click removes only the last one. isRight sums the last digit of every value and
 * compares the sum with beats, so values 4 and 12 give 4 + 2 = 6. An empty measure is right only
 * when beats is 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 一个小节: 拖入至多max个音符, 各音符拍数(值的个位, 11~14为休止符)之和等于本小节拍数为对; 点击退回最后一个音符
/// </summary>
public class UITwelveDrop : MonoBehaviour, IDropHandler, IPointerClickHandler
{
    int max;
    int beats;
    GameObject root;
    List<GameObject> notes = new List<GameObject>();
    List<int> values = new List<int>();

    public void SetInfo(int max, int beats, GameObject root)
    {
        this.max = max;
        this.beats = beats;
        this.root = root;
    }

    public void OnDrop(PointerEventData eventData)
    {
        var drag = UIDrag.Dragging(root);
        if (drag == null || values.Count >= max)
        {
            return;
        }
        var note = drag.MakeIcon();
        note.transform.SetParent(transform, false);
        notes.Add(note);
        values.Add(drag.target);
        var width = (transform as RectTransform).rect.width;
        for (int i = 0; i < notes.Count; i++)
        {
            // Each note sits at the centre of its own slot when the width is split into max equal
            // parts around the local origin; width 400 and max 4 give x = -150, -50, 50, 150.
            // Removing the last note leaves the others where they are.
            notes[i].transform.localPosition = new Vector3((i + 0.5f) * width / max - width / 2, 0);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (notes.Count > 0)
        {
            Destroy(notes[notes.Count - 1]);
            notes.RemoveAt(notes.Count - 1);
            values.RemoveAt(values.Count - 1);
        }
    }

    public bool isEmp()
    {
        return values.Count == 0;
    }

    public bool isRight()
    {
        int sum = 0;
        foreach (var v in values)
        {
            sum += v % 10;
        }
        return sum == beats;
    }

    public void Clear()
    {
        foreach (var note in notes)
        {
            Destroy(note);
        }
        notes.Clear();
        values.Clear();
    }
}
