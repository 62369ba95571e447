/*
 * Static helpers that spawn a new tip object under the UI manager's ToolTip layer from
 * CommonDefine.TweenTextResID and start it at once. Each call creates a fresh object, which the
 * controller destroys on its own after its delay.
 */
using UnityEngine;
using WelvaBex.Managers.UI;
using WelvaBex.Common;

namespace WelvaBex.GUI.Common.FlyTip
{
    public class FlyTip
    {
        public static FlyTipCtrl Fly(string content)
        {
            FlyTipCtrl tip = spwanTip();
            tip.StartFly(content, Color.white);
            return tip;
        }

        public static FlyTipCtrl Fly(string content, Color color)
        {
            FlyTipCtrl tip = spwanTip();
            tip.StartFly(content, color);
            return tip;
        }

        //空空如也
        public static FlyTipCtrl FlyT()
        {
            FlyTipCtrl tip = spwanTip();
            tip.StartFly("空空如也", Color.white);
            return tip;
        }

        private static FlyTipCtrl spwanTip()
        {
            GameObject go = CommonDefine.AddChild(SingletonMono<UIManager>.Current.GetLayer(WindowLayer.ToolTip), CommonDefine.TweenTextResID);
            FlyTipCtrl ctrl = go.GetComponent<FlyTipCtrl>();
            // This works with a prefab that lacks the controller by adding the component at
            // runtime.
            if (ctrl == null) ctrl = go.AddComponent<FlyTipCtrl>();
            return ctrl;
        }

    }
}
