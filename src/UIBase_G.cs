/*
 * Registers a screen root with the UI manager under its own name. For an instantiated copy, it
 * first strips the clone suffix and tags descendants by name suffix.
 */
using UnityEngine;

public class UIBase_G : MonoBehaviour {
    private void Awake() {
        if(transform.name.EndsWith("(Clone)")) {
            transform.name = transform.name.Replace("(Clone)", string.Empty);
            // Parents come before children in this array, and AddComponent wakes active objects at
            // once, so a _SW parent has its sub-manager before its _FW children look for it.
            Transform[] trans = transform.GetComponentsInChildren<Transform>(true);
            for(int i = 0;i < trans.Length;i ++) {
                if(trans[i].name.EndsWith("_FW")) {
                    trans[i].gameObject.AddComponent<UIBehaviour_G>();
                }
                else if(trans[i].name.EndsWith("_SW")) {
                    trans[i].gameObject.AddComponent<UISubManager_G>();
                }
            }  
        }
        UIManager_G.instance.RegistWidget(transform.name, transform.name, gameObject);
    }
}
