using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pool of AudioSources on one object. GetFreeAudio hands out a source that is not playing and
/// adds a new one to the object when all are busy; Stop stops every source playing the named clip.
/// </summary>
public class AudioSourceManager_G
{
    private GameObject owner;
    private List<AudioSource> allSources = new List<AudioSource>();

    public AudioSourceManager_G(GameObject owner)
    {
        this.owner = owner;
    }

    public AudioSource GetFreeAudio()
    {
        for (int i = 0; i < allSources.Count; i++)
        {
            if (!allSources[i].isPlaying)
            {
                return allSources[i];
            }
        }
        AudioSource source = owner.AddComponent<AudioSource>();
        allSources.Add(source);
        return source;
    }

    public void Stop(string audioName)
    {
        for (int i = 0; i < allSources.Count; i++)
        {
            if (allSources[i].clip != null && allSources[i].clip.name == audioName)
            {
                allSources[i].Stop();
            }
        }
    }
}
