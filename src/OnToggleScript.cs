/*
 * Finds the child toggle named "OnToggle" and attaches a handler that does nothing with the new
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnToggleScript : UIhandler
{
    private Toggle OnToggle;

    private void Awake()
    {
        OnToggle = this.GetByComponentName<Toggle>("OnToggle");
        OnToggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    private void OnToggleValueChanged(bool isOn)
    {

    }
}
