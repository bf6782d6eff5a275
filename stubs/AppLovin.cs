// Stand-in for the AppLovin ad SDK: there is no ad network here, so it only counts the
// interstitials asked for; the host's screen shows the count.
public static class AppLovin
{
    public static int interstitials;

    public static void ShowInterstitial()
    {
        interstitials++;
    }
}
