/*
 * Wraps the Button on the first child, found in Awake, so callers can add click listeners and swap
 * its sprite from a ResId.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using SpawnTool;

public class MaskButtonWidget : MonoBehaviour
{
    Button UIButton;
    Text text;


    void Awake()
    {
        UIButton = transform.GetChild(0).GetComponent<Button>();
    }

    void Start()
    {
    }

    //添加监听
    public void OnClick(UnityEngine.Events.UnityAction action)
    {
        UIButton.onClick.AddListener(action);
    }


    public void HideIcon()
    {
    }

    public void setImage(WelvaBex.Managers.Res.ResId id)
    {
        // Needs Awake to have run, because UIButton is null before then.
        UIButton.image.sprite = WelvaBex.Managers.Res.ResManager.Current.LoadAsset(id).LoadSprite();
    }
}
