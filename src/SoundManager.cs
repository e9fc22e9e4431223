using System;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip[] clips;

    static SoundManager instance;

    void Awake()
    {
        instance = this;
    }

    public static void PlayFX(string name, bool randomPitch, float minPitch, float maxPitch)
    {
        AudioSource source = instance.GetComponent<AudioSource>();
        source.pitch = randomPitch ? UnityEngine.Random.Range(minPitch, maxPitch) : 1f;
        source.PlayOneShot(Array.Find(instance.clips, c => c.name == name));
    }
}
