/*
 * Keeps two ad-removal purchase buttons, their prices and their "Purchased" overlays in step with
 * the player's ad type. In Awake both price labels show "loading", the buttons get their click
 * handlers, and three MessageCenter listeners are registered: one for a finished ad-removal
 * purchase and two that deliver store prices. Start, and every finished purchase, call
 * Initialized, which sets overlays and interactivity from the current ad type. Price callbacks can
 * arrive at any time and show the store price only while that item is still buyable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADBtnScript : MonoBehaviour
{

    public Transform ADS_ContinueAD_Purchased;
    public Transform ADS_Purchased;
    public Button ADS_ContinueAD_btn;
    public Button ADS_btn;

    public Text ADS_ContinueAD_price;
    public Text ADS_price;




    private void Awake()
    {
        // These placeholders stay until the matching price message arrives.
        ADS_ContinueAD_price.text = "loading";
        ADS_price.text = "loading";

        Singleton<MessageCenter>.Instance.AddListener((ushort)MessageConst.BuyEventType.NoAdBuyFinished, Refresh);
        Singleton<MessageCenter>.Instance.AddListener((ushort)MessageConst.BuyEventType.IsInitializedGetAdPrice, ADPrice);
        Singleton<MessageCenter>.Instance.AddListener((ushort)MessageConst.BuyEventType.IsInitializedGetAdContinueADPrice, ADSContinueADprice);

        ADS_ContinueAD_btn.onClick.AddListener(OnADSContinueADBtnClick);
        ADS_btn.onClick.AddListener(OnADSBtnClick);
    }

    private void OnADSBtnClick()
    {
        MyIAPManager.Instance.BuyADS();
    }

    private void OnADSContinueADBtnClick()
    {
        MyIAPManager.Instance.BuyADSContinueAD();
    }

    /// <summary>
    /// Under TypeDefault and BannerAndITTalAD the continue-ad item is still buyable, so the store
    /// price is shown. Only under allAd does it read "Purchased".
    /// </summary>
    void ADSContinueADprice(string GoodsPrice)
    {
        switch (GameManager.player.m_AdType)
        {
            case Player.ADType.TypeDefault:
                ADS_ContinueAD_price.text = GoodsPrice;
                break;
            case Player.ADType.BannerAndITTalAD:
                ADS_ContinueAD_price.text = GoodsPrice;
                break;
            case Player.ADType.allAd:
                ADS_ContinueAD_price.text = "Purchased";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Unlike the continue-ad price, this item counts as bought under BannerAndITTalAD as well as
    /// under allAd.
    /// </summary>
    void ADPrice(string GoodsPrice)
    {
        switch (GameManager.player.m_AdType)
        {
            case Player.ADType.TypeDefault:
                ADS_price.text = GoodsPrice;
                break;
            case Player.ADType.BannerAndITTalAD:
                ADS_price.text = "Purchased";
                break;
            case Player.ADType.allAd:
                ADS_price.text = "Purchased";
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// The ad type value passed with the message is ignored, because Initialized reads the current
    /// type from the player again.
    /// </summary>
    private void Refresh(float adType)
    {
        Initialized();
    }

    void Start()
    {

        Initialized();
    }

    /// <summary>
    /// BannerAndITTalAD disables only the plain ad button and keeps the continue-ad button open.
    /// allAd disables both. Any other value leaves the controls unchanged.
    /// </summary>
    void Initialized()
    {
        switch (GameManager.player.m_AdType)
        {
            case Player.ADType.TypeDefault:
                ADS_ContinueAD_Purchased.gameObject.SetActive(false);
                ADS_ContinueAD_btn.interactable = true;
                ADS_Purchased.gameObject.SetActive(false);
                ADS_btn.interactable = true;
                break;
            case Player.ADType.BannerAndITTalAD:
                ADS_ContinueAD_Purchased.gameObject.SetActive(false);
                ADS_ContinueAD_btn.interactable = true;

                ADS_Purchased.gameObject.SetActive(true);
                ADS_btn.interactable = false;
                ADS_price.text = "Purchased";
                break;
            case Player.ADType.allAd:
                ADS_ContinueAD_Purchased.gameObject.SetActive(true);
                ADS_ContinueAD_btn.interactable = false;
                ADS_ContinueAD_price.text = "Purchased";
                ADS_Purchased.gameObject.SetActive(true);
                ADS_btn.interactable = false;
                ADS_price.text = "Purchased";
                break;
            default:
                break;
        }
    }
}
