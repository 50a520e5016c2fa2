/*
 * Plays one clip, chosen by index, through the AudioSource on the same object, reachable through
 * instance.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioClip[] clips;
    private void Awake()
    {
        instance = this;
    }
    public void PlayAShot(int index)
    {
        GetComponent<AudioSource>().PlayOneShot(clips[index]);
    }
}
