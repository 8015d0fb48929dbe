using UnityEngine;

/// <summary>
/// Wraps one AudioClip. Play assigns the clip to the given source, replacing whatever that source
/// held, and starts it.
/// </summary>
public class AudioClip_G
{
    private AudioClip myClip;

    public AudioClip_G(AudioClip tmpClip)
    {
        myClip = tmpClip;
    }

    public void Play(AudioSource tmpSource)
    {
        tmpSource.clip = myClip;
        tmpSource.Play();
    }
}
