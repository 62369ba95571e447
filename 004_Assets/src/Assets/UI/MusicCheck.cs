/*
 * Note-sequence checker: StartGame fills notes and resets the counters, and play starts only when
 * notes is non-empty. KeyDown advances on the expected key and counts a miss on any other key. The
 * round settles after the last note, or when Update's accumulated frame time reaches limit
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using WelvaBex.Managers.UI;

/// <summary>
/// 弹琴检查: 按顺序弹对各音(琴键序号), 弹完或到时间就结算, 得分为弹对的比例
/// </summary>
public class MusicCheck : MonoBehaviour
{
    List<int> notes = new List<int>();
    int index;
    int wrong;
    float time;
    float limit;
    bool playing;
    UIBaseWindow window;

    public void SetInfo(int time, UIBaseWindow window)
    {
        limit = time;
        this.window = window;
    }

    // count>0: 从第一个键起依次弹count个键(音阶); 否则弹乐谱上的音(子物体名为琴键序号)
    public void StartGame(int count)
    {
        notes.Clear();
        for (int i = 0; i < count; i++)
        {
            notes.Add(Key(i));
        }
        foreach (Transform t in transform)
        {
            int key;
            if (count <= 0 && int.TryParse(t.name, out key))
            {
                notes.Add(key);
            }
        }
        StartGame();
    }

    // 界面接的第i个琴键的序号
    protected virtual int Key(int i)
    {
        return i;
    }

    public void StartGame()
    {
        Clear();
        playing = notes.Count > 0;
    }

    public virtual void KeyDown(int key)
    {
        if (!playing)
        {
            return;
        }
        if (key == notes[index])
        {
            index++;
        }
        else
        {
            wrong++;
        }
        if (index == notes.Count)
        {
            Settle();
        }
    }

    public void Clear()
    {
        index = 0;
        wrong = 0;
        time = 0;
        playing = false;
    }

    void Update()
    {
        if (playing && (time += Time.deltaTime) >= limit)
        {
            Settle();
        }
    }

    void Settle()
    {
        playing = false;
        // Score is hits * 100 / (notes + misses), rounded: 8 notes all hit with 2 misses give 80.
        // The divisor is at least 1 because play requires notes.
        window.onSettlement(Mathf.RoundToInt(index * 100f / (notes.Count + wrong)));
    }
}
