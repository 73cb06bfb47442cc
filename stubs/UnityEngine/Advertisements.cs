// Stand-in for the engine's ads service (UnityEngine.Advertisements): no network and no video; it prints the
// placement shown and ends the video as the host said.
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
        public static ShowResult nextResult = ShowResult.Finished; // how the next video ends, set by the host
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static void Show(string placementId, ShowOptions options = null)
        {
            Console.WriteLine("ad shown: " + placementId);
            var result = nextResult;
            nextResult = ShowResult.Finished;
            options?.resultCallback?.Invoke(result);
        }
    }
}
