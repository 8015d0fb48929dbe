/*
 * Pairs a cached ad with its Time.time at creation; isOverTime reports expiry for a null ad or
 * after 59*60 = 3540 seconds.
 */
using UnityEngine;

public class WKAdObj
{
    public object ad;
    public float time;

    public WKAdObj()
    {
    }

    public WKAdObj(object ad)
    {
        this.ad = ad;
        this.time = Time.time;
    }

    public bool isOverTime()
    {
        if (this.ad == null || (Time.time - time) > 59 * 60)
        {
            return true;
        }
        return false;
    }
}
