/*
 * Runs a drag-and-drop exercise with twelve drop slots: MakeUI builds three row prefabs of four
 * slots each, and MakeDrag gives the d, r and m objects a UIDrag with its own number. Pressing End
 * scores only once every slot is filled, giving each correct slot an equal share of 100. It then
 * shows a result prefab with the score rounded up, passing Clear as its callback. Clear empties
 * all slots, and onOpen runs it on every open.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using WelvaBex.Managers.Res;
using UnityEngine.UI;
using Spine.Unity;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Time;
using WelvaBex.Login;
using Landemex.Session;

namespace Landemex.UI 
{
    public class TwelveSelectWindowTwo : GameWindowBase
    {
        /// <summary>
        /// Filled by MakeUI in row order, and its Count sets each slot's share of the score.
        /// </summary>
        List<UITwelveDrop> enterList = new List<UITwelveDrop>();

        GameObject center;

        Button note1;
        Button note2;

        GameObject d;
        GameObject r;
        GameObject m;

        Button end;

        Button returnBtn;

        public TwelveSelectWindowTwo()
        {
        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 103));
        }

        protected override void initUI()
        {
            base.initUI();

            center = window.GetObjByPath("Center").gameObject;

            d = window.GetObjByPath("musicBtn/d").gameObject;
            r = window.GetObjByPath("musicBtn/r").gameObject;
            m = window.GetObjByPath("musicBtn/m").gameObject;

            returnBtn = window.GetObjByPath("return").GetComponent<Button>();
            returnBtn.onClick.AddListener(ReturnItem);

            end = window.GetObjByPath("End").GetComponent<Button>();

            // end and d, r, m are found above, before these methods attach handlers and components
            // to them.
            MakeButton();
            MakeDrag();
            MakeUI();
        }

        void MakeButton()
        {
            end.onClick.AddListener(JS);
        }

        void JS()
        {
            foreach (var e in enterList)
            {
                // Any empty slot shows the tip and returns, so no score is given until every slot
                // is filled.
                if (e.isEmp())
                {
                    ShowTips();
                    return;
                }
            }

            float sc = 0;
            // With twelve slots, each correct one adds 100/12, about 8.33, so 11 correct slots sum
            // to about 91.67.
            var va = 100f / enterList.Count;
            foreach (var e in enterList)
            {
                if (e.isRight()) sc += va;
            }


            UnityEngine.Object prefab = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 5));

            GameObject ob = GameObject.Instantiate(prefab) as GameObject;
            transform.AddChildAndReset(ob);
            // Rounded up, so a sum of 91.67 is shown as 92.
            int sss = Mathf.CeilToInt(sc);
            ob.AddComponent<WinInfo>().SetInfo(sss, Clear);
        }

        void Clear()
        {
            foreach(var e in enterList)
            {
                e.Clear();
            }
        }

        void MakeDrag()
        {
            // All three use the same two resources and colors, with 255,188,86 scaled into Unity's
            // 0 to 1 range; only the resource id and the number (4, 2 or 1) differ.
            d.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 4), new Color(255f/255f, 188f / 255f, 86f / 255f), Color.white, 4,gameObject);
            r.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 2), new Color(255f / 255f, 188f / 255f, 86f / 255f), Color.white, 2, gameObject);
            m.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 1), new Color(255f / 255f, 188f / 255f, 86f / 255f), Color.white, 1, gameObject);

        }

        public void setInfos()
        {
        }

        public override void SetConfig(string[] str)
        {
            // The help text comes from str[1] and is set and played only when at least two entries
            // are given; str[0] is not read here.
            if (str.Length>1)
            {
                helpui.Set(str[1]);
                helpui.Play();
            }
        }

        void MakeUI()
        {
            var prefab1 = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 6));
            var prefab2 = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 7));

            // 3 rows times 4 slots adds the twelve entries to enterList that JS scores.
            for (int i = 0; i < 3; i++)
            {

                GameObject ob = GameObject.Instantiate(prefab1) as GameObject;
                Transform li = ob.transform.Find("list");
                
                for (int j = 0; j < 4; j++)
                {
                    GameObject ob1 = GameObject.Instantiate(prefab2) as GameObject;

                    var tt = ob1.transform.Find("center").gameObject.AddComponent<UITwelveDrop>();
                    tt.SetInfo(4, 4, window.gameObject);
                    enterList.Add(tt);

                    li.AddChildAndReset(ob1);
                }

                center.transform.AddChildAndReset(ob);
            }
        }

        protected override void onOpen()
        {
            base.onOpen();

            // Clearing on open resets any slots left filled from an earlier round.
            Clear();
        }


        void makeList()
        {

        }
    }
}
