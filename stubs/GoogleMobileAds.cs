// Stand-in for the Google Mobile Ads plugin, not the ad service: only what src/AdsCotroller.cs
// calls. Each ad prints what happens to it; a shown interstitial is closed at once.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        string adUnitId;
        AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine(adUnitId + ": banner loaded and shown at " + position);
        }

        public void Show()
        {
            Console.WriteLine(adUnitId + ": banner shown");
        }

        public void Hide()
        {
            Console.WriteLine(adUnitId + ": banner hidden");
        }

        public void Destroy()
        {
            Console.WriteLine(adUnitId + ": banner destroyed");
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded, destroyed;

        public event EventHandler OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // Loads at once here; the plugin loads asynchronously.
            loaded = !destroyed;
            Console.WriteLine(adUnitId + ": interstitial " + (loaded ? "loaded" : "destroyed, not loaded"));
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            Console.WriteLine(adUnitId + ": interstitial shown, closed by the user");
            // Closed fires inside Show here; the plugin raises it only after the user dismisses
            // the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
            destroyed = true;
            Console.WriteLine(adUnitId + ": interstitial destroyed");
        }
    }
}
