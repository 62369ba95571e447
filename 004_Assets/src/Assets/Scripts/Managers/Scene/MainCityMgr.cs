/*
 * Scene manager for the main city, held as a singleton. Instance stays null until CreateInstance
 * is called, and repeat calls keep the first object. Its overrides log each step and load level
 * data for the scene. After the load it ensures an ObjectRoot with FightObjectManage exists and
 * creates the triggers.
 */
using WelvaBex.Managers.ObjectBool;
using WelvaBex.Managers.Res;
using UnityEngine;

namespace WelvaBex.Managers.Scene
{
    public class MainCityMgr : BaseSceneMgr
    {
        private static MainCityMgr _instance = null;
        
        /// <summary>
        /// The constructor is private, so CreateInstance is the only way to build one. doInit sets
        /// the current and next scene names to the default.
        /// </summary>
        private MainCityMgr()
        {
            doInit();
        }
        

        public static MainCityMgr Instance
        {
            get { return _instance; }
        }

        public static void CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new MainCityMgr();
            }
        }
        
        protected override void doInit()
        {
            base.doInit();
        }
         
        protected override void OnLoadedDoing()
        {
            base.OnLoadedDoing();
            // ObjectRoot is found by name and created only if absent, so loading the scene again
            // reuses the existing object and its FightObjectManage.
            if (GameObject.Find("ObjectRoot") == null)
            {
                var obj = new GameObject("ObjectRoot");
                obj.AddComponent<FightObjectManage>();
            }
            TriggerSystem.Instance.CreateTrigger();
        }

        protected override void LoadNewSceneData(string sceneName)
        {
            base.LoadNewSceneData(sceneName);
            // The level data is looked up by the scene name together with the current level's id,
            // cast to int.
            LevelDataManager.Instance.GetNewLevelXmlData(sceneName, (int)Cafe.GameWorld.Current.CurrentLevel.LevelId);
        }

        void AddMono()
        {
            var go = new GameObject("MainCityRoot");
            // Parenting under RootMgr's OtherRoot keeps the object across scene loads, and
            // RootMgr.CleanRoot will destroy it.
            go.transform.SetParent(RootMgr.Current.OtherRoot);
            go.AddComponent<MainCityMono>();
        }
        
        protected override void ExitCurMap(string sceneName = "ZC_002")
        {
            base.ExitCurMap(sceneName);
            Loger.Log("主场景退出！");
        }

         protected override void LoadNextMap(string sceneName = "ZC_002")
        {
            // The log line is written after the base step has run.
            base.LoadNextMap(sceneName);
            Loger.Log("主场景加载！");
        }

        public override void EnterMap(string sceneName = "ZC_002")
        {
            base.EnterMap(sceneName);
            Loger.Log("主场景进入！");
        }
    }
}
