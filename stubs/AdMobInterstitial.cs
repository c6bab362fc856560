// Stand-in for the AdMob interstitial ad (no ad network here): showing one only prints that it
// showed.
using System;

public class AdMobInterstitial
{
    public void Show()
    {
        Console.WriteLine("[ad] interstitial shown");
    }
}
