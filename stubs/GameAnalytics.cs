// Stand-in for the GameAnalytics service: logs each event.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus status, string progression01)
        {
            Debug.Log("GameAnalytics progression " + status + " " + progression01);
        }

        /// <summary>
        /// This stub only logs; nothing is sent.
        /// </summary>
        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("GameAnalytics design " + eventName);
        }
    }
}
