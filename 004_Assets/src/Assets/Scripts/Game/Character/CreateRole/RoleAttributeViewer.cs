/*
 * Swaps the attribute panel image for a chosen occupation. It shrinks the image to zero, loads the
 * occupation's sprite once the shrink completes, then grows it back. Each step takes tweenTime
 * seconds, so the new sprite only appears while the image is hidden.
 */
using Cafe.Model;
using WelvaBex.Common;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.Character.CreateRole
{
    public class RoleAttributeViewer : MonoBehaviour
    {
        public Image attrImage;

        public float tweenTime = 0.2f;

        // 属性面板
        public void ShowAttr(Occup.ID chooseOccupId)
        {
            var des = LeanTween.scale(attrImage.gameObject, Vector3.zero, tweenTime);
            des.onComplete = () =>
            {
                attrImage.sprite = ResManager.Current.LoadAsset(CommonDefine.GetCreateRoleAttrResId(chooseOccupId)).LoadSprite();
                LeanTween.scale(attrImage.gameObject, Vector3.one, tweenTime);
            };
        }
    }
}
