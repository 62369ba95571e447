/*
 * Help panel: Set stores the text, and Play shows it and restarts a five-second auto-hide, so
 * every Play extends the display. The close button or the timer hides it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小游戏的玩法说明: 打开或重玩时显示, 点关闭或几秒后收起
/// </summary>
public class HelpUI : MonoBehaviour
{
    const float ShowTime = 5f;
    string info = string.Empty;

    void Awake()
    {
        transform.Find("close").GetComponent<Button>().onClick.AddListener(Hide);
    }

    public void Set(string str)
    {
        info = str;
    }

    public void Play()
    {
        gameObject.SetActive(true);
        transform.Find("Text").GetComponent<Text>().text = info;
        CancelInvoke("Hide");
        Invoke("Hide", ShowTime);
    }

    void Hide()
    {
        CancelInvoke("Hide");
        gameObject.SetActive(false);
    }
}
