/*
 * Swaps a toggle between two backgrounds. Child 0 is shown when the toggle is on and child 1 when
 * it is off. The state is synced once in Start and then on every value change. The component
 * expects a Toggle on the same object and at least two children.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleScript : MonoBehaviour
{
    private Toggle m_toggle;
    private Transform OnBg;
    private Transform OffBG;

    private void Awake()
    {
        m_toggle = transform.GetComponent<Toggle>();
        OnBg = transform.GetChild(0);
        OffBG = transform.GetChild(1);
        m_toggle.onValueChanged.AddListener(OnToggleChanged);
    }

    private void Start()
    {
        Initialize();
    }

    /// <summary>
    /// Start runs after every Awake, so a value another script sets in Awake is already reflected
    /// here.
    /// </summary>
    private void Initialize()
    {
        if (m_toggle.isOn)
        {
            OnBg.gameObject.SetActive(true);
            OffBG.gameObject.SetActive(false);
        }
        else
        {
            OnBg.gameObject.SetActive(false);
            OffBG.gameObject.SetActive(true);
        }
    }

    private void OnToggleChanged(bool isOn)
    {
        if (isOn)
        {
            OnBg.gameObject.SetActive(true);
            OffBG.gameObject.SetActive(false);
        }
        else
        {
            OnBg.gameObject.SetActive(false);
            OffBG.gameObject.SetActive(true);
        }
    }

}
