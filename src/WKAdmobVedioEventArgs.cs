/*
 * Event data pairing an Admob ad unit id with a reward video listener.
 */
using System;
using GoogleMobileAds.Api;

public class WKAdmobVedioEventArgs : EventArgs
{
    public string adUnitId;
    public WKRewardVedioAdListener adListener;
}
