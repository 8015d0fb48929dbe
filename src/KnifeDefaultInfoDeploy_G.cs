/*
 * Fills the knife shop grid once, in Awake. For each knife in GameController_G.Instance.allKnifes
 * it finds the slot from the knife's knifePos and gives the knife to that slot's click handler. It
 * then shows the shop sprite on the unlocked tint, or the shadow sprite on the locked tint, so
 * GameObjectResourcesConst_G must have loaded its sprites first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 刀商店中刀icon 的部署
/// </summary>
public class KnifeDefaultInfoDeploy_G : MonoBehaviour
{
    public static KnifeDefaultInfoDeploy_G Instance;

    void Awake()
    {
        Instance = this;
        var enumerator = GameController_G.Instance.allKnifes.GetEnumerator();
        // Runs 48 times; once the enumerator is exhausted the remaining passes do nothing. Slots
        // are chosen by knifePos, not by enumeration order.
        for (int i = 0; i < GameSettingConst_G._PAGE_ALLKNIFE_count * 16; i++)
        {
            if (enumerator.MoveNext())
            {
                KnifeInfo_G knifeInfo = enumerator.Current.Value;
                Image knifeImageBG = GetKnifeImageBGbyKnife(knifeInfo).GetComponent<Image>();
                Image knifeImage = GetKnifeImageByKnife(knifeInfo).GetComponent<Image>();

                KnifeImageClickEvent_G currentKnifeClickEvent = knifeImage.transform.GetComponent<KnifeImageClickEvent_G>();
                currentKnifeClickEvent.currentKnife = knifeInfo;

                if (knifeInfo.UnLock)
                {
                    knifeImage.sprite = GameObjectResourcesConst_G.allKnifeImage_shop[knifeInfo.knifeName];
                    knifeImageBG.color = GameObjectResourcesConst_G._KNIFESHOP_KNIFEIMAGEBG_UNLOCK_color;
                }
                else
                {
                    knifeImageBG.color = GameObjectResourcesConst_G._KNIFESHOP_KNIFEIMAGEBG_LOCK_color;
                    knifeImage.sprite = GameObjectResourcesConst_G.allKnifeShadow[knifeInfo.knifeName];
                }
            }
        }
    }

    public Transform GetKnifeImageBGbyKnife(KnifeInfo_G currentKnife)
    {
        // knifePos.x picks the page child, and y and z are a 1-based row and column in a grid four
        // wide; for example y = 2, z = 3 gives child (2-1)*4 + 3-1 = 5.
        return transform.GetChild((int)currentKnife.knifePos.x).GetChild((int)((currentKnife.knifePos.y - 1) * 4 + currentKnife.knifePos.z - 1));
    }

    public Transform GetKnifeImageByKnife(KnifeInfo_G currentKnife)
    {
        // Same slot as GetKnifeImageBGbyKnife, then its first child, which holds the knife Image
        // and its click handler.
        return transform.GetChild((int)currentKnife.knifePos.x).GetChild((int)((currentKnife.knifePos.y - 1) * 4 + currentKnife.knifePos.z - 1)).GetChild(0);
    }
}
