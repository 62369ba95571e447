/*
 * Provides the shared base for mini-game windows. When the UI is built it attaches a help panel,
 * and it plays that panel each time the window opens. On settlement it builds a result panel that
 * receives a score and `ReStart` as its callback. Subclasses supply the score through `GetScore`
 * and reset their state in `Clear`, which `ReturnItem` and `ReturnClass` run before showing
 * another window. `initUI` must run before `onOpen`, because `onOpen` uses the `helpui` field that
 * `initUI` sets.
 */
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using Mobcast.Coffee.Tween;
using UnityEngine;

namespace Landemex.UI
{
    public class GameWindowBase : UIBaseWindow
    {
        protected HelpUI helpui;

        public GameWindowBase() : base() { }

        /// <summary>
        /// The help panel is created right after the base UI setup, so `helpui` is assigned before
        /// any `onOpen` or `SetConfig` call uses it.
        /// </summary>
        protected override void initUI()
        {
            base.initUI();
            MakeHelp();
        }

        private void MakeHelp()
        {
            GameObject obj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 1, 13)));
            helpui = obj.AddComponent<HelpUI>();
            this.transform.AddChildAndReset(obj);
        }


        /// <summary>
        /// 显示提示
        /// </summary>
        protected void ShowTips()
        {
            GameObject obj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 1, 14)));
            var win = obj.AddComponent<Tips>();
            this.transform.AddChildAndReset(obj);
        }

        /// <summary>
        /// If `initUI` has not run yet, `helpui` is still null and this call fails.
        /// </summary>
        protected override void onOpen()
        {
            base.onOpen();
            helpui.Play();
        }

        public override void onSettlement(int score)
        {
            var prefab = ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 1, 5));
            var obj = Object.Instantiate(prefab);
            transform.AddChildAndReset(obj);

            obj.AddComponent<WinInfo>().SetInfo(score, ReStart);
        }

        /// <summary>
        /// This parameterless form can be hooked directly to a button click. It gets the score from
        /// the subclass's `GetScore` rather than from a caller.
        /// </summary>
        public virtual void onSettlement()
        {
            var prefab = ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 1, 5));
            var obj = Object.Instantiate(prefab);
            transform.AddChildAndReset(obj);

            obj.AddComponent<WinInfo>().SetInfo(GetScore(), ReStart);
        }

        /// <summary>
        /// The default of -1 is what the result panel receives when a subclass does not override
        /// this.
        /// </summary>
        protected virtual int GetScore()
        {
            return -1;
        }

        protected virtual void ReStart()
        {

        }
        /// <summary>
        /// `Clear` runs first, so the subclass resets its game state before the item-selection
        /// window is shown.
        /// </summary>
        protected void ReturnItem()
        {
            Clear();
            SingletonMono<UIManager>.Current.ShowWindow<SelectItemWindow>();
        }

        protected virtual void Clear()
        {

        }
        public virtual void ReButton(int i)
        {

        }

        protected virtual void ReturnClass()
        {
            Clear();
            SingletonMono<UIManager>.Current.ShowWindow<SelectClassWindow>();
        }
    }
}
