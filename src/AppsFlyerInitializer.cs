/// <summary>
/// Passes the AppsFlyer key and app ID, then starts AppsFlyer with a named callback object.
/// </summary>
public static class AppsFlyerInitializer
{
    public static void Initialize()
    {
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
    }
}
