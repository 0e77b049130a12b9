// Stand-in for Unity's ad service (UnityEngine.Advertisements): no ad is fetched or shown. A
// placement is ready and an ad ends Finished unless the host says otherwise.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Host: false when no ad is loaded.</summary>
        public static bool loaded = true;

        /// <summary>Host: how the ads end.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady() => loaded;
        public static bool IsReady(string placementId) => loaded;
        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[ad] " + placementId + ": " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}
