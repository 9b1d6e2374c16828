// Stand-in for the ad services: each call prints that an ad was asked for; no ad network is reached.
public static class AdManager {
    public static void showUnityAd() => System.Console.WriteLine("ad: Unity ad");
    public static void showAdMob() => System.Console.WriteLine("ad: AdMob");
}
