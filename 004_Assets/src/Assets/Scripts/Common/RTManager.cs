/*
 * Renders models into off-screen textures for display elsewhere. SpawnRT loads a rig prefab
 * through ResManager, parents it under this manager and moves it to the first free x slot so that
 * rigs don't see each other. The RTComponent on each rig finds its camera, its "Model" child and
 * its light in Awake, and points the camera at a temporary render texture that OnDestroy releases.
 * DeSpawnRT first returns the rig's model to the object pool, then destroys the rig.
 */
using System.Linq;
using WelvaBex.Common;
using UnityEngine;
using WelvaBex.Managers.Base;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.ObjectBool;


namespace WelvaBex.Managers.RT
{
    public class RTComponent : MonoBehaviour
    {
        [SerializeField]
        private Camera m_camera;

        [SerializeField]
        private GameObject m_model;

        [SerializeField]
        private RenderTexture m_texture;

        [SerializeField]
        private Light m_light;


        public Camera Camera { get { return m_camera; } }

        public GameObject Model { get { return m_model; } }

        void Awake()
        {
            m_camera = gameObject.GetComponent<Camera>();

            m_model = U3DUtil.GetObjByName(gameObject, "Model", true);

            // A 512x512 temporary texture with a 16-bit depth buffer; it has to be handed back
            // with ReleaseTemporary, which OnDestroy does.
            m_texture = RenderTexture.GetTemporary(512, 512, 16);
            m_camera.targetTexture = m_texture;

            m_light = gameObject.GetComponentInChildren<Light>();
        }

        void OnDestroy()
        {
            if (m_texture != null)
            {
                RenderTexture.ReleaseTemporary(m_texture);
                m_texture = null;
            }
        }

        public void ClearModel()
        {
            if (m_model != null)
            {
                // The model goes back to the object pool instead of being destroyed, and nulling
                // the field stops a second despawn of the same object.
                ObjPoolUtil.DeSpawn(m_model);
                m_model = null;
            }
        }
    }

    /// <summary>
    /// 渲染贴图管理器
    /// </summary>
    public class RTManager : MgrBase<RTManager>
    {

        /// <summary>
        /// 创建贴图对象
        /// </summary>
        /// <returns></returns>
        public RTComponent SpawnRT()
        {
            var prefab = SingletonMono<ResManager>.Current.LoadAsset(CommonDefine.HeroRT).LoadPrefab();
            // The slot is found before the new rig exists, so its own prefab position is never
            // counted as taken.
            uint slot = FindFreeSlot();

            var rtGo = UnityEngine.Object.Instantiate(prefab) as GameObject;
            rtGo.transform.SetParent(transform, false);

            RTComponent rt = rtGo.GetComponent<RTComponent>();
            if (rt == null)
            {
                rt = rtGo.AddComponent<RTComponent>();
            }

            Vector3 originPos = rtGo.transform.localPosition;
            // Slot 2 gives local position (1200, 1000, z), with z kept from the prefab.
            rtGo.transform.localPosition = new Vector3(1000 + 100 * slot, 1000f, originPos.z);

            return rt;
        }

        /// <summary>
        /// 销毁贴图对象
        /// </summary>
        /// <param name="rt"></param>
        public void DeSpawnRT(RTComponent rt)
        {
            if (rt == null)
            {
                return;
            }

            // The model is despawned first so that it goes back to the pool rather than being
            // destroyed along with the rig.
            rt.ClearModel();

            GameObject.Destroy(rt.gameObject);
        }

        public void AddModel(RTComponent rt, ResId modelId)
        {
        }

        private uint FindFreeSlot()
        {
            uint slot = 0;
            // Example: if children sit at x = 1000 and x = 1100, slots 0 and 1 match and the loop
            // returns 2.
            while (transform.Cast<Transform>().Any(child => Mathf.Approximately(child.localPosition.x, 1000 + 100 * slot)))
            {
                ++slot;
            }
            return slot;
        }

       
    }
}
