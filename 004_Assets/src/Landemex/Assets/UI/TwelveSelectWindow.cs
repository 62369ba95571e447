/*
 * Builds a puzzle window with a grid of 12 drop slots, two drag sources and a button that scores
 * the filled grid. initUI looks up child objects by path, wires the return and end buttons, adds
 * drag components, then instantiates the grid and records every slot in enterList. Scoring and
 * reset both walk enterList. Pressing end shows a tip if any slot is empty, otherwise it opens a
 * result panel whose callback clears the slots. Opening the window clears them too.
 */
using UnityEngine.UI;
using UnityEngine;
using WelvaBex.Managers.Res;
using System.Collections.Generic;
using WelvaBex.Managers.Audio;

namespace Landemex.UI
{
    public class TwelveSelectWindow : GameWindowBase
    {
        private GameObject center ;
        private Button note1;
        private Button note2;
        private GameObject d;
        private GameObject r;
        private Button end;
        private Button returnBtn;
        List<UITwelveDrop> enterList = new List<UITwelveDrop>();

        public TwelveSelectWindow() : base()
        {

        }
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 102));
        }

        protected override void initUI()
        {
            base.initUI();
            center = window.GetObjByPath("Center");
            d = window.GetObjByPath("musicBtn/d");
            r = window.GetObjByPath("musicBtn/r");
            returnBtn = window.GetObjByPath("return").GetComponent<Button>();
            returnBtn.onClick.AddListener(this.ReturnItem);
            end = window.GetObjByPath("End").GetComponent<Button>();
            // These calls must follow the lookups above: MakeButton wires end, MakeDrag uses d and
            // r, and MakeUI parents rows under center.
            MakeButton();
            MakeDrag();
            MakeUI();
        }
       
        private void MakeButton()
        {
            
            end.onClick.AddListener(this.JS);
            
        }

        private void JS()
        {
            foreach (UITwelveDrop p in enterList)
            {
                // A single empty slot stops scoring and shows the tip, so a partly filled grid is
                // never scored.
                if (p.isEmp())
                {
                    ShowTips(); return;
                }
            }
            float score = 0;
            // Each slot is worth an equal share. With the 12 slots from MakeUI that is 100/12 ≈
            // 8.33, so 7 correct slots sum to about 58.3, which CeilToInt below rounds up to 59.
            float p2 = 100f / enterList.Count;
            foreach (UITwelveDrop p in enterList)
            {
                if (p.isRight())
                {
                    score += p2;
                }
            }
            GameObject gameobj = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 5));
            GameObject info = GameObject.Instantiate(gameobj) as GameObject;
            FunctionExtra.AddChildAndReset(transform, info);
            // The callback handed to WinInfo clears every slot whenever WinInfo invokes it.
            info.AddComponent<WinInfo>().SetInfo(Mathf.CeilToInt(score), () =>
            {
                Clear();
            });
        }
        private void Clear()
        {
            foreach (UITwelveDrop drag in enterList)
            {
                drag.Clear();
            }
        }
        private void MakeDrag()
        {
            // Both drag sources share the first resource id and both colors, and differ only in
            // the second id and the integer argument (4 here, 2 below).
            d.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 4), new Color(195f / 255f, 35f / 255f, 97f / 255f), Color.white, 4, gameObject);

            r.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 2), new Color(195f / 255f, 35f / 255f, 97f / 255f), Color.white, 2, gameObject);
        }
        public void setInfos()
        {
            
        }
        private void MakeUI()
        {
            GameObject gameobj = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 4));
            GameObject gameitem = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 3));

            // Three row prefabs each get four slots under their "list" child, and the slots are
            // added to enterList in row order.
            for (int i = 0; i < 3; ++i)
            {
                GameObject node = GameObject.Instantiate(gameobj) as GameObject;
                Transform tf = node.transform.Find("list");
                  for (int j = 0; j < 4; ++j)
                {
                    GameObject arrow = GameObject.Instantiate(gameitem) as GameObject;
                    UITwelveDrop UIarrow = arrow.AddComponent<UITwelveDrop>();
                    UIarrow.SetInfo(2, 4, window.gameObject);
                    enterList.Add(UIarrow);
                    FunctionExtra.AddChildAndReset(tf, arrow);
                }
                FunctionExtra.AddChildAndReset(center.transform, node);
            }
        }

        public override void SetConfig(string[] str)
        {
            // Only str[1] is used, and only when present. It is passed to helpui and played.
            if (str.Length > 1)
            {
                helpui.Set(str[1]);
                helpui.Play();
            }
        }

        protected override void onOpen()
        {
            base.onOpen();
            // Clearing on every open makes a reopened window start with an empty grid.
            Clear();
        }
    }


}
