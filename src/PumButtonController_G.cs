using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grays out reward-video buttons while no video is ready. Every instance adds itself to a shared
/// static list in Awake. ChangeAllPumButtonState then swaps the material on all Image components
/// under each registered button. The static material and the static _gameObject come from whichever
/// instance ran Awake last.
/// </summary>
public class PumButtonController_G : MonoBehaviour
{
    // Ad mode sequence of the reward video, as the other panels request it.
    private const int RewardVideoAdMode = WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob;

    /// <summary>
    /// Entries are only ever added, never removed.
    /// </summary>
    public static List<GameObject> allDisablePumButton;
    public Material gray_Material;

    public static Material grayMaterial;
    private static GameObject _gameObject;

    /// <summary>
    /// This starts true, so a first call reporting that a video is available changes nothing. A
    /// report of no video grays every button.
    /// </summary>
    private static bool existRewardAd = true;
    void Awake()
    {


        if (allDisablePumButton == null)
        {
            allDisablePumButton = new List<GameObject>();
        }
        allDisablePumButton.Add(gameObject);

        grayMaterial = gray_Material;
        _gameObject = gameObject;
    }

    /// <summary>
    /// The loops run only when availability actually changes, so repeated reports with the same
    /// value skip the material swap. Setting the material to null puts the Image's default material
    /// back.
    /// </summary>
    public static void ChangeAllPumButtonState(bool existRewardAd)
    {
        if (existRewardAd != PumButtonController_G.existRewardAd)
        { 
            PumButtonController_G.existRewardAd = existRewardAd;
            if (existRewardAd)
            {
                for (int i = 0; i < allDisablePumButton.Count; i++)
                {
                    Image[] images = allDisablePumButton[i].GetComponentsInChildren<Image>();
                    for (int j = 0; j < images.Length; j++)
                    {
                        images[j].material = null;
                    }
                }

            }
            else
            {
                for (int i = 0; i < allDisablePumButton.Count; i++)
                {
                    Image[] images = allDisablePumButton[i].GetComponentsInChildren<Image>();
                    for (int j = 0; j < images.Length; j++)
                    {
                        images[j].material = grayMaterial;
                    }
                }
            }
        }
    }
    /// <summary>
    /// When no video is ready, a reward video is requested, with _gameObject passed as the
    /// receiving object.
    /// </summary>
    public static void ChangeAllPumButtonState()
    {
        ChangeAllPumButtonState(WKVideoAdRequester.VideoExists());
        if (!WKVideoAdRequester.VideoExists())
            WKAdPlacement.getRewardVedioAd(_gameObject, RewardVideoAdMode, MainPanelButtonsEventController_G.rewardListener);
    }


}
