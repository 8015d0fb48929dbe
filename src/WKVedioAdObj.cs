/*
 * Wraps any platform's ad object in WKAdObj, adding nothing further.
 */
using UnityEngine.Advertisements;

/// <summary>
/// 对广告平台的广告进行封装
/// </summary>
public class WKVedioAdObj : WKAdObj
{
	public WKVedioAdObj (object ad) : base (ad)
	{
	}
}
