using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Acts as a scene-wide audio entry point through the static Instace field, which is set in Awake.
/// Each call takes a free AudioSource from the source manager, looks up a clip by name and plays
/// it.
/// </summary>
public class AudioManager_G : MonoBehaviour
{
    public static AudioManager_G Instace;

    private AudioSourceManager_G sourceManager;
    private AudioClipManager_G clipManager;

    void Awake()
    {
        Instace = this;

        sourceManager = new AudioSourceManager_G(this.gameObject);
        clipManager = new AudioClipManager_G();
    }

    public void Stop(string audioName)
    {
        sourceManager.Stop(audioName);
    }

    /// <summary>
    /// This path ignores the player's sound setting, uses FindClipByName and leaves the source's
    /// loop flag as it was.
    /// </summary>
    public void Play(string audioName)
    {
        AudioSource tmpSource = sourceManager.GetFreeAudio();
        AudioClip_G tmpClip = clipManager.FindClipByName(audioName);
        if (tmpClip != null)
        {
            tmpClip.Play(tmpSource);
        }
    }

    /// <summary>
    /// This path returns early when sound is off (AudioState 0). It uses GetClipByName and clears
    /// loop, so the clip plays once.
    /// </summary>
    public void PlayClip(string audioName)
    {
        if (GameManager.player.AudioState == 0)
        {
            return;
        }
        else
        {
            // The free source is taken before the null check, so an unknown clip name still takes
            // a source and plays nothing.
            AudioSource tmpSource = sourceManager.GetFreeAudio();
            AudioClip_G tmpClip = clipManager.GetClipByName(audioName);
            tmpSource.loop = false;
            if (tmpClip != null)
            {
                tmpClip.Play(tmpSource);
            }
        }
    }

}
