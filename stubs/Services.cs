// Stand-ins for Unity Ads (UnityEngine.Advertisements) and Unity Analytics
// (UnityEngine.Analytics): no ad is played and nothing is sent; events are printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; set; }

        /// <summary>The result the next ad reports; only a test sets it to anything but Finished.</summary>
        public static ShowResult NextResult { get; set; } = ShowResult.Finished;

        public static void Initialize(string gameId) => isInitialized = true;
        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: " + placementId + " " + NextResult);
            options.resultCallback?.Invoke(NextResult);
        }

        internal static void Reset()
        {
            isInitialized = false;
            NextResult = ShowResult.Finished;
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) => CustomEvent(customEventName, null);

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Console.WriteLine("analytics: " + customEventName +
                (eventData == null ? "" : " " + string.Join(" ", eventData.Select(e => e.Key + "=" + e.Value))));
    }
}
