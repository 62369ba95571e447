/*
 * Runs a drag-and-drop scale exercise. SetConfig shows a chosen subset of note buttons, each
 * button carries a UIDrag, and MakeUI builds 11 UIScaleDrop2 slots under Center. Dropping a button
 * reaches onDrop, which ends the drag and hides the button, and ReButton shows it again. Pressing
 * End runs JS, which scores only once every configured button is hidden, giving an equal share of
 * 100 per correct slot in a WinInfo popup whose callback resets slots and buttons through Clear.
 * The window must run initUI, then SetConfig, before play.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using WelvaBex.Managers.Res;
using System.Collections.Generic;
using WelvaBex.Managers.Audio;

namespace Landemex.UI
{
    public class MusicScaleWindow : GameWindowBase
    {
        private GameObject center;
        private Button note1;
        private Button note2;
        private Button end;
        private Button returnBtn;
        /// <summary>
        /// Every note button by its key; these keys are the numbers SetConfig lists and that
        /// MakeDrag, onDrop and ReButton index with.
        /// </summary>
        public Dictionary<int, GameObject> buttonList = new Dictionary<int, GameObject>();
        /// <summary>
        /// Drop slots built by MakeUI in child order; JS counts the correct ones and Clear resets
        /// them.
        /// </summary>
        List<UIScaleDrop2> enterList = new List<UIScaleDrop2>();

        private Color bgColor = new Color(0.94901960784313725490196078431373f, 0.55686274509803921568627450980392f, 0.63529411764705882352941176470588f);
        /// <summary>
        /// Buttons of the current round, rebuilt by SetConfig; JS uses their active flags as the
        /// completion check and their count as the score divisor.
        /// </summary>
        public Dictionary<int, GameObject> nowButtonList = new Dictionary<int, GameObject>();
        public MusicScaleWindow() : base()
        {

        }
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 104));
        }

        protected override void initUI()
        {
            base.initUI();
            center = window.GetObjByPath("Center");
            buttonList.Add(0, window.GetObjByPath("musicBtn/d"));
            buttonList.Add(1, window.GetObjByPath("musicBtn/r"));
            buttonList.Add(2, window.GetObjByPath("musicBtn/m"));
            buttonList.Add(3, window.GetObjByPath("musicBtn/f"));
            buttonList.Add(4, window.GetObjByPath("musicBtn/s"));
            buttonList.Add(6, window.GetObjByPath("musicBtn/si"));
            buttonList.Add(7, window.GetObjByPath("musicBtn/do"));
            returnBtn = window.GetObjByPath("return").GetComponent<Button>();
            returnBtn.onClick.AddListener(this.ReturnItem);
            end = window.GetObjByPath("End").GetComponent<Button>();
            // MakeDrag and MakeUI rely on buttonList and center being filled above, so these calls
            // must stay after the lookups.
            MakeButton();
            MakeDrag();
            MakeUI();
        }
       
        private void MakeButton()
        {

            end.onClick.AddListener(this.JS);

        }
        public override void SetConfig(string[] str)
        {
            helpui.Set(str[1]);
            helpui.Play();

            // str[2] is a comma list of buttonList keys; a key not in buttonList throws
            // KeyNotFoundException and a repeated key throws on nowButtonList.Add.
            string[] Select =
                        str[2].Split(',');
            // Hide every button first so only the listed ones stay visible, e.g. "0,2,4" leaves
            // three buttons showing.
            foreach (KeyValuePair<int, GameObject> button in buttonList)
            {
                button.Value.SetActive(false);
            }
            nowButtonList.Clear();

            for (int i = 0; i < Select.Length; ++i)
            {
                buttonList[int.Parse(Select[i])].SetActive(true);
                nowButtonList.Add(int.Parse(Select[i]), buttonList[int.Parse(Select[i])]);
            }
        }
        private void JS()
        {
            // A button that is still active has not been dropped yet, because onDrop hides it, so
            // scoring waits and a tip is shown instead.
            foreach (KeyValuePair<int, GameObject> button in nowButtonList)
            {
                if (button.Value.activeSelf)
                {
                    ShowTips();
                    return;
                }
            }
            float score = 0;
            // Each correct slot is worth an equal share: with 3 buttons p is 33.33, and two
            // correct slots give 66.67, which CeilToInt rounds up to 67.
            float p = 100f / nowButtonList.Count;
            foreach (UIScaleDrop2 drop in enterList)
            {
                if (drop.isRight())
                {
                    score += p;
                }
            }
            GameObject gameobj = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 5));
            GameObject info = GameObject.Instantiate(gameobj) as GameObject;
            FunctionExtra.AddChildAndReset(transform, info);
            // The callback handed to WinInfo resets the board through Clear.
            info.AddComponent<WinInfo>().SetInfo(Mathf.CeilToInt(score), () =>
            {
                Clear();
            });
        }
        private void Clear()
        {
            // Only the current round's buttons are reactivated, not the whole buttonList.
            foreach (UIScaleDrop2 p in enterList)
            {
                p.Clear();
            }
            foreach (KeyValuePair<int, GameObject> button in nowButtonList)
            {
                button.Value.SetActive(true);
            }
        }
        private void MakeDrag()
        {
            // Each UIDrag gets its dictionary key as the integer argument plus this window's
            // GameObject, so the key matches what onDrop and ReButton look up. Key 0 uses a
            // different second resource id from the rest.
            buttonList[0].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 1), bgColor, Color.white, 0, gameObject);
            buttonList[1].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 1, gameObject);
            buttonList[2].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 2, gameObject);
            buttonList[3].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 3, gameObject);
            buttonList[4].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 4, gameObject);
            buttonList[6].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 6, gameObject);
            buttonList[7].AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 104, 2), bgColor, Color.white, 7, gameObject);
        }
        public void setInfos()
        {
          
        }
        private void MakeUI()
        {
            // Eleven slots are built; SetInfo receives 10 - i, so the first child gets 10 and the
            // last gets 0.
            for (int i = 0; i < 11; ++i)
            {
                GameObject gameobj = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 8));
                GameObject arrow = GameObject.Instantiate(gameobj) as GameObject;
                UIScaleDrop2 UIarrow = arrow.AddComponent<UIScaleDrop2>();
                enterList.Add(UIarrow);
                UIarrow.SetInfo(10 - i, this);
                FunctionExtra.AddChildAndReset(center.transform, arrow);
          
            }
        }

        public override void ReButton(int i)
        {
            base.ReButton(i);
            // After the base handling the returned button becomes visible again, which undoes
            // onDrop and makes JS wait until it is placed once more.
            buttonList[i].SetActive(true);
        }

        protected override void onOpen()
        {
            base.onOpen();
            // Each open starts from empty slots and visible round buttons.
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
