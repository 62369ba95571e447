/*
 * Drains an image's fill over five seconds and then raises CloseEvent, which restarts the cycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemQuickAccessTimeManager : MonoBehaviour {
    
    private float _timer;

    private Image _rangeImage;

    public delegate void CloseUsePopup();
    public CloseUsePopup CloseEvent;


    /// <summary>
    /// Must run before the first Update, because Update writes to this image every frame.
    /// </summary>
    public void SetInfo(Image image) {
        _rangeImage = image;
    }

    void Update() {
        _timer += Time.deltaTime;
        _rangeImage.fillAmount = (5 - _timer) / 5;
        if (_timer > 5 && CloseEvent != null) {
            CloseEvent();
            _timer = 0;
        }
    }
}
