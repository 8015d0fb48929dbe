/*
 * currentIndex is never assigned, so it stays 0, and each enable sets the main panel's visit
 * action to do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareButtonController_G : MonoBehaviour
{
	private int currentIndex;

	private void OnEnable ()
	{
		switch (currentIndex)
		{
			case 0:
				MainPanelButtonsEventController_G.visitBtnClick = () => { };
				break;
			case 1:
				break;
			case 2:
				break;
			default:
				break;
		}
	}

}
