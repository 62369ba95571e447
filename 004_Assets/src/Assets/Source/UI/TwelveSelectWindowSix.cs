/*
 * Runs a drag-and-fill exercise window. initUI looks up seven draggable buttons, the End and
 * return buttons and the Center container. SetConfig, called afterwards with the level's strings,
 * plays the help text, shows only the listed buttons and builds two labelled rows of four drop
 * slots. The slots are UITwelveDrop components collected in enterList, which scoring and reset
 * share. Pressing End scores the slots and opens a result popup whose callback empties them again.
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

namespace Landemex.UI
{
    public class TwelveSelectWindowSix : GameWindowBase
    {
        /// <summary>
        /// Filled by initUI in the fixed order d, r, m, f, s, l, si, so the indices in SetConfig's
        /// str[3] map 0 to d and 6 to si.
        /// </summary>
        List<GameObject> buttonSave = new List<GameObject>();
        /// <summary>
        /// Holds every drop slot that MakeUI builds, in row order. JS reads it for scoring, Clear
        /// resets each entry, and SetConfig empties it before rebuilding.
        /// </summary>
        List<UITwelveDrop> enterList = new List<UITwelveDrop>();

        GameObject center;

        Button note1;
        Button note2;

        GameObject d;
        GameObject r;
        GameObject m;
        GameObject f;
        GameObject s;
        GameObject l;
        GameObject si;

        /// <summary>
        /// The channels are written as 0–255 values and divided by 255 because Unity's Color uses
        /// the 0–1 range; every UIDrag in MakeDrag gets this colour.
        /// </summary>
        Color bgColor = new Color(233f/255f, 85f/255f, 21f/255f);

        Button end;

        Button returnBtn;

        public TwelveSelectWindowSix()
        {
        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 106));
        }

        protected override void initUI()
        {
            base.initUI();

            center = window.GetObjByPath("Center").gameObject;

            d = window.GetObjByPath("musicBtn/d").gameObject;
            r = window.GetObjByPath("musicBtn/r").gameObject;
            m = window.GetObjByPath("musicBtn/m").gameObject;
            f = window.GetObjByPath("musicBtn/f").gameObject;
            s = window.GetObjByPath("musicBtn/s").gameObject;
            l = window.GetObjByPath("musicBtn/l").gameObject;
            si = window.GetObjByPath("musicBtn/si").gameObject;

            // The order of these calls fixes the index mapping that SetConfig relies on.
            buttonSave.Add(d);
            buttonSave.Add(r);
            buttonSave.Add(m);
            buttonSave.Add(f);
            buttonSave.Add(s);
            buttonSave.Add(l);
            buttonSave.Add(si);

            end = window.GetObjByPath("End").GetComponent<Button>();
            returnBtn = window.GetObjByPath("return").GetComponent<Button>();
            returnBtn.onClick.AddListener(ReturnItem);

            // MakeDrag has to come after the lookups above, because it adds components to those
            // objects.
            MakeButton();
            MakeDrag();
        }

        void MakeButton()
        {
            end.onClick.AddListener(JS);
        }

        void JS()
        {
            // Any empty slot stops scoring before points are counted, so the result popup only
            // appears once every slot is filled.
            foreach(var e in enterList)
            {
                if(e.isEmp())
                {
                    ShowTips();
                    return;
                }
            }

            float sc = 0;
            // Every slot is worth an equal share. With MakeUI's two rows of four, va = 100 / 8 =
            // 12.5, so five correct slots give sc = 62.5.
            var va = 100f / enterList.Count;
            foreach(var e in enterList)
            {
                if (e.isRight()) sc += va;
            }


            UnityEngine.Object prefab = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 5));

            GameObject ob = GameObject.Instantiate(prefab) as GameObject;
            transform.AddChildAndReset(ob);

            // CeilToInt rounds up, so 62.5 becomes 63. Clear is handed over as the callback that
            // empties all slots.
            ob.AddComponent<WinInfo>().SetInfo(Mathf.CeilToInt(sc), Clear);
        }

        void Clear()
        {
            foreach (var e in enterList)
            {
                e.Clear();
            }
        }

        void MakeDrag()
        {
            // All seven buttons share the first resource; the second resource and the int argument
            // differ per button, and the int equals the third part of that resource id.
            d.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 4), bgColor, Color.white, 4, gameObject);
            r.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 2), bgColor, Color.white, 2, gameObject);
            m.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 1), bgColor, Color.white, 1, gameObject);
            f.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 14), bgColor, Color.white, 14, gameObject);
            s.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 12), bgColor, Color.white, 12, gameObject);
            l.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 11), bgColor, Color.white, 11, gameObject);
            si.AddComponent<UIDrag>().SetDrag(ResId.mk(4, 102, 9), ResId.mk(4, 102, 13), bgColor, Color.white, 13, gameObject);
        }

        public void setInfos()
        {
        }

        /// <summary>
        /// conf[0] and conf[1] each label one row and are also passed through int.Parse, so both
        /// must be integer strings. Any entries beyond the second are ignored.
        /// </summary>
        void MakeUI(string[] conf)
        {
            FunctionExtra.ClearChild(center.transform);

            var prefab1 = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 6));
            var prefab2 = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 7));


            GameObject ob = GameObject.Instantiate(prefab1) as GameObject;
            Transform li = ob.transform.Find("list");
            Text bgText = ob.transform.Find("bg").GetComponentInChildren<Text>();
            bgText.text = conf[0];

            // Each row has a fixed four slots, and the same 4 is the first argument to the slot's
            // SetInfo.
            for (int i = 0; i < 4; i++)
            {
                GameObject ob1 = GameObject.Instantiate(prefab2) as GameObject;

                var tt = ob1.transform.Find("center").gameObject.AddComponent<UITwelveDrop>();
                tt.SetInfo(4, int.Parse(conf[0]), window.gameObject);
                enterList.Add(tt);

                li.AddChildAndReset(ob1);
            }

            center.transform.AddChildAndReset(ob);


            ob = GameObject.Instantiate(prefab1) as GameObject;
            li = ob.transform.Find("list");
            bgText = ob.transform.Find("bg").GetComponentInChildren<Text>();
            bgText.text = conf[1];

            for (int i = 0; i < 4; i++)
            {
                GameObject ob1 = GameObject.Instantiate(prefab2) as GameObject;

                var tt = ob1.transform.Find("center").gameObject.AddComponent<UITwelveDrop>();
                tt.SetInfo(4, int.Parse(conf[1]), window.gameObject);
                enterList.Add(tt);

                li.AddChildAndReset(ob1);
            }

            center.transform.AddChildAndReset(ob);
        }

        /// <summary>
        /// Expects str[1] as help text, str[2] as comma-separated row labels and str[3] as
        /// comma-separated button indices. It must run after initUI, which sets center and
        /// buttonSave.
        /// </summary>
        public override void SetConfig(string[] str)
        {
            FunctionExtra.ClearChild(center.transform);
            // Dropping the previous configuration's slots here means JS only scores the rows built
            // below.
            enterList.Clear();

            helpui.Set(str[1]);
            helpui.Play();

            string[] c = str[3].Split(',');

            // Every button is hidden first, so any button not listed in str[3] stays hidden. An
            // entry outside 0–6 or a non-integer entry throws.
            foreach(var ob in buttonSave)
            {
                ob.SetActive(false);
            }

            for(int i = 0; i < c.Length; i++)
            {
                buttonSave[int.Parse(c[i])].SetActive(true);
            }

            string[] b = str[2].Split(',');
            MakeUI(b);
        }

        protected override void onOpen()
        {
            base.onOpen();
        }


        void makeList()
        {

        }
    }
}
