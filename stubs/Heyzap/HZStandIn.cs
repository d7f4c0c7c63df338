// Stand-in for the Heyzap ads SDK: the shared machinery. Reports are queued and delivered from
// the Update of a small MonoBehaviour (on a GameObject named "HeyzapStandIn", made when first
// needed and remade if it was destroyed), so a listener always hears about a fetch or a show on a
// later frame than the call (one or two frames later), as from a real ad network.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class HZStandIn
{
    internal static readonly HZStandInFormat Interstitial = new HZStandInFormat("interstitial", false);
    internal static readonly HZStandInFormat Incentivized = new HZStandInFormat("incentivized", true);
    internal static readonly HZStandInFormat Video = new HZStandInFormat("video", false);
    internal static readonly HZStandInFormat Banner = new HZStandInFormat("banner", false);

    // Reports queued this frame wait in s_waiting; each pump Update first delivers s_ready, then
    // moves s_waiting to s_ready. Whatever the order of Updates within a frame, a report is never
    // delivered in the frame it was queued.
    private static List<Action> s_waiting = new List<Action>();
    private static List<Action> s_ready = new List<Action>();
    private static HZStandInPump s_pump = null;

    internal static void Print(string line)
    {
        EngineHost.Output.WriteLine("[Heyzap] " + line);
    }

    /// <summary>Runs the action on a later frame.</summary>
    internal static void Later(Action action)
    {
        s_waiting.Add(action);

        if (s_pump == null)
        {
            GameObject pumpObj = new GameObject("HeyzapStandIn");
            s_pump = pumpObj.AddComponent<HZStandInPump>();
        }
    }

    /// <summary>Called once a frame by the pump.</summary>
    internal static void Deliver()
    {
        List<Action> due = s_ready;
        s_ready = s_waiting;
        s_waiting = new List<Action>();

        for (int i = 0; i < due.Count; i++)
            due[i]();
    }

    internal static void Reset()
    {
        s_waiting.Clear();
        s_ready.Clear();
        Interstitial.Clear();
        Incentivized.Clear();
        Video.Clear();
        Banner.Clear();
    }
}

internal class HZStandInFormat
{
    private readonly string m_name;
    private readonly bool m_incentivized;
    private readonly HashSet<string> m_available = new HashSet<string>();

    internal HZDisplayListener Listener;

    internal HZStandInFormat(string name, bool incentivized)
    {
        m_name = name;
        m_incentivized = incentivized;
    }

    internal void Clear()
    {
        m_available.Clear();
    }

    internal bool IsAvailable(string tag)
    {
        return m_available.Contains(tag ?? "default");
    }

    internal void Fetch(string tag)
    {
        tag = tag ?? "default";
        HZStandIn.Later(() =>
        {
            m_available.Add(tag);
            _Report("available", tag);
        });
    }

    /// <summary>Showing uses up the fetched ad; the next show needs another fetch.</summary>
    internal void Show(string tag)
    {
        tag = tag ?? "default";
        HZStandInResult result = HeyzapAds.StandInShowResult;

        if (!m_available.Remove(tag) || result == HZStandInResult.Fail)
        {
            HZStandIn.Print("show " + m_name + " ad '" + tag + "': failed");
            HZStandIn.Later(() => _Report("failed", tag));
            return;
        }

        HZStandIn.Print("show " + m_name + " ad '" + tag + "': " + (result == HZStandInResult.Complete ? "watched to the end" : "skipped"));
        HZStandIn.Later(() =>
        {
            _Report("show", tag);
            HZStandIn.Later(() =>
            {
                if (m_incentivized)
                    _Report(result == HZStandInResult.Complete ? "incentivized_result_complete" : "incentivized_result_incomplete", tag);
                _Report("hide", tag);
            });
        });
    }

    internal void ShowBanner(string position)
    {
        HZStandIn.Print("show banner at " + position);
        HZStandIn.Later(() => _Report("loaded", "default"));
    }

    private void _Report(string state, string tag)
    {
        if (Listener != null)
            Listener(state, tag);
    }
}

/// <summary>Hidden helper object: each frame delivers the stand-in's queued reports.</summary>
public class HZStandInPump : MonoBehaviour
{
    void Update()
    {
        HZStandIn.Deliver();
    }
}
