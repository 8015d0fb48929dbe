/*
 * Holds a reward type and amount, set directly or copied from a Google Mobile Ads Reward.
 */
using GoogleMobileAds.Api;
using System;

public class WKReward {

    public WKReward() { }
    public WKReward(string type, double amount) {
        Type = type;
        Amount = amount;
    }
    public WKReward(Reward reward) {
        Type = reward.Type;
        Amount = reward.Amount;
    }
    public string Type { get; set; }
    public double Amount { get; set; }
}
