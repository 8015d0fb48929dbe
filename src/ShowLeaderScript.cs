/*
 * Makes the attached Button run LeaderBoard's sign-in-or-report flow on each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowLeaderScript : MonoBehaviour {

	void Awake () {
		transform.GetComponent<Button> ().onClick.AddListener(OnButtonClick);	
	}
	private void OnButtonClick() {		
		LeaderBoard.Instance.ReportScore ();
	}
}
