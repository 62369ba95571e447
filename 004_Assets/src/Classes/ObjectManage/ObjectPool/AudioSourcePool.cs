/*
 * Recycles AudioSource components. GetAudio pops a stored source, or adds a new component to the
 * audio manager's pool object when the stack is empty. Store resets a returned source and pushes
 * it back, or destroys it when the stack is full.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using WelvaBex.Managers.Audio;

public class AudioSourcePool : MonoBehaviour {

    private static Stack<AudioSource> _audioSources = new Stack<AudioSource>();
    private const int saturatLine = 10;
    private static GameObject root;

    public AudioSourcePool()
    {
        
    }

    public static void Store(AudioSource audio)
    {
        // The check happens before the push, so the stack can reach 11: at 10 it still accepts one
        // more.
        if(_audioSources.Count > saturatLine)
        {
            Destroy(audio);
            return;
        }
        _audioSources.Push(audio);
        clearAudio(audio);
    }

    private static void DestroyAudio()
    {

    }

    public static AudioSource GetAudio()
    {
        if(_audioSources.Count > 0)
        {
            return _audioSources.Pop();
        }
        return CreateAudio();
    }

    private static AudioSource CreateAudio()
    {
        if(root == null)
        {
            root = AudioMgr.Current.getAudioPool();
        }
        return root.AddComponent<AudioSource>();
    }

    private static void clearAudio(AudioSource audio)
    {
        audio.clip = null;
        audio.loop = false;
        audio.volume = 1;
    }
}
