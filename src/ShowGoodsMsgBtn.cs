/*
 * Makes the attached Button start the store connection when MyIAPManager is not yet initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowGoodsMsgBtn : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		transform.GetComponent<Button> ().onClick.AddListener(OnButtonClick);
	}
    void OnButtonClick() {
        if (!MyIAPManager.Instance.IsInitialized()) {
            MyIAPManager.Instance.ConnectIAP();
        }
    }
}
