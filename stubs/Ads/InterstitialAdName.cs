// Not outside code: a bridge for one name. WKInterstitialAdCreator imports both GoogleMobileAds.Api and
// AudienceNetwork, which each hold an InterstitialAd, and names the Google one plainly, which C# rejects
// as ambiguous. A type of the global namespace is found before imported ones, so there (and in
// WKInterstitialAdRequester) the plain name is this Google interstitial.
public class InterstitialAd : GoogleMobileAds.Api.InterstitialAd
{
    public InterstitialAd(string adUnitId) : base(adUnitId)
    {
    }
}
