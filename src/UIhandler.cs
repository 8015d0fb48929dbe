/*
 * Base for scripts that look up parts of their own object tree by name. GetByComponentName
 * searches every descendant, active or not, depth first, and returns the first one's T (or null).
 */
using UnityEngine;

public class UIhandler : MonoBehaviour {
    /// <summary>
    /// 按名字找子孙物体上的组件T
    /// </summary>
    public T GetByComponentName<T>(string name) where T : Component {
        Transform target = FindByName(transform, name);
        return target != null ? target.GetComponent<T>() : null;
    }

    private static Transform FindByName(Transform parent, string name) {
        for(int i = 0;i < parent.childCount;i ++) {
            Transform child = parent.GetChild(i);
            if(child.name == name) {
                return child;
            }
            Transform found = FindByName(child, name);
            if(found != null) {
                return found;
            }
        }
        return null;
    }
}
