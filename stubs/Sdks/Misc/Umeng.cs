// Stand-in for the Umeng Analytics Unity SDK: each call is logged.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    /// <summary>
    /// Each call here and in GA only writes to the Unity log; the SDK would send the sessions,
    /// events and pages to Umeng's analytics service.
    /// </summary>
    public static class Analytics
    {
        public static void Start()
        {
            Debug.Log("[Umeng] Start");
        }

        public static void SetLogEnabled(bool value)
        {
            Debug.Log("[Umeng] SetLogEnabled " + value);
        }

        public static void Event(string eventId)
        {
            Debug.Log("[Umeng] Event " + eventId);
        }

        public static void Event(string eventId, Dictionary<string, string> attributes)
        {
            List<string> pairs = new List<string>();
            if (attributes != null)
                foreach (KeyValuePair<string, string> kv in attributes)
                    pairs.Add(kv.Key + "=" + kv.Value);
            Debug.Log("[Umeng] Event " + eventId + " {" + string.Join(", ", pairs) + "}");
        }

        public static void PageBegin(string pageName)
        {
            Debug.Log("[Umeng] PageBegin " + pageName);
        }

        public static void PageEnd(string pageName)
        {
            Debug.Log("[Umeng] PageEnd " + pageName);
        }
    }

    public static class GA
    {
        public static void ProfileSignIn(string userId)
        {
            Debug.Log("[Umeng] ProfileSignIn " + userId);
        }

        public static void Pay(double cash, int source, double coin)
        {
            Debug.Log("[Umeng] Pay " + cash + " source " + source + " coin " + coin);
        }
    }
}
