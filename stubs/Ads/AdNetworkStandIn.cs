// Stand-in for the ad networks' side of the ad SDKs (AdMob, Audience Network, Unity Ads): a plain ad
// network on this machine that the GoogleMobileAds.Api, AudienceNetwork and UnityEngine.Advertisements
// stand-ins share. As the SDKs post their answers back to the main thread, every answer comes on the
// engine's next frame. Tests and the host steer it: SetFill / NoFillUnits decide whether a request
// fills; Record lists what the player was shown, and each entry also goes to standard error as "[ads] entry".
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdNetworkStandIn
{
    public enum Network { Admob, AudienceNetwork, UnityAds }

    private static readonly Dictionary<Network, bool> fills = new Dictionary<Network, bool>();

    /// <summary>Ad unit / placement ids that never fill, whatever their network's switch says.</summary>
    public static readonly HashSet<string> NoFillUnits = new HashSet<string>();

    /// <summary>
    /// What reached the screen, one entry each, "network format action id": "admob banner load|show|hide|destroy ID",
    /// "admob interstitial show ID", "admob video show ID", "fb interstitial show ID", "fb video show ID",
    /// "unityads video show ID".
    /// </summary>
    public static readonly List<string> Record = new List<string>();

    private static readonly List<Action> pending = new List<Action>();
    private static Pump pump;

    /// <summary>Every network fills until a test or the host says otherwise.</summary>
    public static void SetFill(Network network, bool fill)
    {
        fills[network] = fill;
    }

    public static bool FillsFor(Network network)
    {
        bool fill;
        return !fills.TryGetValue(network, out fill) || fill;
    }

    public static bool FillsFor(Network network, string unitId)
    {
        return FillsFor(network) && !NoFillUnits.Contains(unitId);
    }

    /// <summary>All networks fill again; records and unanswered requests are dropped.</summary>
    public static void Reset()
    {
        fills.Clear();
        NoFillUnits.Clear();
        Record.Clear();
        pending.Clear();
    }

    public static int PendingCount
    {
        get { return pending.Count; }
    }

    /// <summary>
    /// Gives the answers posted before this call, oldest first; answers posted meanwhile wait for the
    /// next call, and so do the rest when a game callback throws. The engine's frames call it; a test
    /// without frames may call it itself.
    /// </summary>
    public static void RunPending()
    {
        for (int due = pending.Count; due > 0 && pending.Count > 0; --due)
        {
            Action action = pending[0];
            pending.RemoveAt(0);
            action();
        }
    }

    internal static void Later(Action action)
    {
        if (pump == null)
        {
            pump = new GameObject("AdNetworkStandIn").AddComponent<Pump>();
        }
        pending.Add(action);
    }

    /// <summary>The network decides on the request; the answer comes next frame.</summary>
    internal static void Load(Network network, string unitId, Action loaded, Action<string> failed)
    {
        bool fill = FillsFor(network, unitId);
        Later(() =>
        {
            if (fill)
            {
                loaded();
            }
            else
            {
                failed("No fill");
            }
        });
    }

    internal static void Note(string entry)
    {
        Record.Add(entry);
        Console.Error.WriteLine("[ads] " + entry);
    }

    private class Pump : MonoBehaviour
    {
        private void Update()
        {
            RunPending();
        }
    }
}
