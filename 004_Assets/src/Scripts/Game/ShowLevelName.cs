/*
 * Level title banner. On Start it tweens the background fill from 0 to 1 over half a second.
 * GetLevelId loads the level's name sprite, sets it to native size and places the banner at local
 * (0, 350, 0).
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowLevelName : MonoBehaviour
{
    private string _levelId;
    public Image Name;
    public Image bgImg;

    void Start ()
    {
        LeanTween.value(bgImg.gameObject, changeBgSize, 0, 1, 0.5f);
    }

    private void changeBgSize(float val)
    {
        bgImg.fillAmount = val;
    }

    public void GetLevelId(string levelid)
    {
         _levelId = levelid;
        showLevelName();
    }

    private void showLevelName()
    {
        Name.sprite = AssetManager.GetLevelInfoSprite(_levelId.ToString());
        Name.SetNativeSize();
        transform.localPosition = new Vector3(00, 350, 0);
    }
}
