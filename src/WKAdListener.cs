/*
 * Relays ad lifecycle notifications to subscribers. Each virtual On method raises its matching
 * event only when there are handlers, so calling it with no subscribers does nothing. Subclasses
 * can override these methods to react directly, and WKAdContainer calls OnAdOpening on a passed
 * listener after a U3D interstitial show succeeds.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class WKAdListener
{
    public event WKAdLoadedEventHandler AdLoadedEvent;
    public event WKAdFailedEventHandler AdFailedToLoadEvent;
    public event WKEventHandler AdOpeningEvent;
    public event WKEventHandler AdClosedEvent;

    public virtual void OnAdLoaded(object sender, string adId)
    {
        if (AdLoadedEvent != null)
        {
            AdLoadedEvent(sender, adId);
        }
    }
    public virtual void OnAdFailedToLoad(object sender, string adId, string errorCode)
    {
        if (AdFailedToLoadEvent != null)
        {
            AdFailedToLoadEvent(sender, adId, errorCode);
        }
    }

    public virtual void OnAdOpening(object sender, EventArgs e)
    {
        if (AdOpeningEvent != null)
        {
            AdOpeningEvent(sender, e);
        }
    }

  public virtual void OnAdClosed(object sender, EventArgs e)
  {
      if (AdClosedEvent != null)
      {
          AdClosedEvent(sender, e);
      }
  }
}
