// Stand-in for Unity Ads (UnityEngine.Advertisements), written from AdsManager's calls. It serves no ads: it is
// ready once initialised with a game id, prints what it shows and hands the result to the callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId, bool testMode)
        {
            ready = !string.IsNullOrEmpty(gameId);
            Console.WriteLine("[unity ads] initialised with " + gameId);
        }

        public static bool IsReady(string placementId = null) => ready;

        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions options)
        {
            var result = ready ? ShowResult.Finished : ShowResult.Failed;
            Console.WriteLine("[unity ads] " + placementId + ": " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}
