/*
 * Plays one-shot clips through this GameObject's AudioSource: a passed clip, a Sound entry by
 * index, or a Sound entry after a delay via a coroutine. Start must run before any play call,
 * since it fills audios.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PoolSound : MonoBehaviour
{
    public AudioClip[] Sound;
    public AudioSource audios;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any AudioSource assigned in the inspector with the one on this GameObject.
        audios = transform.GetComponent<AudioSource>();
    }
    public void playsoundatCamera(AudioClip clip, float volume) {
        audios.PlayOneShot(clip, volume);
    }
    public void playsoundatCameraNow(int nums, float volume) {
        // nums must be a valid index into Sound.
        audios.PlayOneShot(Sound[nums],volume);
    }
    /// <summary>
    /// For example, InvokeSound(2, 0.5f) plays Sound[2] at volume 1 half a second later.
    /// </summary>
    public void InvokeSound(int nums, float time) {
        StartCoroutine(playsoundatCamera(nums, time));
    }
    IEnumerator playsoundatCamera(int nums,float time) {
        yield return new WaitForSeconds(time);

        audios.PlayOneShot(Sound[nums], 1);
    }

    void Update()
    {
        
    }
}
