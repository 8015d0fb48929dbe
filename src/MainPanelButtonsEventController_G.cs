/*
 * Runs the main menu panel. It looks up and wires its buttons, shows the best score and stage on
 * each enable, and opens the stage, settings or knife shop panel while hiding itself. It also owns
 * the static ad listeners that other panels pass to WKAdPlacement: Start builds them, and their
 * rewarded handler routes a finished reward video by WKAdMode.rewardVedioShowType. The visit
 * button runs whichever action SetVisitBtn last stored for the current visitState.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MainPanelButtonsEventController_G : MonoBehaviour
{
	public enum VisitWebpageState
	{
		FaceBook,
		GooglePlay,
	}
	/// <summary>
	/// Chooses both the visit button's icon and what the button opens; SetVisitBtn reads it on
	/// every enable.
	/// </summary>
	public static VisitWebpageState visitState = VisitWebpageState.GooglePlay;
	//protected buttons
	private Button settingBtn;
	private Text bestStage;
	private Text bestScore;
	//play buttons
	private Button playClassicModeBtn;
	private Button playSlideModeBtn;
	private Button gameRankBtn;
	private Button knifeShopBtn;
	private static Button visitBtn;

	/// <summary>
	/// Invoked by VisitBtnClick. SetVisitBtn assigns it in OnEnable, and ShareButtonController_G
	/// can replace it with an empty action.
	/// </summary>
	public static UnityAction visitBtnClick;



	#region AD
	//receive listener
	public static WKRewardVedioAdListener rewardListener;
	public static WKAdListener interstitialListener;
	/// <summary>
	/// Load failure and load success both call ChangeAllPumButtonState, as does the closed handler
	/// added in Start.
	/// </summary>
	private static WKAdFailedEventHandler adFailed = delegate ( object sender, string adId, string error )
	{
		PumButtonController_G.ChangeAllPumButtonState ();
	};
	private static WKAdLoadedEventHandler adLoaded = delegate ( object sender, string adId )
	{
		PumButtonController_G.ChangeAllPumButtonState ();
	};
	/// <summary>
	/// Grants the reward after a video completes, chosen by WKAdMode.rewardVedioShowType; None and
	/// any unlisted value grant nothing. The shop cases rely on
	/// KnifeShopButtonsEventController_G.instance having been set by its Awake.
	/// </summary>
	private static WKAdRewardEventHandler rewarded = delegate ( object sender, WKReward reward )
	 {
		switch(WKAdMode.rewardVedioShowType) {
			case WKAdMode.RewardVedioShowType.None:
			 break;
			case WKAdMode.RewardVedioShowType.Continue:
			 	ContinuePanelButtonEventController_G.instance.ContinueBtnPresent();
			 break;
			case WKAdMode.RewardVedioShowType.GetCoin:
				KnifeShopButtonsEventController_G.instance.MovieForAppleBtnPresent();
			 break;
			case WKAdMode.RewardVedioShowType.UnlockKnife:
				KnifeShopButtonsEventController_G.instance.MovieUnLockBtnPresent();
			 break;
			default:
			break;
		}
	 };

	/// <summary>
	/// Hides the loading panel once the reward video starts opening.
	/// </summary>
	private static WKEventHandler rewardOpen = delegate
	 {
		LoadingPanel.m_LoadingPanel.SetActive(false);
	 };

	/// <summary>
	/// Attached only to the interstitial listener, so opening a home-page ad resets
	/// ADController_G's deathIndex to 0.
	/// </summary>
	private static WKEventHandler adOpening = delegate ( System.Object sender, System.EventArgs e )
	{
		ADController_G.instance.deathIndex = 0;
	};
	#endregion

	private void Awake ()
	{
		// Ad configuration is fetched as a coroutine on this object, so it runs alongside the
		// widget setup below rather than before it.
		StartCoroutine (WKAdConfigManager.getAdConfigData());

		settingBtn = UIManager_G.instance.GetWidget ("MainPanel_P", "SettingButton_FW").GetComponent<Button> ();
		bestStage = UIManager_G.instance.GetWidget ("MainPanel_P", "Stage_FW").GetComponent<Text> ();
		bestScore = UIManager_G.instance.GetWidget ("MainPanel_P", "Score_FW").GetComponent<Text> ();
		playClassicModeBtn = UIManager_G.instance.GetWidget ("MainPanel_P", "ClassicModeButton_FW").GetComponent<Button> ();
		playSlideModeBtn = UIManager_G.instance.GetWidget ("MainPanel_P", "PlayStart_FW").GetComponent<Button> ();
		knifeShopBtn = UIManager_G.instance.GetWidget ("MainPanel_P", "KnifeShop_FW").GetComponent<Button> ();
		visitBtn = UIManager_G.instance.GetWidget ("MainPanel_P", "ShareButton_FW").GetComponent<Button> ();

		settingBtn.onClick.AddListener (SettingButtonClick);
		playClassicModeBtn.onClick.AddListener (PlayClassicButtonClick);
		playSlideModeBtn.onClick.AddListener (PlaySlideButtonClick);
		knifeShopBtn.onClick.AddListener (KnifeShopButtonClick);
		visitBtn.onClick.AddListener (VisitBtnClick);
	}

	private void Start ()
	{
		UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "CurrentKnife_FW").GetComponent<Image> ().sprite = GameObjectResourcesConst_G.allKnifeImage_fight.ContainsKey (GameManager.player.LastKnifeName) ? GameObjectResourcesConst_G.allKnifeImage_fight[GameManager.player.LastKnifeName] : GameObjectResourcesConst_G.allKnifeImage_fight["knife_0_1"];

		#region AD
		// The listeners are built in Start, so rewardListener is null until this runs. The knife
		// shop's movie buttons and the requests below all pass this same instance.
		rewardListener = new WKRewardVedioAdListener ();
		rewardListener.AdFailedToLoadEvent += adFailed;
		rewardListener.AdLoadedEvent += adLoaded;
		rewardListener.AdRewardedEvent += rewarded;
		// After each video closes, the next one is requested at once, so a reward video is already
		// loading for the next click.
		rewardListener.AdClosedEvent += delegate
		{
			//加载下一个广告
			WKAdPlacement.getRewardVedioAd(gameObject, WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob, rewardListener);
			PumButtonController_G.ChangeAllPumButtonState ();
		};
		rewardListener.AdOpeningEvent += rewardOpen;

		interstitialListener = new WKAdListener ();
		interstitialListener.AdOpeningEvent += adOpening;
		#endregion

		//AD
		if (GameManager.player.m_AdType < AdType.SDK_ADMOB)
		{
			// The banner is requested only when m_AdType orders before SDK_ADMOB in the AdType
			// enum.
			WKBannerAdRequester.getBanner_Admob_Admob ();
		}
		//加载奖励视频
		WKAdPlacement.getRewardVedioAd(this.gameObject, WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob, MainPanelButtonsEventController_G.rewardListener);
	}

	private void OnEnable ()
	{
		//显示最好成绩

		int textLength = bestScore.text.Length;
		// Text length is compared before and after the update, and the size adaption runs only
		// when the character count changes, e.g. a best score going from 99 to 100 (2 to 3
		// characters).
		bestScore.text = GameManager.player.MaxScore.ToString ();
		if (textLength != bestScore.text.Length)
		{
			bestScore.transform.GetComponent<TextLengthSelfAdaption_G> ().AdaptionTextLength ();
		}

		textLength = bestStage.text.Length;
		bestStage.text = GameManager.player.MaxStage.ToString ();
		if (textLength != bestStage.text.Length)
		{
			bestStage.transform.GetComponent<TextLengthSelfAdaption_G> ().AdaptionTextLength ();
		}

        // Rebinds visitBtnClick and the icon on every enable, replacing any action stored before.
        SetVisitBtn (ref visitBtnClick, visitBtn);
	}

	//设置开始版面
	public void SettingButtonClick ()
	{
		UIManager_G.instance.GetWidget ("SettingPanel_P", "SettingPanel_P").SetActive (true);
	}

	//点击额开始类型按钮切换选择游戏模式
	public void PlayClassicButtonClick ()
	{
		// Both play buttons follow the same order: log, request a home-page interstitial, set the
		// game mode, then show the stage panel and hide this one.
		FireBaseCore.logEvent (FireBaseEvents.Play_Classic);
		WKAdPlacement.getHomePageAd(WKAdMode.Seq_Admob_FB_Admob_FB_Admob_FB, gameObject, interstitialListener);

		KnifeHitControl_G.Instance.gameMode = GameMode.ClassicMode;
		UIManager_G.instance.GetWidget ("StagePanel_P", "StagePanel_P").SetActive (true);
		//hide current panel
		gameObject.SetActive (false);
	}

	public void PlaySlideButtonClick ()
	{
		FireBaseCore.logEvent (FireBaseEvents.Play_Start);
		WKAdPlacement.getHomePageAd(WKAdMode.Seq_Admob_FB_Admob_FB_Admob_FB, gameObject, interstitialListener);

		KnifeHitControl_G.Instance.gameMode = GameMode.SlideKnifeMode;
		UIManager_G.instance.GetWidget ("StagePanel_P", "StagePanel_P").SetActive (true);
		//hide current panel
		gameObject.SetActive (false);
	}

	public void PlayerSkillButtonClick ()
	{

	}

	//进入商店面板
	public void KnifeShopButtonClick ()
	{
		FireBaseCore.logEvent(FireBaseEvents.Play_KnifeShopButtonClick);

		UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "KnifeShopPanel_P").SetActive (true);
		// Registers this panel as the shop's return target. Shop Back, and clicking the
		// already-framed unlocked knife again, both reactivate it.
		KnifeShopButtonsEventController_G.lastPanel = gameObject;
		gameObject.SetActive (false);

	}

	//进入其他地方
	public void VisitBtnClick ()
	{
		visitBtnClick ();

		FireBaseCore.logEvent(FireBaseEvents.Play_VisitBtnClick);

	}

	/// <summary>
	/// Takes the action by ref so it can overwrite the static visitBtnClick. The icon changed is
	/// the Image on the button's first child; FaceBook binds openTheApp and GooglePlay binds
	/// OpenAppStore.
	/// </summary>
	public static void SetVisitBtn (ref UnityAction action, Button btn)
	{
		switch (visitState)
		{
			case VisitWebpageState.FaceBook:
				btn.transform.GetChild (0).GetComponent<Image> ().sprite = GameObjectResourcesConst_G._MAINPANEL_VISITFACEBOOK_sprite;
				action = () => openTheApp ("com.facebook.katana", "https://www.facebook.com/pg/examplestudio/?ref=and");
				break;

			case VisitWebpageState.GooglePlay:
				btn.transform.GetChild (0).GetComponent<Image> ().sprite = GameObjectResourcesConst_G._MAINPANEL_VISITFACEGOOGLEPLAY_sprite;
				action = () => OpenAppStore ("YOUR_APP_PACKAGE_ID");
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Tries the market: scheme first. If OpenURL throws, it opens the web store page for the same
	/// id instead.
	/// </summary>
	public static void OpenAppStore ( string appID )
	{
		try
		{
			Application.OpenURL ("market://details?id=" + appID);
		}
		catch (System.Exception)
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + appID);
		}
	}

	//打开分享界面
	public static void openTheApp ( string appPackageName, string url )
	{
		// Uses Android's PackageManager through Unity's Java bridge. If the package has a launch
		// intent, the URL is set as the intent's data and that app is started; with no such app,
		// or on any exception along the way, the URL is opened with OpenURL instead.
		try
		{
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
				{
					using (AndroidJavaObject packageManager = jo.Call<AndroidJavaObject> ("getPackageManager"))
					{
						using (AndroidJavaObject lauchIntent = packageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage", appPackageName))
						{
							if (lauchIntent != null)
							{
								using (AndroidJavaClass uri = new AndroidJavaClass ("android.net.Uri"))
								{
									AndroidJavaObject uriObj = uri.Call<AndroidJavaObject> ("parse", url);
									lauchIntent.Call ("setData", uriObj);
									jo.Call ("startActivity", lauchIntent);
								}
							}
							else
							{
								Application.OpenURL (url);
							}
						}
					}
				}
			}
		}
		catch (System.Exception)
		{
			Application.OpenURL (url);
		}
	}
}
