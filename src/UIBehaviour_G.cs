/*
 * Registers a widget with its nearest sub-manager, or else under the screen root's entry in the UI
 * manager, then gives it an event controller; a UIBase_G ancestor is required when there is no
 * sub-manager.
 */
using UnityEngine;

public class UIBehaviour_G : MonoBehaviour {
    private void Awake() {
        UISubManager_G sub = transform.GetComponentInParent<UISubManager_G>();
        if (sub != null)
        {
            sub.RegistWidget(transform.name, gameObject);
        }
        else {
            UIBase_G uiBase = transform.GetComponentInParent<UIBase_G>();
            UIManager_G.instance.RegistWidget(uiBase.transform.name, transform.name, gameObject);
        }
        gameObject.AddComponent<UIEventController_G>();
    }
}
