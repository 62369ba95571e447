/*
 * Runs the drag-and-drop scale exercise on a five-note set keyed 1 to 5. SetConfig shows the
 * listed buttons, each button carries a UIDrag, and MakeUI builds 13 UIScaleDropUp slots under
 * Center. onDrop ends a drag and hides the button, and ReButton shows it again. The End button
 * runs JS, which waits until every shown button is placed, then scores each correct slot as an
 * equal share of 100. The WinInfo popup's callback resets the board through Clear, which also runs
 * on every open.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using WelvaBex.Managers.Res;
using System.Collections.Generic;
using WelvaBex.Managers.Audio;

namespace Landemex.UI
{
    public class MusicScaleUpWindow : GameWindowBase
    {
        private GameObject center;
        private Button note1;
        private Button note2;
        private Button returnBtn;
        private Button end;
        /// <summary>
        /// Keys 1 to 5 are what SetConfig lists and what MakeDrag, onDrop and ReButton look up; the
        /// order of insertion below does not affect these lookups.
        /// </summary>
        public Dictionary<int, GameObject> buttonList = new Dictionary<int, GameObject>();
        /// <summary>
        /// Buttons of the current round; JS uses their active flags to check completion and their
        /// count to split 100 points.
        /// </summary>
        public Dictionary<int, GameObject> nowButtonList = new Dictionary<int, GameObject>();
        /// <summary>
        /// All 13 slots, including the invisible first one; JS and Clear walk every entry.
        /// </summary>
        List<UIScaleDropUp> enterList = new List<UIScaleDropUp>();

        private Color bgColor = new Color(0.94901960784313725490196078431373f, 0.55686274509803921568627450980392f, 0.63529411764705882352941176470588f);

        public MusicScaleUpWindow() : base()
        {

        }
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 105));
        }

        protected override void initUI()
        {
            base.initUI();
            center = window.GetObjByPath("Center");
            
            buttonList.Add(3, window.GetObjByPath("musicBtn/l"));
            buttonList.Add(2, window.GetObjByPath("musicBtn/s"));
            buttonList.Add(1, window.GetObjByPath("musicBtn/d"));
            buttonList.Add(4, window.GetObjByPath("musicBtn/f"));
            buttonList.Add(5, window.GetObjByPath("musicBtn/so"));
            returnBtn = window.GetObjByPath("return").GetComponent<Button>();
            returnBtn.onClick.AddListener(this.ReturnItem);
            end = window.GetObjByPath("End").GetComponent<Button>();
            MakeButton();
            // MakeDrag and MakeUI rely on buttonList and center found above, so they must run
            // after those lookups.
            MakeDrag();
            MakeUI();
        }
       
        private void MakeButton()
        {

            end.onClick.AddListener(this.JS);

        }

        private void JS()
        {
            foreach (KeyValuePair<int, GameObject> button in nowButtonList)
            {
                // A still-visible button has not been dropped yet, so a tip is shown and nothing
                // is scored.
                if (button.Value.activeSelf)
                {
                    ShowTips();
                    return;
                }
            }
            float score = 0;
            // E.g. five buttons give p = 20, so four correct slots score 80; with three buttons,
            // two correct slots give 66.67, rounded up to 67.
            float p = 100f / nowButtonList.Count;
            foreach(UIScaleDropUp drop in enterList)
            {
                if (drop.isRight())
                {
                    score += p;
                }
            }
            GameObject gameobj = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 5));
            GameObject info = GameObject.Instantiate(gameobj) as GameObject;
            FunctionExtra.AddChildAndReset(transform, info);
            info.AddComponent<WinInfo>().SetInfo(Mathf.CeilToInt(score), () =>
            {
                Clear();
            });
        }
        private void Clear()
        {
            foreach(UIScaleDropUp p in enterList)
            {
                p.Clear();
            }
             // Only the round's buttons reappear; buttons left out by SetConfig stay hidden.
             foreach(KeyValuePair<int, GameObject> button in nowButtonList)
            {
                button.Value.SetActive(true);
            }
        }
        private void MakeDrag()
        {
            buttonList[3].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 3, gameObject);
            buttonList[2].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 2, gameObject);
            // Key 1 uses a different second resource id from the other keys. The integer argument
            // repeats the key, so onDrop and ReButton find the same button.
            buttonList[1].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 1), bgColor, Color.white, 1, gameObject);
            buttonList[5].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 5, gameObject);
            buttonList[4].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 4, gameObject);
        }
        public override void SetConfig(string[] str)
        {
            helpui.Set(str[1]);
            helpui.Play();

            // Each comma item must be a buttonList key from 1 to 5; an unknown key throws
            // KeyNotFoundException and a repeat throws on Add.
            string[] Select =
                        str[2].Split(',');
            // Hide all buttons first so only the listed ones remain, e.g. "1,3,5" leaves three
            // showing.
            foreach (KeyValuePair<int, GameObject> button in buttonList)
            {
                button.Value.SetActive(false);
            }
            nowButtonList.Clear();
           for(int i = 0; i < Select.Length; ++i)
            {
                buttonList[int.Parse(Select[i])].SetActive(true);
                nowButtonList.Add(int.Parse(Select[i]), buttonList[int.Parse(Select[i])]);
             }
        }
        public void setInfos()
        {
           
        }
        private void MakeUI()
        {
            for (int i = 0; i < 13; ++i)
            {
                GameObject gameobj = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 8));
                GameObject arrow = GameObject.Instantiate(gameobj) as GameObject;
                UIScaleDropUp UIarrow = arrow.AddComponent<UIScaleDropUp>();
                enterList.Add(UIarrow);
                // Slots get indices 0 to 12 in child order, counting up rather than down as
                // MusicScaleWindow does.
                UIarrow.SetInfo(i, this);
                FunctionExtra.AddChildAndReset(center.transform, arrow);
                if (i == 0)
                {
                    // Slot 0 is scaled to zero, so it is invisible but still held in enterList.
                    arrow.transform.localScale = new Vector3(0,0,0);
                }
            }
        }

        public override void ReButton(int i)
        {
            base.ReButton(i);
            // Reshowing the button undoes onDrop and makes JS wait for it again.
            buttonList[i].SetActive(true);
        }

        protected override void onOpen()
        {
            base.onOpen();
            Clear();
        }
        public override void onDrop(int target)
        {
            // The drag is ended before the button is hidden, and the hidden button then counts as
            // placed for JS.
            buttonList[target].GetComponent<UIDrag>().OnEndDrag();
            buttonList[target].SetActive(false);
        }

        private void makeList()
        {
        }
    }


}
