// Stand-in for the Vungle ads SDK: an ad service, so no ad is shown. An ad is available once init has
// run; playing one raises onAdFinishedEvent at once, a completed view unless a test or the host set otherwise.
using System;
using System.Collections.Generic;

public class AdFinishedEventArgs
{
    public bool IsCompletedView { get; set; }
}

public static class Vungle
{
    /// <summary>Whether the next ad played is watched to its end; a test or the host may set it.</summary>
    public static bool nextCompletedView = true;
    static bool initialized;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string androidAppId, string iosAppId, string windowsAppId) { initialized = true; }

    public static bool isAdvertAvailable() { return initialized; }

    public static void playAdWithOptions(Dictionary<string, object> options)
    {
        if (onAdFinishedEvent != null) onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = nextCompletedView });
    }
}
