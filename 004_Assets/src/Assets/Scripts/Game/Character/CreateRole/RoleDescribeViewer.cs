/*
 * Plays name-plate in and out animations for the selected occupation. Awake looks up six Animator
 * components under a fixed child path, replacing any set in the Inspector. The first call to
 * ShowOccupDescribe plays the in animation directly. Later calls play the current occupation's out
 * animation, wait half a second, then play the new one's in animation. Only Magic, Fighter and
 * Swordman have animations; any other id plays nothing but still becomes current.
 */
using System.Collections;
using System.Collections.Generic;
using Cafe.Model;
using Cafe.UI;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.Character.CreateRole
{
    public class RoleDescribeViewer : MonoBehaviour
    {
        [SerializeField]
        private Image decorateImage;
        [SerializeField]
        private Image nameImage;

        [SerializeField]
        private Animator jxEffectIn;
        [SerializeField]
        private Animator jxEffectOut;
        [SerializeField]
        private Animator fbsEffectIn;
        [SerializeField]
        private Animator fbsEffectOut;
        [SerializeField]
        private Animator ckEffectIn;
        [SerializeField]
        private Animator ckEffectOut;

        /// <summary>
        /// Starts at the enum default of 0, which ShowOccupDescribe treats as nothing shown yet.
        /// </summary>
        private Occup.ID m_curId;


        void Awake()
        {
            jxEffectIn = U3DUtil.GetComponentByPath<Animator>(gameObject, "FX_UI_xuanren_name/" + "FX_namejx_in");
            jxEffectOut = U3DUtil.GetComponentByPath<Animator>(gameObject, "FX_UI_xuanren_name/" + "FX_namejx_out");
            fbsEffectIn = U3DUtil.GetComponentByPath<Animator>(gameObject, "FX_UI_xuanren_name/" + "FX_namefbs_in");
            fbsEffectOut = U3DUtil.GetComponentByPath<Animator>(gameObject, "FX_UI_xuanren_name/" + "FX_namefbs_out");
            ckEffectIn = U3DUtil.GetComponentByPath<Animator>(gameObject, "FX_UI_xuanren_name/" + "FX_nameck_in");
            ckEffectOut = U3DUtil.GetComponentByPath<Animator>(gameObject, "FX_UI_xuanren_name/" + "FX_nameck_out");
        }

        /// <summary>
        /// 显示职业描述
        /// </summary>
        public void ShowOccupDescribe(Occup.ID id)
        {
            if (m_curId == 0)
            {
                m_curId = id;
                showEffectIn(m_curId);
            }
            else
            {
                // Cancels a switch still waiting, so the latest request wins. m_curId changes only
                // after the wait. For example, if Fighter is picked while Magic shows and Swordman
                // is picked within 0.5 s, Magic's out animation plays again and then Swordman's in
                // animation plays.
                StopAllCoroutines();
                StartCoroutine(switchOccup(id));
            }

        }

        private IEnumerator switchOccup(Occup.ID id)
        {
            showEffectOut(m_curId);
            // The half-second pause lets the out animation run before the next in animation
            // starts.
            yield return new WaitForSeconds(0.5f);
            m_curId = id;
            showEffectIn(m_curId);
        }

        private void showEffectIn(Occup.ID id)
        {
            // Each branch activates one animator of the pair and deactivates the other, so only
            // the in or the out object of an occupation is visible.
            if (id == Occup.ID.Magic)
            {
                jxEffectIn.gameObject.SetActive(true);
                jxEffectOut.gameObject.SetActive(false);
                jxEffectIn.Play("FX_namejx_in");
            }
            else if (id == Occup.ID.Fighter)
            {
                fbsEffectIn.gameObject.SetActive(true);
                fbsEffectOut.gameObject.SetActive(false);
                fbsEffectIn.Play("FX_namefbs_in");
            }
            else if (id == Occup.ID.Swordman)
            {
                ckEffectIn.gameObject.SetActive(true);
                ckEffectOut.gameObject.SetActive(false);
                ckEffectIn.Play("FX_nameck_in");
            }
        }

        private void showEffectOut(Occup.ID id)
        {
            // Mirrors showEffectIn: hides the in object and plays the out state, which has the
            // same name as its object.
            if (id == Occup.ID.Magic)
            {
                jxEffectIn.gameObject.SetActive(false);
                jxEffectOut.gameObject.SetActive(true);
                jxEffectOut.Play("FX_namejx_out");
            }
            else if (id == Occup.ID.Fighter)
            {
                fbsEffectIn.gameObject.SetActive(false);
                fbsEffectOut.gameObject.SetActive(true);
                fbsEffectOut.Play("FX_namefbs_out");
            }
            else if (id == Occup.ID.Swordman)
            {
                ckEffectIn.gameObject.SetActive(false);
                ckEffectOut.gameObject.SetActive(true);
                ckEffectOut.Play("FX_nameck_out");
            }
        }
    }
}
