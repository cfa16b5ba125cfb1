// Stand-ins for Unity's ad service (UnityEngine.Advertisements: every video is ready and is
// watched to the end) and its analytics (UnityEngine.Analytics: each event is printed with its
// parameters). No service is reached.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady()
        {
            return true;
        }

        public static void Show()
        {
            Console.WriteLine("[Advertisement] video shown");
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("[Advertisement] " + placementId + " shown: Finished");
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string data = eventData == null ? "" : " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
            Console.WriteLine("[Analytics] " + customEventName + data);
        }
    }
}
