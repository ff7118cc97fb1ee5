// Stand-in for the ad SDK: no network and no ads; each call prints one line, and a banner's show
// returns a new view id.
using System;

public static class IMobileSdkAdsUnityPlugin
{
    public enum AdType { BANNER }
    public enum AdAlignPosition { CENTER }
    public enum AdValignPosition { BOTTOM }

    static int lastViewId;

    public static void registerInline(string publisherId, string mediaId, string spotId) =>
        Console.WriteLine($"ad registerInline {publisherId} {mediaId} {spotId}");

    public static void registerFullScreen(string publisherId, string mediaId, string spotId) =>
        Console.WriteLine($"ad registerFullScreen {publisherId} {mediaId} {spotId}");

    public static void start(string spotId) => Console.WriteLine($"ad start {spotId}");

    public static void show(string spotId) => Console.WriteLine($"ad show {spotId}");

    public static int show(string spotId, AdType type, AdAlignPosition align, AdValignPosition valign)
    {
        Console.WriteLine($"ad show {spotId} {type} {align} {valign} view {++lastViewId}");
        return lastViewId;
    }

    public static void setVisibility(int viewId, bool visible) =>
        Console.WriteLine($"ad setVisibility {viewId} {visible}");
}
