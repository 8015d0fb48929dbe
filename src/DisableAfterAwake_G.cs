using UnityEngine;

/// <summary>
/// 作用是在awake之后关闭这个组件
/// </summary>
public class DisableAfterAwake_G : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        gameObject.SetActive(false);
    }

}
