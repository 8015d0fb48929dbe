/*
 * Handles a tap on one knife icon in the shop. It reports the tap through the shared click
 * callback and shows the knife's fight sprite as the current knife. It then shows at most one of
 * three widgets, the boss info panel, the apple price button or the movie button, filled in for
 * that knife. The widgets are looked up once and shared by every instance, and currentKnife must
 * be set before a tap, as KnifeDefaultInfoDeploy_G.Awake does.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class KnifeImageClickEvent_G : MonoBehaviour
{
    public KnifeInfo_G currentKnife { get; set; }

    /// <summary>
    /// Static, so every icon shares one reference to each widget.
    /// </summary>
    private static GameObject bossUnLockImage;
    private static GameObject appleUnLockButton;
    private static GameObject movieUnLockButton;

    /// <summary>
    /// Invoked with this icon's transform on every tap; it must be assigned before the first tap,
    /// because invoking a null delegate throws.
    /// </summary>
    public static SelectCallBack click;

    void Awake()
    {

        // Only the first icon to wake does the lookups; later instances find the field non-null
        // and skip them.
        if (bossUnLockImage == null)
        {
            bossUnLockImage = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "BossKnifeInfo_FW");
            appleUnLockButton = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "AppleUnLockButton_FW");
            movieUnLockButton = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "MovieUnLockButton_FW");

        }
    }

    public void OnPointerClick()
    {
        click(transform);
        UIEventOperationTool_G.ChangeImageSprite("KnifeShopPanel_P", "CurrentKnife_FW", GameObjectResourcesConst_G.allKnifeImage_fight[currentKnife.knifeName]);
        // Hides all three widgets first, so each branch below only turns on the one it needs.
        SetUnLockButton(false, false, false);


        if (currentKnife.knifeGroup == KnifeGroup.boss)
        {
            SetUnLockButton(false,false,true);
            // Boss slot number from 1 to 16 is (y-1)*4 + z, plus 16 for each page after page 2.
            // For example, x = 2, y = 2, z = 3 gives 7, which is above 4 and at most 12, so the
            // knife gets the rare colour and badge.
            if ((currentKnife.knifePos.y - 1) * 4 + currentKnife.knifePos.z + (currentKnife.knifePos.x - 2) * 16 <= GameSettingConst_G._KNIFE_NORMALBOSSKNIFE_count)
            {
                // Child 0 is the name text, and children 0 and 1 of child 3 are the rare and
                // legend badges; each branch leaves at most one of them shown.
                bossUnLockImage.transform.GetChild(0).GetComponent<Text>().color = Color.white;
                bossUnLockImage.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                bossUnLockImage.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
            }
            else if ((currentKnife.knifePos.y - 1) * 4 + currentKnife.knifePos.z + (currentKnife.knifePos.x - 2) * 16 <= GameSettingConst_G._KNIFE_RAREBOSSKNIFE_count)
            {
                bossUnLockImage.transform.GetChild(0).GetComponent<Text>().color = GameSettingConst_G._QUALITY_RARE_color;
                bossUnLockImage.transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                bossUnLockImage.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                bossUnLockImage.transform.GetChild(0).GetComponent<Text>().color = GameSettingConst_G._QUALITY_LEGEND_color;
                bossUnLockImage.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                bossUnLockImage.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
            }
            bossUnLockImage.transform.GetChild(0).GetComponent<Text>().text = currentKnife.knifeName;
            // An unlocked boss knife hides the status text and shows the defeated caption and
            // child 2's first child; a locked one reverses that and shows the lock caption.
            if (currentKnife.UnLock)
            {
                bossUnLockImage.transform.GetChild(1).GetComponent<Text>().enabled = false;
                bossUnLockImage.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = GameSettingConst_G._BOSSKNIFE_UNLOCKIMAGE_text;
                bossUnLockImage.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
                bossUnLockImage.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                bossUnLockImage.transform.GetChild(1).GetComponent<Text>().enabled = true;
                bossUnLockImage.transform.GetChild(1).GetComponent<Text>().text = GameSettingConst_G._BOSSKNIFE_LOCKIMAGE_text;
                bossUnLockImage.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                bossUnLockImage.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            if (!currentKnife.UnLock)
            {
                // A locked knife that isn't a boss knife is handled by page: page 0 shows the
                // apple button with its price, page 1 shows the movie button with its video price,
                // and a later page shows neither.
                if (currentKnife.knifePos.x < GameSettingConst_G._PAGE_MOVIEKNIFE_startPage)
                {
                    appleUnLockButton.transform.GetChild(0).GetComponent<Text>().text = currentKnife.knifeApplePrice.ToString();
                    SetUnLockButton(true, false, false);
                }
                else if (currentKnife.knifePos.x < GameSettingConst_G._PAGE_BOSSKNIFE_startPage)
                {
                    movieUnLockButton.transform.GetChild(0).GetComponent<Text>().text = currentKnife.KnifeMoviePrice.ToString();
                    SetUnLockButton(false, true, false);
                }
                else
                {
                    SetUnLockButton(false, false, false);
                }
            }
            else
            {
                SetUnLockButton(false, false, false);
            }
        }
    }

    /// <summary>
    /// Sets each widget's active state from its own flag; every caller passes at most one true.
    /// </summary>
    public static void SetUnLockButton(bool apple, bool movie, bool boss)
    {
        bossUnLockImage.SetActive(boss);
        appleUnLockButton.SetActive(apple);
        movieUnLockButton.SetActive(movie);
    }
}
