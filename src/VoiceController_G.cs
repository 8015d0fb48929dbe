/*
 * Holds the scene's AudioListener statically and mutes it on Awake. Any code can then switch sound
 * on or off through SetVoice, which relies on Awake having run first.
 */
using UnityEngine;

public class VoiceController_G : MonoBehaviour
{
    private static AudioListener audioListener;

    private void Awake()
    {
        audioListener = GetComponent<AudioListener>();
        SetVoice(false);
    }
    public static void SetVoice(bool isOn)
    {
        if (isOn)
        {
            audioListener.enabled = true;
        }
        else
        {
            audioListener.enabled = false;
        }
    }
}
