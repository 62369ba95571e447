/*
 * Battle pause dialog. Opening it freezes game time and redraws the sound-effect and music
 * switches from the audio manager's two flags. Flipping either switch redraws it and writes its
 * flag back to the audio manager. Continue restores normal time and closes the dialog.
 */
using Cafe;
using Cafe.GameCfgDefine;
using Cafe.Unity;
using WelvaBex.Managers.Audio;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using UnityEngine;
using UnityEngine.UI;

public class BattlePauseLayer : UIBaseWindow
{
    public Button GiveupBtn;
    public Button ContinueBtn;

    public Toggle Sound, Music;

    public AudioListener AudioListener;

    public Image SoundBg, MusicBg;

    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk((int)ResType.UI, (int)ParentType.Window, (int)SubNode.BattlePause));
    }

    protected override void initUI()
    {
        base.initUI();
        GiveupBtn = window.GetUIByPath<Button>("SelectBtn/Giveup");
        ContinueBtn = window.GetUIByPath<Button>("SelectBtn/Continue");

        Sound = window.GetUIByPath<Toggle>("Yinxiao/Switch");
        Music = window.GetUIByPath<Toggle>("Yinyue/Switch");

        // These are the Image components on the same objects as the two toggles, so swapping their
        // sprite changes each switch's background.
        SoundBg = window.GetUIByPath<Image>("Yinxiao/Switch");
        MusicBg = window.GetUIByPath<Image>("Yinyue/Switch");

        GiveupBtn.onClick.AddListener(GiveUpBattle);
        ContinueBtn.onClick.AddListener(ContinueBattle);

        Sound.onValueChanged.AddListener(SwitchSoundOnClick);
        Music.onValueChanged.AddListener(SwitchMusicOnClick);

        AudioListener = Camera.main.gameObject.GetComponent<AudioListener>();
    }

    protected override void onOpen()
    {
        base.onOpen();
        // The handlers are called directly rather than by setting the toggles, so the visuals
        // match the stored flags, but each toggle's isOn value is left as it was.
        SwitchSoundOnClick(AudioMgr.Current.OtherMusicOn);
        SwitchMusicOnClick(AudioMgr.Current.BgMusicOn);
        // A time scale of 0 halts time-scaled updates while the dialog is shown. The Give up and
        // Continue handlers both set it back to 1.
        Time.timeScale = 0;

    }
    protected override void onClose()
    {
        base.onClose();
        GameEvent.Unlisten(this);
    }

    /// <summary>
    /// When true, the knob moves to x = 42 with the BG_33 background and the "on" child shown. When
    /// false, it moves to x = -42 with BG_34 and "off" shown. The music flag is written after the
    /// visuals.
    /// </summary>
    private void SwitchMusicOnClick(bool arg0)
    {
        GameObject switchKey = Music.transform.Find("key").gameObject;
        if (arg0)
        {
            switchKey.transform.localPosition = new Vector3(42, 0, 0);
            MusicBg.sprite = GetSp(7, 17, (int)SubNode.BG_33);
            Music.transform.Find("on").gameObject.SetActive(true);
            Music.transform.Find("off").gameObject.SetActive(false);
            AudioMgr.Current.BgMusicOn = true;
        }
        else
        {
            switchKey.transform.localPosition = new Vector3(-42, 0, 0);
            MusicBg.sprite = GetSp(7, 17, (int)SubNode.BG_34);
            Music.transform.Find("on").gameObject.SetActive(false);
            Music.transform.Find("off").gameObject.SetActive(true);
            AudioMgr.Current.BgMusicOn = false;
        }
    }

    /// <summary>
    /// 获取图片
    /// </summary>
    private Sprite GetSp(int i1, int i2, int i3)
    {
        // Returns the loaded sprite, or null when nothing was loaded.
        var go = ResManager.Current.LoadAsset(ResId.mk(i1, i2, i3)).LoadSprite();
        if (go != null)
        {
            return go;
        }
        return null;
    }

    private void SwitchSoundOnClick(bool arg0)
    {
        GameObject switchKey = Sound.transform.Find("key").gameObject;
        // Unlike the music handler, the sound flag is stored before the switch is redrawn.
        AudioMgr.Current.OtherMusicOn = arg0;
        if (arg0)
        {
            switchKey.transform.localPosition = new Vector3(42, 0, 0);
            SoundBg.sprite = GetSp(7, 17, (int)SubNode.BG_33);
            Sound.transform.Find("on").gameObject.SetActive(true);
            Sound.transform.Find("off").gameObject.SetActive(false);
        }
        else
        {
            switchKey.transform.localPosition = new Vector3(-42, 0, 0);
            SoundBg.sprite = GetSp(7, 17, (int)SubNode.BG_34);
            Sound.transform.Find("on").gameObject.SetActive(false);
            Sound.transform.Find("off").gameObject.SetActive(true);
        }
    }

    private void GiveUpBattle()
    {
        // Restores normal time only and does not close this window.
        Time.timeScale = 1;
    }

    private void ContinueBattle()
    {
        // Time is restored before closing.
        Time.timeScale = 1;
        close();
    }

    protected override void close()
    {
        base.close();
    }
}
