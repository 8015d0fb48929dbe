// Stand-in for the Google Mobile Ads plugin (namespace GoogleMobileAds.Api): banner, interstitial and
// reward-based video served by AdNetworkStandIn (network Admob). Only what the game calls.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class AdSize
    {
        /// <summary>320x50.</summary>
        public static readonly AdSize Banner = new AdSize();

        private AdSize()
        {
        }
    }

    public enum AdPosition
    {
        Bottom
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        /// <summary>
        /// This event is never raised in this stub, whereas the plugin raises it when a click takes
        /// the player out of the app.
        /// </summary>
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        private readonly string adUnitId;
        private bool destroyed;

        /// <summary>
        /// Size and position are ignored here, whereas the plugin lays the banner out by them.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>A filled banner shows at once at its position.</summary>
        public void LoadAd(AdRequest request)
        {
            AdNetworkStandIn.Note("admob banner load " + adUnitId);
            // The request is ignored, so fill depends only on AdNetworkStandIn's switches, not on
            // any targeting the plugin's request would carry.
            AdNetworkStandIn.Load(AdNetworkStandIn.Network.Admob, adUnitId, () =>
            {
                if (destroyed)
                {
                    return;
                }
                AdNetworkStandIn.Note("admob banner show " + adUnitId);
                if (OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            }, error =>
            {
                if (!destroyed && OnAdFailedToLoad != null)
                {
                    OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = error });
                }
            });
        }

        public void Hide()
        {
            // Hide only adds a record here, whereas the plugin takes the banner off the screen.
            AdNetworkStandIn.Note("admob banner hide " + adUnitId);
        }

        public void Destroy()
        {
            destroyed = true;
            AdNetworkStandIn.Note("admob banner destroy " + adUnitId);
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        private readonly string adUnitId;
        private bool loaded;
        private bool destroyed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            AdNetworkStandIn.Load(AdNetworkStandIn.Network.Admob, adUnitId, () =>
            {
                if (destroyed)
                {
                    return;
                }
                loaded = true;
                if (OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            }, error =>
            {
                if (!destroyed && OnAdFailedToLoad != null)
                {
                    OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = error });
                }
            });
        }

        public bool IsLoaded()
        {
            return loaded && !destroyed;
        }

        /// <summary>An ad shows once; the player closes it on the next frame.</summary>
        public void Show()
        {
            if (!IsLoaded())
            {
                return;
            }
            loaded = false;
            AdNetworkStandIn.Note("admob interstitial show " + adUnitId);
            AdNetworkStandIn.Later(() =>
            {
                if (destroyed)
                {
                    return;
                }
                if (OnAdOpening != null)
                {
                    OnAdOpening(this, EventArgs.Empty);
                }
                if (OnAdClosed != null)
                {
                    OnAdClosed(this, EventArgs.Empty);
                }
            });
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }

    /// <summary>One video player for the app, as the SDK has; it holds at most one loaded video.</summary>
    public class RewardBasedVideoAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        private static RewardBasedVideoAd instance;
        private string adUnitId;
        private bool loaded;

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RewardBasedVideoAd();
                }
                return instance;
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdNetworkStandIn.Load(AdNetworkStandIn.Network.Admob, adUnitId, () =>
            {
                this.adUnitId = adUnitId;
                loaded = true;
                if (OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            }, error =>
            {
                if (OnAdFailedToLoad != null)
                {
                    OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = error });
                }
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>The player watches the video to its end on the next frame: opened, rewarded, closed.</summary>
        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            AdNetworkStandIn.Note("admob video show " + adUnitId);
            AdNetworkStandIn.Later(() =>
            {
                if (OnAdOpening != null)
                {
                    OnAdOpening(this, EventArgs.Empty);
                }
                if (OnAdRewarded != null)
                {
                    // The reward is fixed at type "reward" and amount 1, whereas the plugin passes
                    // the reward set up for the ad unit.
                    OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
                }
                if (OnAdClosed != null)
                {
                    OnAdClosed(this, EventArgs.Empty);
                }
            });
        }
    }
}
