/*
 * Keeps one persistent Google Mobile Ads controller that loads a top banner and an interstitial at
 * startup and exposes static helpers that route to the live instance. Interstitials are reached
 * two ways: ShowFullAds shows one on every b4showFullAds-th call, and Update runs a three-stage
 * timer that fires the "ads" trigger on a tagged canvas Animator once per stage. Each time an
 * interstitial closes it is rebuilt and reloaded, so a new ad is requested for the next show. The
 * instance and interstitial fields are static and shared by all callers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class AdsCotroller : MonoBehaviour
{
     public   string AndroidBannerID = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
     public   string AndroidInterstitialID = "INSERT_ANDROID_INTERSTITIAL_AD_UNIT_ID_HERE";
    


    private static AdsCotroller instance;

    /// <summary>
    /// Counts ShowFullAds calls since the last attempt and is reset to zero once it reaches
    /// b4showFullAds.
    /// </summary>
    private int counter;

    public int b4showFullAds = 3;

    BannerView bannerView;

    static InterstitialAd interstitial;

    AdRequest request;
     private bool BannerIsVisibile ;
    public bool FullIsVisible1;
    public bool FullIsVisible2;
    public bool FullIsVisible3;
    public int showBannerAfterSeconds;
    public float showfullAfterSeconds1;
    public float showfullAfterSeconds2;    
    public float showfullAfterSeconds3;    
    public float elapsedTime; // to calculate how much time has passed


    public float lastTimeAdShown;      // the last ad prompt was shown at this time
    public float time_difference;

    public Animator canvas;


    void Awake()
    {
        if (instance != null)
        {

            Destroy(gameObject);
        }

      
        BannerIsVisibile = false;
        FullIsVisible1 = FullIsVisible2 = FullIsVisible3 = false;


        // Expects an object tagged AdsCanvas with an Animator to exist in the scene.
        canvas = GameObject.FindGameObjectWithTag("AdsCanvas").GetComponent<Animator>();

    }

    void Start()
    {

      

        DontDestroyOnLoad(gameObject);
        // instance must be assigned before RequestBanner runs, because RequestBanner shows the
        // banner through the static ShowAds, which reads instance.
        instance = this;

        RequestBanner();
        RequestInterstitial();




    }

    private void RequestBanner()
    {
        bannerView = new BannerView(AndroidBannerID, AdSize.Banner, AdPosition.Top);

        bannerView.LoadAd(new AdRequest.Builder().Build());

        ShowAds();
        BannerIsVisibile = true;

    }

    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(AndroidInterstitialID);

        interstitial.OnAdClosed += HandleOnAdClosed;
        request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        
      
        
    }

    /// <summary>
    /// Destroys the closed interstitial and requests a new one.
    /// </summary>
    private void HandleOnAdClosed(object sender, EventArgs e)
    {
        interstitial.Destroy();
        RequestInterstitial();
    }





    /// <summary>
    /// These static helpers all go through instance, which is only set in Start, so they need Start
    /// to have run first.
    /// </summary>
    public static void ShowAds()
    {
        instance.ShowBanner();
    }

    public static void ShowAdsfull()
    {
        instance.ShowFullAds();
    }
    public static void HideAds()
    {
        instance.HideBanner();
    }

    public static void DestroyAds()
    {
        instance.Destroy();
    }

    public void ShowFullAds()
    {
        counter++;
        // With b4showFullAds = 3, the first two calls do nothing and the third resets the counter
        // and shows the ad. If the ad is not loaded at that point, no ad appears and counting
        // starts again from zero.
        if (counter >= b4showFullAds)
        {
            counter = 0;
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
    }

    void Update() {

        if(canvas == null)
        {
            canvas = GameObject.FindGameObjectWithTag("AdsCanvas").GetComponent<Animator>();
            print("canvas is null");
        }

        // Once the third stage has fired, elapsedTime stops growing and Update does nothing beyond
        // the canvas check.
        if(FullIsVisible3)
        {
            return;
        }

        elapsedTime += Time.deltaTime;


        if (elapsedTime >= showfullAfterSeconds1 && !FullIsVisible1)     // to show full screen ad after the particular time
        {
            // While the ad is not loaded, this stage stays unmarked and is checked again next
            // frame. The return also skips the later stages for this frame.
            if(!interstitial.IsLoaded())
            {
                return;
            }

                canvas.SetTrigger("ads");
            
            FullIsVisible1 = true;
            lastTimeAdShown = elapsedTime;
            // Example: with showfullAfterSeconds1 = 30 and the ad first loaded at elapsedTime 31,
            // time_difference is 1, so a showfullAfterSeconds2 of 60 becomes 60 + 1 + 30 = 91.
            time_difference = Math.Abs(lastTimeAdShown - showfullAfterSeconds1);
            showfullAfterSeconds2 += time_difference + showfullAfterSeconds1;
        }

        if (elapsedTime >= showfullAfterSeconds2 && !FullIsVisible2 && FullIsVisible1)     // to show full screen ad after the particular time
        {
            if (!interstitial.IsLoaded())
            {
                return;
            }

                canvas.SetTrigger("ads");

            FullIsVisible2 = true;
            lastTimeAdShown = elapsedTime;
            time_difference = Math.Abs(lastTimeAdShown - showfullAfterSeconds2);
            showfullAfterSeconds3 += time_difference + showfullAfterSeconds2;
        }




        if (elapsedTime >= showfullAfterSeconds3 && !FullIsVisible3 && FullIsVisible1 && FullIsVisible2)     // to show full screen ad after the particular time
        {
            if (!interstitial.IsLoaded())
            {
                return;
            }
                canvas.SetTrigger("ads");
            FullIsVisible3 = true;
        }
    }


    /// <summary>
    /// Shows the interstitial at once if it is loaded, without going through the call counter used
    /// by ShowFullAds.
    /// </summary>
    public void  canvasShowFUllAds()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    private void ShowBanner()
    {
        bannerView.Show();
    }

    private void HideBanner()
    {
        bannerView.Hide();
    }

    private void Destroy()
    {
        bannerView.Destroy();
        interstitial.Destroy();

    }

}
