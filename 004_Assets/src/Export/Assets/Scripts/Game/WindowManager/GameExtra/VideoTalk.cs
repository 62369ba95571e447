/*
 * Comment marker on a homework video: SetInfo fills the label, wires the click and starts the
 * marker dimmed. SetCanPlay sets the lit state and its white or grey tint. Clicking a lit voice
 * comment downloads info.content with WWW and plays the clip, adding an AudioSource when there is
 * none. A failed download plays nothing.
 */
using System.Collections;
using KidsGame;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.Login
{
    /// <summary>
    /// 老师对作业视频的一条点评(type 1文字, 2语音): 视频播到它的时间(info.time秒)才亮起, 亮起时语音点评可点开播放
    /// </summary>
    public class VideoTalk : MonoBehaviour
    {
        public VideoInfo info;
        bool canPlay;

        public void SetInfo(VideoInfo _info)
        {
            info = _info;
            // Any type other than "1" shows the time followed by a quote mark, so time 12 shows
            // 12".
            transform.Find("Text").GetComponent<Text>().text = info.type == "1" ? info.content : info.time + "\"";
            GetComponent<Button>().onClick.AddListener(Play);
            SetCanPlay(false);
        }

        public void SetCanPlay(bool can)
        {
            canPlay = can;
            GetComponent<Image>().color = can ? Color.white : Color.grey;
        }

        void Play()
        {
            if (canPlay && info.type == "2")
            {
                StartCoroutine(PlayVoice());
            }
        }

        IEnumerator PlayVoice()
        {
            var www = new WWW(info.content);
            yield return www;
            if (www.error == null)
            {
                var audio = GetComponent<AudioSource>();
                if (audio == null)
                {
                    audio = gameObject.AddComponent<AudioSource>();
                }
                audio.clip = www.GetAudioClip();
                audio.Play();
            }
        }
    }
}
