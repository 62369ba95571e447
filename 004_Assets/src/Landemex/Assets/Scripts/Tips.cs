/*
 * Tip popup that destroys itself when its close button is clicked or two seconds after Awake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示框(如还有空位没填): 点关闭或几秒后自行消失
/// </summary>
public class Tips : MonoBehaviour
{
    const float ShowTime = 2f;

    void Awake()
    {
        transform.Find("close").GetComponent<Button>().onClick.AddListener(Close);
        Invoke("Close", ShowTime);
    }

    void Close()
    {
        Destroy(gameObject);
    }
}
