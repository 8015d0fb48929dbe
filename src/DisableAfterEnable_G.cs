/*
 * Each time the object is enabled, a coroutine waits 0.05 seconds and then deactivates it, so it
 * shows only briefly.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 用于时间显示后隐藏
/// </summary>
public class DisableAfterEnable_G : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(Flicker());
    }

    IEnumerator Flicker()
    {
        yield return new WaitForSeconds(0.05f);
        this.gameObject.SetActive(false);
    }
}
