/*
 * Runs a drawing mini-game. It sets up nine colored brush buttons and places a paint view inside
 * the window's `Center` object. Picking a brush raises that brush's button and sets it as the
 * paint color. The End button settles the game using the paint view's score. Opening the window,
 * restarting and returning all clear the canvas.
 */
using WelvaBex.Managers.Res;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Landemex.UI
{
    public class DrawPianoWindow : GameWindowBase
    {
        private GameObject music;
        private MusicCheck musicCheck;

        private PaintView paintView;

        private GameObject center;
        private Button end;
        private Button returnBtn;

        private Dictionary<int, Button> buttonList = new Dictionary<int, Button>();
        private List<DrawPan> panList = new List<DrawPan>();
        public DrawPianoWindow() : base()
        {

        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(ModuleId.MULTIPLAY, 2, 101));
        }



        /// <summary>
        /// The steps must run in this order. `SetView` creates `paintView` before `SetPanSelect(0)`
        /// writes the brush color into it. End is wired to the parameterless `onSettlement`, so the
        /// score comes from `GetScore`.
        /// </summary>
        protected override void initUI()
        {
            base.initUI();

            center = window.GetObjByPath("Center");
            end = window.GetObjByPath("End").GetComponent<Button>();
            returnBtn = window.GetObjByPath("return").GetComponent<Button>();
            end.onClick.AddListener(onSettlement);
            SetPnas();
            SetView();
            SetPanSelect(0);
            MakeButton();
        }

        private void MakeButton()
        {
            returnBtn.onClick.AddListener(ReturnItem);
        }

        protected override int GetScore()
        {
            return paintView.GetScore();
        }

        protected override void ReStart()
        {
            Clear();
        }

        /// <summary>
        /// Only the second entry is used, as help text, and the help is then replayed. An array
        /// with one or zero entries leaves the help unchanged.
        /// </summary>
        public override void SetConfig(string[] str)
        {
            if (str.Length > 1)
            {
                helpui.Set(str[1]);
                helpui.Play();
            }
        }

        /// <summary>
        /// This needs at least nine children under `panBtn`. Child i gets brush color i and id i,
        /// so each id equals its index in `panList`, which `SetPanSelect` relies on when it reads
        /// `panList[i]`.
        /// </summary>
        public void SetPnas()
        {
            var ts = window.GetObjByPath("panBtn").transform.GetChildren();

            panList.Add(new DrawPan(Color.red, ts[0].GetComponentInChildren<Button>(), 0));
            panList.Add(new DrawPan(new Color(1, 0.46666667f, 0.46666667f), ts[1].GetComponentInChildren<Button>(), 1));
            panList.Add(new DrawPan(Color.yellow, ts[2].GetComponentInChildren<Button>(), 2));
            panList.Add(new DrawPan(Color.green, ts[3].GetComponentInChildren<Button>(), 3));
            panList.Add(new DrawPan(Color.cyan, ts[4].GetComponentInChildren<Button>(), 4));
            panList.Add(new DrawPan(new Color(1, 0.6f, 0.8f), ts[5].GetComponentInChildren<Button>(), 5));
            panList.Add(new DrawPan(new Color(0.8f, 0.4f, 0.93333334f), ts[6].GetComponentInChildren<Button>(), 6));
            panList.Add(new DrawPan(Color.black, ts[7].GetComponentInChildren<Button>(), 7));
            panList.Add(new DrawPan(Color.white, ts[8].GetComponentInChildren<Button>(), 8));

            // Since C# 5, each iteration captures its own `pan` variable, so each button selects
            // its own id.
            foreach (var pan in panList)
            {
                pan.button.onClick.AddListener(() => { SetPanSelect(pan.id); });
            }
        }

        /// <summary>
        /// The chosen brush's button moves up to y = 42 and every other button returns to 0. For
        /// example, i = 3 raises the green button and makes green the brush color. The value of i
        /// must be from 0 to 8.
        /// </summary>
        private void SetPanSelect(int i)
        {
            foreach (var p in panList)
            {
                p.button.rectTransform().anchoredPosition = new Vector2(0, i == p.id ? 42 : 0);
            }
            paintView.SetBrushColor(panList[i].color);
        }


        protected override void Clear()
        {
            paintView.Clear();
        }

        /// <summary>
        /// The canvas is cleared each time the window opens, after the base class plays the help.
        /// </summary>
        protected override void onOpen()
        {
            base.onOpen();
            Clear();
        }


        /// <summary>
        /// A new prefab instance receives the `PaintView` component and is placed under `Center`.
        /// </summary>
        private void SetView()
        {
            var p = ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 1, 101));
            var obj = GameObject.Instantiate(p);
            paintView = obj.AddComponent<PaintView>();
            center.transform.AddChildAndReset(paintView.transform);
        }

        /// <summary>
        /// Holds one brush's color, its button, and its index in `panList`.
        /// </summary>
        public class DrawPan
        {
            public Color color;
            public Button button;
            public int id;

            public DrawPan(Color color, Button button, int id)
            {
                this.color = color;
                this.button = button;
                this.id = id;
            }
        }
    }
}
