using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class AudioLoad : MonoBehaviour
{
    //播放音频
    public IEnumerator loadAudio(Action action, AudioSource ac, string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone)
        {
            ac.clip = www.GetAudioClip();
            ac.time = 0f;
            action.Invoke();
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
