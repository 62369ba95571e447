/*
 * Singleton manager that, on its first Init, loads a camera rig asset, keeps it alive across scene
 * loads and registers the rig's MainCamera child, so callers can look cameras up by CameraType and
 * switch them on or off. It also attaches a GameCamera component to that camera during setup. The
 * static helpers act on Unity's Camera.main rather than on the registered camera: the shake moves
 * the main camera's parent, and the pull moves the camera itself forward and back along its local
 * z-axis.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using WelvaBex.Managers.Base;
using WelvaBex.Managers.Res;

namespace WelvaBex
{
    /// <summary>
    /// 摄像机管理器
    /// </summary>
    public class CameraMgr : MgrBase<CameraMgr>
    {
        /// <summary>
        /// 摄像机类型
        /// </summary>
        public enum CameraType
        {
            /// <summary>
            /// 主摄影机
            /// </summary>
            MainCamera = -1,

            /// <summary>
            /// 剧情摄像机.
            /// </summary>
            DramaCamera = 0,
        }

        UnityEngine.Camera m_mainCamera;

        WelvaBex.Game.camera.GameCamera m_gameCamera;

        UnityEngine.Camera m_dramaCamera;

        /// <summary>
        /// 摄像机映射表
        /// </summary>
        Dictionary<CameraType, UnityEngine.Camera> m_cameras = null;

        /// <summary>
        /// 主摄像机
        /// </summary>
        /// <value>The main camera.</value>
        public UnityEngine.Camera MainCamera
        {
            get { return m_mainCamera; }
        }

        public WelvaBex.Game.camera.GameCamera GameCamera
        {
            get { return m_gameCamera; }
        }

        /// <summary>
        /// 剧情摄像机
        /// </summary>
        /// <value>剧情摄像机</value>
        public UnityEngine.Camera DramaCamera
        {
            get { return m_dramaCamera; }
        }

        #region 生命周期
        protected override void doInit()
        {
            base.doInit();
            // The loaded rig must contain a child named MainCamera that carries a Camera
            // component.
            var cameraRoot = ResManager.Current.LoadAsset(ResId.mk(5, 8, 0)).Initialize();
            // Keeps the rig across scene changes, since doInit does not run again after the first
            // Init.
            DontDestroyOnLoad(cameraRoot);
            cameraRoot.name = "GameCamera";
            m_cameras = new Dictionary<CameraType, UnityEngine.Camera>();
            m_mainCamera = (UnityEngine.Camera)cameraRoot.transform.Find("MainCamera").GetComponent<UnityEngine.Camera>();
            // If the child has no Camera component, setup stops here, so the map stays empty and
            // GameCamera stays null.
            if (m_mainCamera == null)
            {
                Loger.LogError("主摄像机不存在");
                return;
            }
            m_cameras.Add(CameraType.MainCamera, m_mainCamera);
            // The GameCamera component goes on the same object as the main camera.
            m_gameCamera = m_mainCamera.gameObject.AddComponent<WelvaBex.Game.camera.GameCamera>() as WelvaBex.Game.camera.GameCamera;
            m_gameCamera.moveForward = -13f;
        }
        #endregion


        /// <summary>
        /// 获取摄像机
        /// </summary>
        /// <param name="type">Type.</param>
        public UnityEngine.Camera GetCamera(CameraType type)
        {
            UnityEngine.Camera cam = null;
            // Leaves cam null for any type that was not registered, so EnableCamera and
            // DisableCamera then do nothing.
            m_cameras.TryGetValue(type, out cam);
            return cam;
        }

        /// <summary>
        /// 启用摄像机.
        /// </summary>
        /// <param name="type">Type.</param>
        public void EnableCamera(CameraType type)
        {
            var cam = GetCamera(type);
            if (cam != null)
            {
                cam.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 禁用摄像机
        /// </summary>
        /// <param name="type">Type.</param>
        public void DisableCamera(CameraType type)
        {
            var cam = GetCamera(type);
            if (cam != null)
            {
                cam.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 禁用所有摄像机
        /// </summary>
        public void DisableAllCamera()
        {
            // Deactivates each registered camera's whole GameObject, not just its Camera
            // component.
            foreach (KeyValuePair<CameraType, UnityEngine.Camera> kv in m_cameras)
            {
                kv.Value.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 获取主摄像机
        /// </summary>
        /// <returns>The main camera.</returns>
        public static UnityEngine.Camera getMainCamera()
        {
            // Unity returns the first enabled camera tagged MainCamera, which need not be
            // m_mainCamera.
            return UnityEngine.Camera.main;

        }
        #region 抖动镜头
        public static void MainCameraShakeDefault()
        {
            MainCameraShake(0.5f, 0.5f);
        }

        public static void MainCameraShake(float amount, float time)
        {
            // Applies amount equally on x, y and z in the parent's local space, with no looping;
            // the time argument becomes the tween speed.
            Hashtable args = new Hashtable();
            //params 
            args.Add("amount", new Vector3(amount, amount, amount));
            args.Add("space", Space.Self);
            args.Add("speed", time);
            args.Add("loopType", iTweenTool.LoopType.none);

            //exute
            iTweenTool.ShakePosition(UnityEngine.Camera.main.transform.parent.gameObject, args);
        }

        public static void MainCameraPull(float length, float delay)
        {
            // The first tween moves the camera to local z = length over 0.3 s. The second starts
            // 0.2 s later, while the first is still running, and returns it to the local origin.
            // For example, delay 1 starts the moves at 1.0 s and 1.2 s.
            iTweenTool.MoveTo(UnityEngine.Camera.main.transform.gameObject, iTweenTool.Hash("position", new Vector3(0, 0, length), "time", 0.3, "space", Space.Self, "delay", delay, "easetype", iTweenTool.EaseType.easeInCirc,"islocal",true));
            iTweenTool.MoveTo(UnityEngine.Camera.main.transform.gameObject, iTweenTool.Hash("position", new Vector3(0, 0, 0), "time", 0.3, "delay", delay + 0.2f, "space", Space.Self, "easetype", iTweenTool.EaseType.easeInBack, "islocal", true));
        }
        #endregion
    } // end CameraMgr
} // end WelvaBex
