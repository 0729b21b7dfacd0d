/*
 * Returns its pooled sound object to ObjectPool once the AudioSource stops playing, and does
 * nothing while no AudioSource was found.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (!audioSource)
        {
            return;
        }
        if (!audioSource.isPlaying)
        {
            ObjectPool.Recycle(this);
        }
    }
}
