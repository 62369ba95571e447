/*
 * Singleton loading screen built once in Awake from a prefab placed on the UI manager's Loading
 * layer; callers then show or hide it, pick a background, set a tip based on the level and the
 * player's level, and push progress through the write-only Percent property.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex;
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using WelvaBex.Common;
using WelvaBex.Managers.Audio;

namespace WelvaBex.GUI.Loading
{
	public class Loading : SingletonMono<Loading>
    {
        GameObject			m_root;
		Image m_bgImage;
		Text m_progressImage;
		Text m_progressValue;


        Transform loadGrid;
        GameObject loadObj;
        Text tipInfo;

		void Awake ()
		{
            ResId uiId = ResId.mk(2, 51, 92);
            m_root = ResManager.Current.LoadAsset( uiId).Initialize();
            if(m_root==null)
			{
                // A missing prefab is fatal here, since every other member dereferences m_root or
                // the children found below.
                throw new System.Exception(string.Format("{0} 资源不存在", uiId));
			}
            m_root.transform.SetParent(UIManager.Current.GetLayer(WindowLayer.Loading), false);

            UIManager.Current.LoadPrefeb(m_root.transform, false);

            loadGrid = U3DUtil.GetObjByPath(m_root, "103 loading").transform;
            loadObj = loadGrid.gameObject;
            tipInfo = U3DUtil.GetComponentByPath<Text>(loadObj, "Text");
            m_bgImage = U3DUtil.GetComponentByPath<Image>(loadObj, "BG/loadImg");
            // The progress label is a Text found by name, stored in the field that Percent writes
            // to.
            m_progressImage = U3DUtil.GetComponentByName<Text>(loadObj, "Progress", true);

            tipInfo.horizontalOverflow = HorizontalWrapMode.Overflow;
        }

		public void Show()
		{
            // 关闭之前的背景音乐
            AudioMgr.Current.StopAllMusic();

            m_root.SetActive (true);

			Percent = 0.0f;
		}

        public void ShowLogin()
        {
            // Same as Show, but the current music keeps playing.
            m_root.SetActive(true);
            Percent = 0.0f;
        }

        public void SetTip(int levelid)
        {
            // Without a level system the tip keeps whatever text it had; an unknown level or a
            // missing player role falls back to loading message (100, 1).
            if (GameSystem.Singleton<LevelSystem>.Current == null)
            {
                return;
            }
            Level level = GameSystem.Singleton<LevelSystem>.Current.GetLevel((LevelID)levelid);
            if (level == null)
            {
                tipInfo.text = GameSystem.Singleton<MessageLoadingSystem>.Current.GetLoadingMessage(100, 1);
                return;
            }

            Role role = RoleSystem.Myself();
            if (role != null)
            {
                tipInfo.text = GameSystem.Singleton<MessageLoadingSystem>.Current.GetLoadingMessage(level.LoadingCate, role.Level);
            }
            else
            {
                tipInfo.text = GameSystem.Singleton<MessageLoadingSystem>.Current.GetLoadingMessage(100, 1);
            }
        }

        public void Hide()
		{
			m_root.SetActive (false);
		}

		public void SetBg(string imageName)
		{
			if (m_bgImage == null)
				return;
			
	        m_bgImage.sprite = Resources.Load<Sprite>(imageName);
			m_bgImage.SetNativeSize ();
		}

        public void SetBg(int bgid)
        {
            if(m_bgImage==null)
            {
                return;
            }
            // Id 0 is treated as no background and replaced by 10000.
            if(bgid==0)
            {
                bgid = 10000;
            }
            m_bgImage.sprite = ResManager.Current.LoadAsset(ResId.mk(4, 30, bgid)).LoadSprite();
        }

		public float Percent 
		{ 
			set
			{
				// The fraction is scaled and truncated, not rounded: 0.456 shows 45% and 0.999
				// shows 99%.
				m_progressImage.text = "加载中.." + ((int)(value*100.0f)) + "%";
			}
		}
	}
}
