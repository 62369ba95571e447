/*
 * Runs a map change as three overridable steps: exit the current map, load data for the new one,
 * then ask SceneMgr to load the scene. The completion callback moves the pending name into the
 * current name and marks loading finished on SceneController. Subclasses change behaviour by
 * overriding the steps and the post-load hook.
 */
using WelvaBex.Managers.ObjectBool;
using WelvaBex.Managers.Res;
using UnityEngine;

namespace WelvaBex.Managers.Scene
{
    public class BaseSceneMgr
    {
        protected string _curSceneName;
        
        protected string _nextSceneName;
        
        /// <summary>
        /// This is the callback handed to SceneMgr.EnterScene. The scene-specific work in
        /// OnLoadedDoing runs before the loading flags are set to done.
        /// </summary>
        protected virtual void onLoadMapSceneOver(SceneInitPercent percent)
        {
            _curSceneName = _nextSceneName;
            OnLoadedDoing();
            percent.value = 1f;
            SceneController.Instance.Completed = true;
            SceneController.Instance.InLoading = false;
            SceneController.Instance.Percent = 1.001f;
        }
        
        
        
        
        public virtual void EnterMap(string  sceneName = "ZC_002")
        {
            // ExitCurMap receives the old _curSceneName. That name is only replaced after the load
            // completes, so the map being left is still the current one here.
            ExitCurMap(_curSceneName);
            LoadNewSceneData(sceneName);
            LoadNextMap(sceneName);
        }

        protected virtual void doInit()
        {
            _curSceneName = "ZC_002";
            _nextSceneName = "ZC_002";
        }

        protected virtual void ExitCurMap(string sceneName = "ZC_002")
        {

        }

        protected virtual  void LoadNextMap(string sceneName = "ZC_002")
        {
            // _nextSceneName holds the pending scene until onLoadMapSceneOver copies it into
            // _curSceneName.
            _nextSceneName = sceneName;
            // All windows are cleared before the load begins, and OnLoadedDoing opens the windows
            // for the new scene type afterwards.
            UI.UIManager.Current.ClearAllWindow();
            SceneController.Instance.SceneName = sceneName;
            SceneMgr.Current.EnterScene(sceneName, this.onLoadMapSceneOver);
        }
        
        protected virtual void OnLoadedDoing()
        {
            Ins_UI_Mgr.Current.ShowUI(SceneController.Instance.GameSceneType);
        }

        protected virtual void LoadNewSceneData(string sceneName)
        {
            
        }

    }
}
