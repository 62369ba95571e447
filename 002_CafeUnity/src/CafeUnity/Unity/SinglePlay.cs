/*
 * Starts a single-player game from Awake, which Unity runs before this object's Start. Start keeps
 * the object across scene loads, mirrors logs to the Unity console on every platform, sets the
 * SQLite path and registers the asset system.
 */
using UnityEngine;

namespace Cafe.Unity
{
    /// <summary>
    /// SinglePlay
    /// </summary>
    public class SinglePlay : MonoBehaviour
    {
        void Awake()
        {            
            Game.BootSinglePlay();
        }

        void Start()
        {
            DontDestroyOnLoad(this);

            Log.AppendDelegateAll((string s) =>
            {
                Debug.Log(s);
            });

            App.SqliteDb = Utility.GetPathInStreamingAssets("landemex.db");

            // Unlike ClientGame, Start does not call Enter on the current game.
            GameSystem.Reg<AssetSystem>();
        }

        void Update()
        {
            if(Game.Current != null)
                Game.Current.Update(Time.deltaTime);
        }
    }
}
