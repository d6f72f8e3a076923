// Stand-in for the video-ads service (UnityEngine.Advertisements): the ad network can't be reached
// here, so no video ever fills.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string gameId;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
        }

        /// <summary>
        /// No video fills without the ad network.
        /// </summary>
        public static bool IsReady(string placementId)
        {
            return false;
        }

        public static void Show(string placementId)
        {
            Console.WriteLine("video ad shown: " + placementId + " for game " + gameId);
        }
    }
}
