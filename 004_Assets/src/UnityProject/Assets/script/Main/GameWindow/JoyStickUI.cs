/*
 * Sets up the joystick window from a prefab, caches its stick and thumb images, and places it on
 * the lower window layer. ShowUI and HideUI change only the images' alpha, so they rely on initUI
 * having run first.
 */
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Cafe.GUI.MainUI
{
    public class JoyStickUI : UIBaseWindow
    {
        public GameObject Root
        {
            get
            {
                return this.root;
            }
        }

        private Image stickImg;
        private Image thumbImg;

        public override void InitWindow()
        {
            base.InitWindow();

            doInitWindow(ResId.mk((int)ResCat.Prefab, 10000, 6));
        }

        protected override void initUI()
        {
            base.initUI();

            this.IsPlayAudio = false;

            // Thumb is looked up as a child path of the stick image.
            stickImg = window.GetUIByPath<Image>("LeftJoystick");

            thumbImg = window.GetUIByPath<Image>("LeftJoystick/Thumb");
        }

        protected override void setWindowLayer()
        {
            window.windowLayer = WindowLayer.Lower;
        }

        public void ShowUI()
        {
            stickImg.color = new Color(1f, 1f, 1f, 1f);
            thumbImg.color = new Color(1f, 1f, 1f, 1f);
        }

        public void HideUI()
        {
            // Alpha 0.1 leaves both images faintly visible instead of fully hidden.
            stickImg.color = new Color(1f, 1f, 1f, 0.1f);
            thumbImg.color = new Color(1f, 1f, 1f, 0.1f);
        }
    }
}
