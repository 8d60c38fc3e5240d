// Stand-in for the GameAnalytics SDK, written from Splash's call. It sends nothing: it says that it started.
using System;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void Initialize() => Console.WriteLine("[analytics] started");
    }
}
