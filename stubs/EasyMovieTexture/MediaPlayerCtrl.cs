// Stand-in for EasyMovieTexture's MediaPlayerCtrl: nothing is decoded; a loaded video "plays" for
// ten seconds of game time.
using UnityEngine;
using UnityEngine.UI;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE { NOT_READY = 0, READY = 1, END = 2, PLAYING = 3, PAUSED = 4, STOPPED = 5, ERROR = 6 }

    public enum MEDIA_SCALE { SCALE_X_TO_Y = 0, SCALE_X_TO_Z = 1, SCALE_Y_TO_X = 2 }

    const int Length = 10000;

    public GameObject[] m_objResize;
    public GameObject[] m_TargetMaterial;
    public bool m_bLoop;
    public bool m_bAutoPlay = true;
    public Shader m_shaderYUV;
    public MEDIA_SCALE m_ScaleValue;

    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
    float position;

    public void DoAwake(RawImage target) { }

    public void Load(string strFileName)
    {
        position = 0f;
        state = MEDIAPLAYER_STATE.READY;
        if (m_bAutoPlay) Play();
    }

    public void Play() { if (state != MEDIAPLAYER_STATE.NOT_READY) state = MEDIAPLAYER_STATE.PLAYING; }
    public void Pause() { if (state == MEDIAPLAYER_STATE.PLAYING) state = MEDIAPLAYER_STATE.PAUSED; }
    public void UnLoad() { state = MEDIAPLAYER_STATE.NOT_READY; position = 0f; }
    public MEDIAPLAYER_STATE GetCurrentState() { return state; }
    public int GetSeekPosition() { return (int)position; }
    /// <summary>
    /// Once loaded, any file reports 10000 here and Load decodes nothing. EasyMovieTexture reports
    /// the video's own length.
    /// </summary>
    public int GetDuration() { return state == MEDIAPLAYER_STATE.NOT_READY ? 0 : Length; }

    void Update()
    {
        if (state != MEDIAPLAYER_STATE.PLAYING) return;
        position += Time.deltaTime * 1000f;
        if (position < Length) return;
        if (m_bLoop) position = 0f;
        else { position = Length; state = MEDIAPLAYER_STATE.END; }
    }
}
