/*
 * Drives one AudioSource as a reusable sound channel, and Init must run first. Play replaces
 * whatever is playing. For a positive loop count, a coroutine reports true once the clip has
 * played that many times, while Stop reports false. isFree reads true only when no clip is set and
 * Pepar has not reserved the channel.
 */
using UnityEngine;
using System.Collections;
using System;

public class SoundHandler : MonoBehaviour
{
    AudioSource audio;

    bool isPerparing;
    Action<bool> onFinish;
    public void Init(AudioSource asc)
    {
        isPerparing = false;

        audio = asc;
    }

    public void Pepar()
    {
        isPerparing = true;
    }

    public void Play(AudioClip ac, int loop, Action<bool> callBack= null)
    {
        StopAllCoroutines();
        audio.Stop();
        
        audio.clip = ac;
        isPerparing = false;
        audio.Play();
        StartCoroutine(play(loop));
        onFinish = callBack;
    }

    public bool isFree
    {
        get
        {
            return audio.clip == null && !isPerparing;
        }
    }

    public void Stop()
    {
        StopAllCoroutines();
        isPerparing = false;
        audio.clip = null;
        audio.Stop();

        if (onFinish != null)
        {
            onFinish(false);
        }
    }

    IEnumerator play(int loop)
    {
        if (loop > 0)
        {
            // Example: a 2.5 s clip with loop 2 waits 5 s. A loop count of zero or less loops
            // forever and never reports true.
            yield return new WaitForSeconds(audio.clip.length*loop);
            audio.clip = null;
            audio.Stop();
            if (onFinish != null)
            {
                onFinish(true);
            }
        }
        else
        {
            audio.loop = true;
        }
    }
}
