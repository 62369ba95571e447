/*
 * Runs a scene switch as a coroutine. It shows the loading screen, waits for the resource load
 * callback, loads the Unity scene, lets the caller's handler initialise it and report progress,
 * and hides the loading screen only when that progress reaches 1. EnterScene stops running
 * coroutines first, so a new request abandons an unfinished one.
 */
using System.Collections;
using WelvaBex.GUI.Loading;
using WelvaBex.Managers.Res;
using UnityEngine.SceneManagement;

namespace WelvaBex.Managers.Scene
{
    /// <summary>
    /// 场景初始化进度, 由场景切换回调填写, 到1时初始化完成
    /// </summary>
    public class SceneInitPercent
    {
        public float value;
    }

    /// <summary>
    /// 场景切换: 显示加载界面, 加载场景, 回调场景初始化, 初始化完成后关闭加载界面
    /// </summary>
    public class SceneMgr : SingletonMono<SceneMgr>
    {
        public delegate void SceneChangingHandler(SceneInitPercent percent);

        public void EnterScene(string sceneName, SceneChangingHandler handler)
        {
            SceneController.CreateInstance();
            StopAllCoroutines();
            StartCoroutine(doEnterScene(sceneName, handler));
        }

        IEnumerator doEnterScene(string sceneName, SceneChangingHandler handler)
        {
            var controller = SceneController.Instance;
            controller.InLoading = true;
            controller.Completed = false;
            controller.Percent = 0f;
            Loading.Current.Show();

            bool loaded = false;
            ResManager.Current.LoadSceneAysn(sceneName, () => loaded = true);
            while (!loaded)
            {
                yield return null;
            }
            SceneManager.LoadScene(sceneName);
            // Unity applies a non-additive SceneManager.LoadScene on the next frame, so this
            // single yield lets the new scene load before the handler runs.
            yield return null;

            // 回调完成初始化时填写进度到1; 没有填写的回调自己关闭加载界面
            var percent = new SceneInitPercent();
            if (handler != null)
            {
                handler(percent);
            }
            controller.Percent = percent.value;
            Loading.Current.Percent = percent.value;
            if (percent.value >= 1f)
            {
                Loading.Current.Hide();
            }
        }
    }
}
