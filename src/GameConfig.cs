using UnityEngine;

public class GameConfig
{
    public static string IOS_DEVELOPER = "YOUR_IOS_DEVELOPER_ID";
    public static string ANDROID_DEVELOPER = "Example Studio";

    public static string PRODUCT_ID_IOS = "YOUR_IOS_APP_ID";
    public static string PRODUCT_ID_ANDROID = "com.example.basketballgame";
    public static string PRODUCT_ID_NO_ADS = "removeads";

    public const string FACEBOOK_LINK = "https://www.facebook.com/examplestudiogames";
    public const string TWITTER_LINK = "https://twitter.com/examplestudiogames";

    public static string GetMarketUrl()
    {
        string url = string.Empty;
#if UNITY_IOS
        url = "itms-apps://itunes.apple.com/app/id" + PRODUCT_ID_IOS;
#elif UNITY_ANDROID
        url = "market://details?id=" + PRODUCT_ID_ANDROID;
#endif
        return url;
    }

    public static string GetAppUrl()
    {
        string url = string.Empty;
#if UNITY_IOS
        url = "https://itunes.apple.com/app/id" + PRODUCT_ID_IOS;
#elif UNITY_ANDROID
        url = "https://play.google.com/store/apps/details?id=" + PRODUCT_ID_ANDROID;
#endif
        return url;
    }

    public static string GetDeveloperUrl()
    {
        string url = string.Empty;
#if UNITY_IOS
        url = "itms-apps://itunes.apple.com/developer/id" + IOS_DEVELOPER;
#elif UNITY_ANDROID
        url = "market://search?q=pub:" + ANDROID_DEVELOPER;
#endif
        return url;
    }
}
