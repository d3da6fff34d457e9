// Stand-in for the Unity Ads service (UnityEngine.Advertisements): shows no ad; it reports at once
// that the ad was skipped, through the caller's resultCallback.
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
        public static void Show(string placementId, ShowOptions showOptions) =>
            showOptions?.resultCallback?.Invoke(ShowResult.Skipped);
    }
}
