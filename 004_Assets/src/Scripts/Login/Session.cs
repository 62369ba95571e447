/*
 * The singleton loads the login choice and volume settings from PlayerPrefs when it is built, and
 * SaveToLocal writes them all back. ServerCfg is a server's id and display name.
 */
using UnityEngine;

namespace WelvaBex.Login
{
    /// <summary>
    /// 登录信息与声音设置, 保存在本地
    /// </summary>
    public class Session : Singleton<Session>
    {
        public string username;
        public int serverId;
        public int selectRoleId;
        public float sound;
        public float BgAudio;

        public Session()
        {
            username = PlayerPrefs.GetString("Session.username");
            // A missing key gives -1 here, meaning no server chosen, and full volume 1 for sound
            // and music. A missing role gives PlayerPrefs' default of 0.
            serverId = PlayerPrefs.HasKey("Session.serverId") ? PlayerPrefs.GetInt("Session.serverId") : -1;
            selectRoleId = PlayerPrefs.GetInt("Session.selectRoleId");
            sound = PlayerPrefs.HasKey("Session.sound") ? PlayerPrefs.GetFloat("Session.sound") : 1f;
            BgAudio = PlayerPrefs.HasKey("Session.BgAudio") ? PlayerPrefs.GetFloat("Session.BgAudio") : 1f;
        }

        public void SaveToLocal()
        {
            PlayerPrefs.SetString("Session.username", username);
            PlayerPrefs.SetInt("Session.serverId", serverId);
            PlayerPrefs.SetInt("Session.selectRoleId", selectRoleId);
            PlayerPrefs.SetFloat("Session.sound", sound);
            PlayerPrefs.SetFloat("Session.BgAudio", BgAudio);
            // Flushes to disk now rather than waiting for the application to quit.
            PlayerPrefs.Save();
        }
    }

    public class ServerCfg
    {
        public int id;
        public string name;
    }
}
