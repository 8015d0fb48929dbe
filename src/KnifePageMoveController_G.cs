/*
 * Drives the knife shop's paged scroll view. OnPointerDown records the scrollbar value and stops
 * the automatic motion. OnPointerUp checks the drag against a threshold and may call FlipPage,
 * which moves targetPage and targetValue by one page. Update then eases the scrollbar toward
 * targetValue and, while it moves, syncs the header toggle, page dot, header text and bottom
 * widgets to targetPage. Widgets are looked up in Awake and Start, so the pointer handlers and
 * Update depend on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LitJson;

public class KnifePageMoveController_G : MonoBehaviour
{
    public static KnifePageMoveController_G Instance;

    /// <summary>
    /// A negative value is ignored and the previous target kept; TargetPage behaves the same way.
    /// </summary>
    public float TargetValue
    {
        get
        {
            return targetValue;
        }
        set
        {
            if (value < 0)
            {
                return;
            }
            targetValue = value;
        }
    }
    public int TargetPage
    {
        get
        {
            return targetPage;
        }
        set
        {
            if (value < 0)
            {
                return;
            }
            targetPage = value;
        }
    }
    public bool NeedMove
    {
        get
        {
            return needMove;
        }
        set
        {
            needMove = value;
        }
    }

    private Scrollbar scrBar;
    private Transform page;
    private Transform content;
    private float oldValue;

    private float targetValue;
    private int targetPage;
    /// <summary>
    /// -1 means no page dot has been highlighted yet, so the first move has no dot to reset.
    /// </summary>
    private int oldPage = -1;

    Text headerText;

    GameObject appleRandomBtn;
    GameObject movieForAppleBtn;
    GameObject moviePogressSlider;
    GameObject bossPogressSlider;
    GameObject vipPogressSlider;
    Transform headBtn;

    private bool needMove;
    /// <summary>
    /// Velocity carried between SmoothDamp calls; smoothTime is roughly how many seconds the bar
    /// takes to reach the target.
    /// </summary>
    private float moveSpeed = 0;
    private float smoothTime = 0.2f;

    void Awake()
    {
        Instance = this;
        headBtn = UIManager_G.instance.GetWidget("KnifeShopPanel_P","Header_SW").transform;
    }

    void Start()
    {
        scrBar = UIManager_G.instance.GetWidget("KnifeShopPanel_P/Header_SW", "Scrollbar_FW").GetComponent<Scrollbar>();
        page = UIManager_G.instance.GetWidget("KnifeShopPanel_P/Header_SW", "Page_FW").transform;
        content = UIManager_G.instance.GetWidget("KnifeShopPanel_P/Header_SW", "Content_FW").transform;
        appleRandomBtn = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "AppleRandomButton_FW");
        movieForAppleBtn = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "MovieAppleButton_FW");
        moviePogressSlider = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "MovieProgressSlider_FW");
        bossPogressSlider = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "BossProgressSlider_FW");
        vipPogressSlider = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "VIPProgressSlider_FW");

        headerText = UIManager_G.instance.GetWidget("KnifeShopPanel_P/Header_SW", "Text_FW").GetComponent<Text>();
    }

    public void OnPointerUp()
    {
        // The scaled offset must reach one content child's share of the bar. With 4 children the
        // share is 0.25, so at sensitivity 2.5 a drag of 0.1 or more flips a page.
        float offsetValue = scrBar.value - oldValue;

        if (Mathf.Abs(offsetValue) * GameSettingConst_G._PAGE_MOVESPEED_sensitivity >= 1f / content.childCount)
        {
            if (offsetValue > 0)
            {
                FlipPage(1);
            }
            else
            {
                FlipPage(-1);
            }
        }

        // Set even when no flip happened, so Update eases the bar back to the current page's
        // value.
        needMove = true;
    }
    public void OnPointerDown()
    {
        oldValue = scrBar.value;
        // Stops Update from pulling the bar against the finger while the user drags.
        needMove = false;
    }

    void Update()
    {
        if (needMove)
        {
            // Stops only when the bar is within 0.01 of the target and the page visuals have
            // caught up. As a result, the first frame after a page change always refreshes them,
            // even if the bar is already close.
            if (Mathf.Abs(scrBar.value - targetValue) < 0.01f && oldPage == targetPage)
            {
                scrBar.value = targetValue;
                needMove = false;
                return;
            }
            scrBar.value = Mathf.SmoothDamp(scrBar.value, targetValue, ref moveSpeed, smoothTime);

            // Header toggles aren't in page order: page 0 uses child 2, page 1 child 1, page 2
            // child 3, page 3 child 0, and any later page child 4.
            if (targetPage <= GameSettingConst_G._PAGE_APPLEKNIFE_startPage)
            {
                headBtn.GetChild(2).GetComponent<Toggle>().isOn = true;
            }
            else if (targetPage <= GameSettingConst_G._PAGE_MOVIEKNIFE_startPage)
            {
                headBtn.GetChild(1).GetComponent<Toggle>().isOn = true;
            }
            else if (targetPage <= GameSettingConst_G._PAGE_BOSSKNIFE_startPage)
            {
                headBtn.GetChild(3).GetComponent<Toggle>().isOn = true;
            }
            else if (targetPage <= GameSettingConst_G._PAGE_VIPKNIFE_startPage)
            {
                headBtn.GetChild(0).GetComponent<Toggle>().isOn = true;
            }
            else
            {
                headBtn.GetChild(4).GetComponent<Toggle>().isOn = true;
            }

            // Resets the previously highlighted dot to black before marking the new one.
            if (oldPage >= 0)
            {
                page.GetChild(oldPage).GetComponent<Image>().color = Color.black;
            }
            page.GetChild(targetPage).GetComponent<Image>().color = new Color(0.48f, 0.404f, 0.8745f, 1);
            oldPage = targetPage;

            // Header text and bottom widgets are chosen by page: 0 apple, 1 movie, 2 boss, 3 and
            // above the knife-pack view.
            if (targetPage < GameSettingConst_G._PAGE_MOVIEKNIFE_startPage)
            {
                headerText.text = GameSettingConst_G._KNIFEPANELHEAD_APPLEPAGETEXT_text;
                // Only page 0 reaches this branch, and the price table has a key only for 0.
                appleRandomBtn.transform.GetChild(0).GetComponent<Text>().text = GameSettingConst_G._APPLEKNIFEPAGE_APPLERANDOMBTN_price[targetPage].ToString();

                SetPanelBottomDisplay(true, true, false, false, false);
            }
            else if (targetPage < GameSettingConst_G._PAGE_BOSSKNIFE_startPage)
            {
                headerText.text = GameSettingConst_G._KNIFEPANELHEAD_MOVIEPAGETEXT_text;
                SetPanelBottomDisplay(false, false, true, false, false);
            }
            else if (targetPage < GameSettingConst_G._PAGE_ALLKNIFE_count)
            {
                headerText.text = GameSettingConst_G._KNIFEPANELHEAD_BOSSPAGETEXT_text;
                SetPanelBottomDisplay(false, false, false, true, false);
            }
            else
            {
                headerText.text = GameSettingConst_G._KNIFEPANELHEAD_VIPPAGETEXT_text;

                SetPanelBottomDisplay(false, false, false, false, true);
            }
        }
    }

    private void SetPanelBottomDisplay(bool apple,bool movie,bool movieSlider,bool bossSlider,bool vipSlider)
    {
        appleRandomBtn.SetActive(apple);
        movieForAppleBtn.SetActive(movie);
        moviePogressSlider.SetActive(movieSlider);
        bossPogressSlider.SetActive(bossSlider);
        vipPogressSlider.SetActive(vipSlider);
    }

    public void FlipPage(int direction)
    {
        if (direction >= 0)
        {
            // Forward flips stop at page _PAGE_ALLKNIFE_count - 1, which is 2, and backward flips
            // stop at page 0.
            if (targetPage < GameSettingConst_G._PAGE_ALLKNIFE_count - 1)
            {
                targetPage++;
                // Each page takes 1/(children - 1) of the bar, so with 4 children the pages sit at
                // 0, 1/3, 2/3 and 1.
                targetValue += 1f / (content.childCount - 1);
            }
        }
        else
        {
            if (targetPage > GameSettingConst_G._PAGE_APPLEKNIFE_startPage)
            {
                targetPage--;
                targetValue -= 1f / (content.childCount - 1);
            }
        }
        // Starts the easing even when the page didn't change.
        needMove = true;
    }
}
