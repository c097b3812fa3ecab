/*
 * Sets the volume of the AudioSource on its object, cached in Awake.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void ChangeVolume(float volume)
    {
        audioSource.volume = volume;
    }
}
