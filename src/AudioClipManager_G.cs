using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads clips by name from Resources under GameObjectNameConst_G._AUDIOCLIP_path on first use and
/// keeps them. A name with no clip gives null.
/// </summary>
public class AudioClipManager_G
{
    private Dictionary<string, AudioClip_G> allClips = new Dictionary<string, AudioClip_G>();

    public AudioClip_G FindClipByName(string audioName)
    {
        AudioClip_G clip;
        if (!allClips.TryGetValue(audioName, out clip))
        {
            AudioClip tmpClip = Resources.Load<AudioClip>(GameObjectNameConst_G._AUDIOCLIP_path + audioName);
            if (tmpClip == null)
            {
                return null;
            }
            clip = new AudioClip_G(tmpClip);
            allClips.Add(audioName, clip);
        }
        return clip;
    }

    /// <summary>
    /// Same lookup as FindClipByName.
    /// </summary>
    public AudioClip_G GetClipByName(string audioName)
    {
        return FindClipByName(audioName);
    }
}
