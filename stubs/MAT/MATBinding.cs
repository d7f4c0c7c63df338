// Stand-in for the MobileAppTracking SDK (namespace MATSDK): MATBinding and the MATDelegate
// component. Nothing is sent anywhere: every call is printed, and measured events and sessions are
// kept in MATBinding.MeasuredEvents / MATBinding.SessionCount for tests to read.
using System.Collections.Generic;
using UnityEngine;

namespace MATSDK
{
    /// <summary>The component the game adds to its "MobileAppTracker" object; it receives nothing here.</summary>
    public class MATDelegate : MonoBehaviour
    {
    }

    public static class MATBinding
    {
        /// <summary>Readable record: the name of every event passed to MeasureEvent, in order.</summary>
        public static readonly List<string> MeasuredEvents = new List<string>();

        /// <summary>How many times MeasureSession was called.</summary>
        public static int SessionCount { get; private set; }

        public static void Init(string advertiserId, string conversionKey)
        {
            _Print("init " + advertiserId);
        }

        public static void SetPackageName(string packageName)
        {
            _Print("package " + packageName);
        }

        public static void SetDelegate(bool enable)
        {
        }

        public static void SetDebugMode(bool debug)
        {
        }

        public static void MeasureSession()
        {
            SessionCount++;
            _Print("session");
        }

        public static void MeasureEvent(string eventName)
        {
            MeasuredEvents.Add(eventName);
            _Print("event " + eventName);
        }

        /// <summary>Test helper: forgets the measured events and sessions.</summary>
        public static void StandInReset()
        {
            MeasuredEvents.Clear();
            SessionCount = 0;
        }

        private static void _Print(string line)
        {
            EngineHost.Output.WriteLine("[MAT] " + line);
        }
    }
}
