/*
 * Runs a single-stage piano piece with click-only keys. SetConfig loads a MusicCheck prefab under
 * music and starts it. Each key click forwards to MusicCheck.KeyDown and plays a note clip, and
 * onSettlement shows the score in a WinInfo popup whose callback calls ReStart. There is no key-up
 * event and no score chaining, and scoreSave is only ever reset. SetConfig must run before any key
 * is clicked, since musicCheck is null until then.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using WelvaBex.Managers.Res;
using System.Collections.Generic;
using WelvaBex.Managers.Audio;
namespace Landemex.UI
{
    public class PianoGameWindow : GameWindowBase
    {
        private GameObject music;
        private MusicCheck musicCheck;
        private AudioSource audioSource;
        private Button returnBtn;
        /// <summary>
        /// Keys 0-7 come from musicBtn1 and 8-12 from musicBtn2, 13 keys in all.
        /// </summary>
        private Dictionary<int, Button> buttonList = new Dictionary<int, Button>();

        int scoreSave;
        int assetId;
        public PianoGameWindow()
            : base()
        {

        }
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 107));
        }

        protected override void initUI()
        {
            base.initUI();
            GameObject temp = window.GetObjByPath("musicBtn1");
            for (int i = 0; i < 8; ++i)
            {
                buttonList.Add(i, temp.transform.GetChild(i).GetComponent<Button>());
            }
            temp = window.GetObjByPath("musicBtn2");
            for (int i = 0; i < 5; ++i)
            {
                buttonList.Add(i + 8, temp.transform.GetChild(i).GetComponent<Button>());
            }

            foreach (var button in buttonList)
            {
                // Each listener's lambda captures its own iteration's key, so a click reports the
                // right key number.
                button.Value.onClick.AddListener(() =>
                {
                    KeyDown(button.Key);
                });
            }
            music = window.GetObjByPath("music");
            returnBtn = window.GetObjByPath("return").GetComponent<Button>();

            MakeButton();
            // A single AudioSource is shared by all keys, so each new click replaces the clip and
            // restarts playback.
            if (audioSource == null)
            {
                audioSource = window.gameObject.AddComponent<AudioSource>();
            }
        }

        private void MakeButton()
        {
            returnBtn.onClick.AddListener(this.ReturnItem);
        }

        private void KeyDown(int target)
        {
            // 播放音效
            musicCheck.KeyDown(target);
           // The clip id is the key plus 2, e.g. key 0 plays ResId.mk(3, 4, 2).
           audioSource.clip = ResManager.Current.LoadAsset<AudioClip>(ResId.mk(3, 4, target + 2));
            audioSource.loop = false;
            audioSource.Play();

        }
      
        public override void SetConfig(string[] str)
        {
            helpui.Set(str[1]);
            helpui.Play();
            scoreSave = 0;
            // str[2] holds the prefab number, then the StartGame argument, separated by a comma;
            // the first also becomes assetId.
            string[] Select = str[2].Split(',');
            GameObject gameobj = ResManager.Current.LoadPrefab(ResId.mk(2, 1, int.Parse(Select[0])));
            GameObject tempMusic = GameObject.Instantiate(gameobj) as GameObject;
            musicCheck = tempMusic.AddComponent<MusicCheck>();
            FunctionExtra.AddChildAndReset(music.transform, tempMusic);
            musicCheck.SetInfo(50, this);
            musicCheck.StartGame(int.Parse(Select[1]));

            scoreSave = 0;
            assetId = int.Parse(Select[0]);

        }

        protected override void ReStart()
        {
            musicCheck.Clear();
            helpui.Play();
            // When assetId is 107, the piece is rebuilt from prefab 105 and started at 8. assetId
            // stays 107, so every later restart takes this branch again. Any other id just
            // restarts the current piece.
            if (assetId == 107)
            {
                scoreSave = 0;
                GameObject tempMusic = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(2, 1, 105))) as GameObject;

                musicCheck = tempMusic.AddComponent<MusicCheck>();
                FunctionExtra.ClearChild(music.transform);
                FunctionExtra.AddChildAndReset(music.transform, tempMusic);
                musicCheck.SetInfo(50, this);
                musicCheck.StartGame(8);
                assetId = 107;
            }
            else
            {
                musicCheck.StartGame();
            }
        }
        private void Clear()
        {
            scoreSave = 0;
        }
        protected override void onOpen()
        {
            base.onOpen();
            Clear();
        }
        public override void onSettlement(int score)
        {
            // The score goes straight to WinInfo with no averaging.
            GameObject gameobj = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 5));
            GameObject info = GameObject.Instantiate(gameobj) as GameObject;
           FunctionExtra.AddChildAndReset(transform, info);
            info.AddComponent<WinInfo>().SetInfo(score, () => { ReStart(); });
        }
    }


}
