// Stand-in for the ad network: a page (interstitial) ad and a banner, each made with its ad unit id; loading always succeeds.
using System;

namespace Ads;

public class BannerAd
{
    private string adUnitId;

    public BannerAd(string adUnitId)
    {
        this.adUnitId = adUnitId;
    }

    public void Show()
    {
        Console.WriteLine("Banner ad " + adUnitId);
    }
}

public class PageAd
{
    private string adUnitId;

    public PageAd(string adUnitId)
    {
        this.adUnitId = adUnitId;
    }

    public void Load(Action loaded)
    {
        loaded();
    }

    public void Show()
    {
        Console.WriteLine("Page ad " + adUnitId);
    }
}
