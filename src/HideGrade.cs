/*
 * Deactivates its object once 1.5 seconds have built up in the timer.
 */
using UnityEngine;

public class HideGrade : MonoBehaviour
{
    /// <summary>
    /// The timer is static, so every instance adds to it and resets it. Other code can also restart
    /// the countdown by setting it.
    /// </summary>
    public static float timer;
    void Update()
    {
        if (timer >= 1.5f)
        {
            timer = 0;
            gameObject.SetActive(false);
        }
        timer += Time.deltaTime;
    }
}
