/*
 * Unity component that drives a client game. It stays alive across scene loads, sets up logging
 * and the SQLite path, and enters an existing current game. Each frame it forwards the frame time
 * to that game.
 */
using UnityEngine;

namespace Cafe.Unity
{
    /// <summary>
    /// ClientGame
    /// </summary>
    public class ClientGame : MonoBehaviour
    {
        public string ServerIP = "203.0.113.10";

        void Awake()
        {
        }

        void Start()
        {
            DontDestroyOnLoad(this);

            // Log lines are mirrored to the Unity console only when running in the Windows editor.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                Log.AppendDelegateAll((string s)=> {

                    Debug.Log(s);
                });
            }

            App.SqliteDb = Utility.GetPathInStreamingAssets("landemex.db");

            // The asset system is registered and the game entered only if other code has already
            // set Game.Current; otherwise Update keeps skipping.
            if(Game.Current != null)
            {                
                GameSystem.Reg<AssetSystem>();

                Game.Current.Enter();
            }            
        }

        void Update()
        {
            if(Game.Current != null)
                Game.Current.Update(Time.deltaTime);
        }
    }
}
