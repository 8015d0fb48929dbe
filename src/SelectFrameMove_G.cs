/*
 * Moves a selection frame between knife images by reparenting itself. It records the framed knife
 * (currentKnifeTra) and the last unlocked one (lastUnLockKnifeTra); both start as its original
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectFrameMove_G : MonoBehaviour
{
	public static SelectFrameMove_G Instance;
	public Transform lastUnLockKnifeTra{ get; set; }
	public static Transform currentKnifeTra { get; private set; }

	public static Image image;

	private void Awake ()
	{
		KnifeImageClickEvent_G.click += MoveToTarget;

		image = transform.GetComponent<Image> ();

		Instance = this;
		lastUnLockKnifeTra = transform.parent;
		currentKnifeTra = transform.parent;
	}

	/// <summary>
	/// Clicking a locked knife only frames it, while clicking an unlocked one also records it as
	/// last unlocked. Clicking the already-framed unlocked knife again closes the shop and returns
	/// to lastPanel.
	/// </summary>
	public void MoveToTarget (Transform target)
	{
		if (target.GetComponent<KnifeImageClickEvent_G> ().currentKnife.UnLock)
		{
			currentKnifeTra = target;
			lastUnLockKnifeTra = target;
			if (transform.parent == target)
			{
				KnifeShopButtonsEventController_G.lastPanel.SetActive (true);
				UIManager_G.instance.GetWidget ("KnifeShopPanel_P", "KnifeShopPanel_P").SetActive (false);
			}
			else
			{
				transform.SetParent (target, false);
			}
		}
		else
		{
			transform.SetParent (target, false);
			currentKnifeTra = target;
		}
	}

	public void MoveToUnLockTar (Transform target)
	{
		transform.SetParent (target, false);
		currentKnifeTra = target;
		lastUnLockKnifeTra = target;
	}
}
