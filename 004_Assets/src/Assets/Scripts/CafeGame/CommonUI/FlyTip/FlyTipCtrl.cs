/*
 * Shows a short floating text tip that removes itself. Awake must run first to find the "bg" image
 * and the "bg/Text" label. StartFly then sets the text and colour, sizes both rects to fit the
 * text, and schedules destruction of the whole tip object 1.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.ObjectBool;

namespace WelvaBex.GUI.Common.FlyTip
{
    public class FlyTipCtrl : MonoBehaviour
    {
        public Image tipBg;
        public Text tipInfo;

        private string m_info;
        private float m_width;

        void Awake()
        {
            tipBg = U3DUtil.GetComponentByName<Image>(gameObject, "bg", false);
            tipInfo = U3DUtil.GetComponentByPath<Text>(gameObject, "bg/Text");

        }

        public void StartFly(string info, Color color)
        {
            m_info = info;
            tipInfo.color = color;
            updateTipInfo();
        }

        private void updateTipInfo()
        {
            tipInfo.text = m_info;
            m_width = tipInfo.preferredWidth;
            // The width is truncated to an int before scaling. For example, a preferred width of
            // 100.7 gives 100 × 1.2 = 120. The background height is fixed at 96 and the label
            // height at 60.
            tipBg.GetComponent<RectTransform>().sizeDelta = new Vector2
            ((int)m_width * 1.2f, 96);
            tipInfo.GetComponent<RectTransform>().sizeDelta = new Vector2
            ((int)m_width * 1.2f, 60);
            // Invoke finds the method by its name string, so renaming closeTipObj silently stops
            // the tip from closing.
            Invoke("closeTipObj", 1.2f);
        }

        private void closeTipObj()
        {
            DestroyImmediate(this.gameObject);
        }

        void onCloseTipUI()
        {
            if (gameObject.activeSelf)
            {
                ObjPoolUtil.DeSpawn(this.gameObject);
            }
        }
    }
}
