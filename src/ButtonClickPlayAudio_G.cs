/*
 * Awake adds a click listener to this object's Button that plays the "btn" clip and logs
 * Play_NoThanksBtnClick through FireBaseCore.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClickPlayAudio_G : MonoBehaviour
{
    private Button btn;

    private static UnityEngine.Events.UnityAction tc;

    private void Awake()
    {
        btn = GetComponent<Button>();

        btn.onClick.AddListener(()=> { AudioManager_G.Instace.PlayClip("btn"); FireBaseCore.logEvent(FireBaseEvents.Play_NoThanksBtnClick); });
    }

}
