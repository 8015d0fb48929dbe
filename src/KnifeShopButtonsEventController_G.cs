/*
 * Drives the knife shop panel. Awake looks up its buttons and current-knife image through
 * UIManager_G, Start wires their click handlers, and OnEnable returns the selection frame and the
 * page to the last unlocked knife. Pumpkin purchases (GloadCount) either unlock the framed knife
 * at its own price, or pay a per-page price to unlock a random locked apple knife on the current
 * page after a timed frame animation. The rewarded-video buttons only request an ad;
 * MainPanelButtonsEventController_G's reward handler later calls the Present methods through the
 * static instance. Each unlock passes through SynchronizeKnifeShopCurrentKnifeImage, which keeps
 * the shown sprite, lastUnLockKnifeTra and the frame in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KnifeShopButtonsEventController_G : MonoBehaviour
{
	/// <summary>
	/// Set in Awake. The main panel's reward handler reaches MovieForAppleBtnPresent and
	/// MovieUnLockBtnPresent through it, so it must be assigned before a reward arrives.
	/// </summary>
	public static KnifeShopButtonsEventController_G instance;

	//unlock knife
	private Button appleRandomUnLockBtn;
	private Button appleUnLockBtn;
	private Button movieForAppleBtn;
	private Button movieUnLockBtn;
	private Button backButton;

	//flip page button
	private Button flipPageRightBtn;
	private Button flipPageLeftBtn;

	/// <summary>
	/// This is the panel to return to. MainPanelButtonsEventController_G.KnifeShopButtonClick
	/// assigns it, and both BackBtnClick and SelectFrameMove_G.MoveToTarget reactivate it, so it
	/// must be set before either runs.
	/// </summary>
	public static GameObject lastPanel;
	private GameObject knifeImage;
	private void Awake ()
	{
		instance = this;
		appleRandomUnLockBtn = UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "AppleRandomButton_FW").GetComponent<Button> ();
		appleUnLockBtn = UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "AppleUnLockButton_FW").GetComponent<Button> ();
		movieForAppleBtn = UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "MovieAppleButton_FW").GetComponent<Button> ();
		movieUnLockBtn = UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "MovieUnLockButton_FW").GetComponent<Button> ();

		backButton = UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "BackButton_FW").GetComponent<Button> ();

		// The flip buttons live under the Header_SW child, so their lookup path differs from the
		// other widgets.
		flipPageRightBtn = UIManager_G.instance.GetWidget ("KnifeShopPanel_P/Header_SW", "FlipButtonRight_FW").GetComponent<Button> ();
		flipPageLeftBtn = UIManager_G.instance.GetWidget ("KnifeShopPanel_P/Header_SW", "FlipButtonLeft_FW").GetComponent<Button> ();
		knifeImage = UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "CurrentKnife_FW");
	}

	private void Start ()
	{
		appleRandomUnLockBtn.onClick.AddListener (AppleRandomUnLockBtnClick);
		appleUnLockBtn.onClick.AddListener (AppleUnLockBtnClick);
		movieForAppleBtn.onClick.AddListener (MovieForAppleBtnClick);
		movieUnLockBtn.onClick.AddListener (MovieUnLockBtnClick);
		backButton.onClick.AddListener (BackBtnClick);

		// Each flip handler passes a page step: +1 for right and -1 for left.
		flipPageRightBtn.onClick.AddListener (() => KnifePageMoveController_G.Instance.FlipPage (1));
		flipPageLeftBtn.onClick.AddListener (() => KnifePageMoveController_G.Instance.FlipPage (-1));

		// Places the frame on the first child of the background image of the player's last knife.
		// It falls back to "knife_0_1" when LastKnifeName is not a key of allKnifes.
		SelectFrameMove_G.Instance.MoveToTarget (KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageBGbyKnife (GameController_G.Instance.allKnifes.ContainsKey (GameManager.player.LastKnifeName) ? GameController_G.Instance.allKnifes[GameManager.player.LastKnifeName] : GameController_G.Instance.allKnifes["knife_0_1"]).GetChild (0));
	}

	private void OnEnable ()
	{
		// Each time the shop opens, the frame returns to the last unlocked knife, and the pager
		// targets that knife's page, which is read from knifePos.x.
		SelectFrameMove_G.Instance.MoveToUnLockTar (SelectFrameMove_G.Instance.lastUnLockKnifeTra);

		KnifePageMoveController_G.Instance.TargetPage = (int) SelectFrameMove_G.Instance.lastUnLockKnifeTra.GetComponent<KnifeImageClickEvent_G> ().currentKnife.knifePos.x;
		// TargetValue is half the page index. For page 3 it is 3 / 2f = 1.5; the float cast keeps
		// the division from truncating to 1.
		KnifePageMoveController_G.Instance.TargetValue = (float) KnifePageMoveController_G.Instance.TargetPage / 2;
		KnifePageMoveController_G.Instance.NeedMove = true;

		PumButtonController_G.ChangeAllPumButtonState ();
	}

	/// <summary>
	/// Buys a random locked apple knife on the current page. The price comes from
	/// _APPLEKNIFEPAGE_APPLERANDOMBTN_price, indexed by that page.
	/// </summary>
	public void AppleRandomUnLockBtnClick ()
	{
		//if can't buy any knife anymore
		if (GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage].Count == 0)
		{
			// With nothing left to buy on this page, the button is disabled and no pumpkins are
			// charged.
			if (appleRandomUnLockBtn.interactable)
				appleRandomUnLockBtn.interactable = false;
			return;
		}

		FireBaseCore.logEvent (FireBaseEvents.Play_AppleRandomUnLockBtnClick);

		//prevent quick play
		appleRandomUnLockBtn.interactable = false;

		// The button stays disabled until the final unlock coroutine or the not-enough branch
		// re-enables it. The single-knife branch leaves it disabled and grayed.
		if (GameManager.player.GloadCount >= GameSettingConst_G._APPLEKNIFEPAGE_APPLERANDOMBTN_price[KnifePageMoveController_G.Instance.TargetPage])
		{
			//deduct apples
			GameManager.player.GloadCount -= GameSettingConst_G._APPLEKNIFEPAGE_APPLERANDOMBTN_price[KnifePageMoveController_G.Instance.TargetPage];

			FireBaseCoreParameter.LogEvent (FireBaseEvents.PumpkinConsume, ParameterName.pumpkin, GameSettingConst_G._APPLEKNIFEPAGE_APPLERANDOMBTN_price[KnifePageMoveController_G.Instance.TargetPage]);

			//last knife
			if (GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage].Count == 1)
			{
				// With one candidate there is no animation. Index 0 is the only entry, so that
				// knife is unlocked at once.
				KnifeInfo_G knifeInfo = GetValueInDicByIndex<KnifeInfo_G> (GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage], 0);
				KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageByKnife (knifeInfo).GetComponent<KnifeImageClickEvent_G> ().currentKnife.UnLock = true;
				SelectFrameMove_G.Instance.MoveToUnLockTar (KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageByKnife (knifeInfo));
				//current canvas
				SynchronizeKnifeShopCurrentKnifeImage (knifeInfo);

				//image color
				appleRandomUnLockBtn.transform.GetComponent<Image> ().material = PumButtonController_G.grayMaterial;
			}
			else if (GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage].Count > 1)
			{
				// Seven flashes are scheduled 0.3 s apart (0, 0.3 ... 1.8 s), each moving the
				// frame to a random locked knife. These picks may repeat and do not decide which
				// knife is unlocked.
				for (int i = 0; i < 7; i++)
				{
					// Random.Range with int bounds excludes the maximum, so with 4 locked knives
					// rand is 0 to 3.
					int rand = Random.Range (0, GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage].Count);
					StartCoroutine (SelectFrameMoveEnr (i, KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageByKnife (GetValueInDicByIndex<KnifeInfo_G> (GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage], rand)), false));
				}
				// The knife actually unlocked is drawn separately from the flashes. It lands as
				// the eighth step, at 7 × 0.3 = 2.1 s.
				int randU = Random.Range (0, GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage].Count);
				//on the game controller, so hiding the panel (Back) doesn't stop the paid unlock
				GameController_G.Instance.StartCoroutine (SelectFrameMoveEnr (7, KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageByKnife (GetValueInDicByIndex<KnifeInfo_G> (GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage], randU)), true));
			}

			//unlock and movie button false
			KnifeImageClickEvent_G.SetUnLockButton (false, false, false);
		}
		else
		{
			// Not enough pumpkins: only the floating message is shown, and the button is
			// re-enabled for another try.
			NoEnoughApples (appleRandomUnLockBtn.transform.GetComponent<RectTransform> (), "NO ENOUGH PUMPKINS", Color.white, 30);
			//without animation and audio
			appleRandomUnLockBtn.interactable = true;

		}
	}

	/// <summary>
	/// Buys the knife under the selection frame (SelectFrameMove_G.currentKnifeTra) at that knife's
	/// own knifeApplePrice.
	/// </summary>
	public void AppleUnLockBtnClick ()
	{
		FireBaseCore.logEvent (FireBaseEvents.Play_AppleUnLockBtnClick);
		if (GameManager.player.GloadCount >= SelectFrameMove_G.currentKnifeTra.GetComponent<KnifeImageClickEvent_G> ().currentKnife.knifeApplePrice)
		{

			// When only one locked apple knife remains on the page, the random button is grayed
			// before this purchase.
			if (GameController_G.Instance.allLockAppleKnifes[KnifePageMoveController_G.Instance.TargetPage].Count == 1)
			{
				appleRandomUnLockBtn.transform.GetComponent<Image> ().material = PumButtonController_G.grayMaterial;
			}

			GameManager.player.GloadCount -= SelectFrameMove_G.currentKnifeTra.GetComponent<KnifeImageClickEvent_G> ().currentKnife.knifeApplePrice;

			FireBaseCoreParameter.LogEvent (FireBaseEvents.PumpkinConsume,ParameterName.pumpkin,SelectFrameMove_G.currentKnifeTra.GetComponent<KnifeImageClickEvent_G> ().currentKnife.knifeApplePrice);

			
			KnifeInfo_G knifeInfo = SelectFrameMove_G.currentKnifeTra.GetComponent<KnifeImageClickEvent_G> ().currentKnife;
			knifeInfo.UnLock = true;
			// The unlock button is hidden because the selected knife no longer needs buying.
			appleUnLockBtn.gameObject.SetActive (false);
			AudioManager_G.Instace.PlayClip ("unlockknife");
			//current canvas
			SynchronizeKnifeShopCurrentKnifeImage (knifeInfo);
		}
		else
		{
			NoEnoughApples (appleUnLockBtn.transform.GetComponent<RectTransform> (), "NO ENOUGH PUMPKINS", Color.white, 30);
		}
	}

	/// <summary>
	/// Only requests the ad. The 60-pumpkin reward comes later, when the shared rewardListener's
	/// rewarded handler finds WKAdMode.rewardVedioShowType set to GetCoin and calls
	/// MovieForAppleBtnPresent.
	/// </summary>
	public void MovieForAppleBtnClick ()
	{
		FireBaseCore.logEvent(FireBaseEvents.Play_MovieForAppleBtnClick);

		RestartPanelButtonEventController_G.OnLoadingShowAd(WKAdMode.RewardVedioShowType.GetCoin);

		WKAdPlacement.getRewardVedioAd (this.gameObject, WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob, MainPanelButtonsEventController_G.rewardListener);
	}

	/// <summary>
	/// Reward callback for the coin ad. It adds 60 to GloadCount, logs the increase and shows the
	/// present panel with that amount.
	/// </summary>
	public void MovieForAppleBtnPresent ()
	{
		FireBaseCore.logEvent(FireBaseEvents.Ad2Coin);
		GameManager.player.GloadCount += 60;
		FireBaseCoreParameter.LogEvent(FireBaseEvents.PumpkinIncrease, ParameterName.pumpkin, 60);
		UIManager_G.instance.GetWidget ("ShowApplePresentPanel_P", "PresentCount_FW").GetComponent<Text> ().text = 60.ToString ();
		UIManager_G.instance.GetWidget ("ShowApplePresentPanel_P", "ShowApplePresentPanel_P").SetActive (true);
	}

	/// <summary>
	/// Same ad flow as MovieForAppleBtnClick; the rewarded handler routes the UnlockKnife show type
	/// to MovieUnLockBtnPresent.
	/// </summary>
	public void MovieUnLockBtnClick ()
	{
		FireBaseCore.logEvent(FireBaseEvents.Play_MovieUnLockBtnClick);

		RestartPanelButtonEventController_G.OnLoadingShowAd(WKAdMode.RewardVedioShowType.UnlockKnife);

		WKAdPlacement.getRewardVedioAd (this.gameObject, WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob, MainPanelButtonsEventController_G.rewardListener);
	}

	/// <summary>
	/// Each rewarded view spends one unit of the framed knife's KnifeMoviePrice and floats "-1"
	/// over the button.
	/// </summary>
	public void MovieUnLockBtnPresent ()
	{
		FireBaseCore.logEvent(FireBaseEvents.Ad2Knife);
		KnifeInfo_G currentKnife = SelectFrameMove_G.currentKnifeTra.GetComponent<KnifeImageClickEvent_G> ().currentKnife;
		NoEnoughApples (movieUnLockBtn.transform.GetComponent<RectTransform> (), "-1", Color.white, 30);
		// Pre-decrement means only the view that takes the count from 1 to 0 unlocks the knife. A
		// knife priced 3 needs three views, and the third one unlocks it.
		if (--currentKnife.KnifeMoviePrice == 0)
		{
			//unlock
			currentKnife.UnLock = true;
			movieUnLockBtn.gameObject.SetActive (false);
			//new
			SynchronizeKnifeShopCurrentKnifeImage (currentKnife);
			AudioManager_G.Instace.PlayClip ("unlockknife");
		}
	}

	/// <summary>
	/// The shown sprite is reset from lastUnLockKnifeTra rather than the framed knife. Leaving with
	/// a locked knife selected therefore shows the last unlocked one.
	/// </summary>
	public void BackBtnClick ()
	{
		knifeImage.GetComponent<Image> ().sprite = GameObjectResourcesConst_G.allKnifeImage_fight[SelectFrameMove_G.Instance.lastUnLockKnifeTra.GetComponent<KnifeImageClickEvent_G> ().currentKnife.knifeName];

		//show last panel
		lastPanel.SetActive (true);
		//hide current panel
		this.gameObject.SetActive (false);
	}

	//apple animation
	public void NoEnoughApples (RectTransform tra, string content, Color color, int size)
	{
		//create delight effect
		RectTransform rt = ObjectPoolTool_G.Instance.SpawnMoveUpText (content, color, size).GetComponent<RectTransform> ();
		// The text is parented with worldPositionStays false so it is laid out relative to the
		// button. It is anchored at the button's top centre (0.5, 1), with its pivot at its own
		// bottom centre (0.5, 0).
		rt.SetParent (tra, false);
		rt.anchorMin = Vector2.up + Vector2.right / 2;
		rt.anchorMax = Vector2.up + Vector2.right / 2;
		rt.pivot = Vector2.right / 2;

		// The text rises from the anchor by 65% of the button height; a button 100 units tall
		// gives 65.
		rt.GetComponent<TextMoveUpAndDisappear_G> ().SetPos (Vector3.zero, tra.rect.height * 0.65f);
	}

	/// <summary>
	/// Returns the value at a position in the dictionary's enumeration order by stepping an
	/// enumerator. num++ compares before incrementing, so index 0 stops after the first MoveNext.
	/// The three helpers below work the same way for Transform keys and for returning keys.
	/// </summary>
	public static T GetValueInDicByIndex<T> (Dictionary<string, T> dic, int index)
	{
		Dictionary<string, T>.Enumerator enr = dic.GetEnumerator ();
		int num = 0;
		while (enr.MoveNext ())
		{
			if (num++ == index)
			{
				break;
			}
		}
		return enr.Current.Value;
	}
	public static T GetValueInDicByIndex<T> (Dictionary<Transform, T> dic, int index)
	{
		Dictionary<Transform, T>.Enumerator enr = dic.GetEnumerator ();
		int num = 0;
		while (enr.MoveNext ())
		{
			if (num++ == index)
			{
				break;
			}
		}
		return enr.Current.Value;
	}
	public static string GetKeyInDicByIndex<T> (Dictionary<string, T> dic, int index)
	{
		Dictionary<string, T>.Enumerator enr = dic.GetEnumerator ();
		int num = 0;
		while (enr.MoveNext ())
		{
			if (num++ == index)
			{
				break;
			}
		}
		return enr.Current.Key;
	}
	public static Transform GetKeyInDicByIndex<T> (Dictionary<Transform, T> dic, int index)
	{
		Dictionary<Transform, T>.Enumerator enr = dic.GetEnumerator ();
		int num = 0;
		while (enr.MoveNext ())
		{
			if (num++ == index)
			{
				break;
			}
		}
		return enr.Current.Key;
	}

	//synchronize current panel knife image
	public void SynchronizeKnifeShopCurrentKnifeImage (KnifeInfo_G currentKnife)
	{
		// Shows the knife's fight sprite and makes that knife both the last unlocked knife and the
		// frame's parent, so Back and OnEnable return to it.
		knifeImage.GetComponent<Image> ().sprite = GameObjectResourcesConst_G.allKnifeImage_fight[currentKnife.knifeName];
		SelectFrameMove_G.Instance.lastUnLockKnifeTra = KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageByKnife (currentKnife);
		SelectFrameMove_G.Instance.MoveToUnLockTar (KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageByKnife (currentKnife));
	}

	/// <summary>
	/// One scheduled step of the random-unlock animation. It waits 0.3 s times index, then either
	/// only moves the frame with a jump sound or, when unLock is true, unlocks the target and
	/// re-enables the random button.
	/// </summary>
	IEnumerator SelectFrameMoveEnr (int index, Transform target, bool unLock)
	{
		yield return new WaitForSeconds (0.3f * index);
		if (unLock)
		{
			SynchronizeKnifeShopCurrentKnifeImage (target.GetComponent<KnifeImageClickEvent_G> ().currentKnife);
			//unlock tar image
			target.GetComponent<KnifeImageClickEvent_G> ().currentKnife.UnLock = true;
			//current canvas
			SelectFrameMove_G.Instance.MoveToUnLockTar (target);
			AudioManager_G.Instace.PlayClip ("unlockknife");
			//recover appleRandomUnLockBtn
			appleRandomUnLockBtn.interactable = true;
		}
		else
		{
			SelectFrameMove_G.Instance.MoveToTarget (target);
			AudioManager_G.Instace.PlayClip ("jump block");
		}
		IEnumerator ienr = SelectFrameMoveEnr (index, target, unLock);
		StopCoroutine (ienr);
	}
}
