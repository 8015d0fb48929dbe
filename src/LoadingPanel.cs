/*
 * Shared loading overlay: Awake stores its own object in a static field and hides it. While the
 * state is Ad, each frame invokes onAdLoadingEvent and hides the panel once timer reaches 5
 * seconds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LoadingPanel : UIhandler {

	public static GameObject m_LoadingPanel;

	public static float timer = 0;

	public static OnLoadingState onLoadingState;

	public static UnityAction onAdLoadingEvent; 

	void Awake() {
		m_LoadingPanel = this.gameObject;
		m_LoadingPanel.SetActive (false);	
	}
	void Update() {
		switch (onLoadingState) {
		case OnLoadingState.Default:
			break;
		case OnLoadingState.Ad:
			if (onAdLoadingEvent != null) {
				onAdLoadingEvent ();
			}

			timer += Time.deltaTime;
			if (timer >= 5) {
				this.gameObject.SetActive (false);
			}
			break;
		default:
			break;
		}

	}
	/// <summary>
	/// Hiding the panel from any caller resets the timer and state, so the next show starts fresh.
	/// </summary>
	void OnDisable() {
		timer = 0;
		onLoadingState = OnLoadingState.Default;
		ContinuePanelButtonEventController_G.isLoading = false;
	}
}
