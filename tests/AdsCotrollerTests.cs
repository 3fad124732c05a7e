// Drives AdsCotroller as the engine does: AddComponent (Awake), Start, then one Update a frame.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AdsCotrollerTests
{
    /// <summary>
    /// What SetTrigger("ads") prints for an Animator on a GameObject named Canvas; a match means a
    /// prompt was sent.
    /// </summary>
    const string Prompt = "Canvas: trigger ads\n";
    /// <summary>
    /// Static so the next test's constructor can reach the previous test's objects, since xUnit
    /// builds a new instance for each test.
    /// </summary>
    static GameObject adsObject, canvasObject;
    StringWriter output = new StringWriter();
    AdsCotroller ads;
    string started;

    // instance and interstitial are static, so each test ends the last game and starts a new one.
    public AdsCotrollerTests()
    {
        if (adsObject != null)
        {
            GameObject.Destroy(adsObject);
            GameObject.Destroy(canvasObject);
        }
        canvasObject = NewCanvas();
        adsObject = new GameObject("Ads");
        ads = adsObject.AddComponent<AdsCotroller>();
        ads.AndroidBannerID = "B";
        ads.AndroidInterstitialID = "I";
        ads.showfullAfterSeconds1 = 30;
        ads.showfullAfterSeconds2 = 60;
        ads.showfullAfterSeconds3 = 90;
        // Output is captured only after AddComponent, so started holds just what Start prints.
        Console.SetOut(output);
        adsObject.SendMessage("Start");
        started = Take();
    }

    static GameObject NewCanvas()
    {
        GameObject canvas = new GameObject("Canvas") { tag = "AdsCanvas" };
        canvas.AddComponent<Animator>();
        return canvas;
    }

    string Take()
    {
        string text = output.ToString();
        // Clearing the buffer lets each assertion see only the output since the last Take.
        output.GetStringBuilder().Clear();
        return text;
    }

    string Frame(float deltaTime)
    {
        // One Update with this delta stands for a frame of that many seconds.
        Time.deltaTime = deltaTime;
        adsObject.SendMessage("Update");
        return Take();
    }

    [Fact]
    public void StartShowsBannerLoadsInterstitialAndKeepsOneAdsObject()
    {
        Assert.Equal("B: banner loaded and shown at Top\nB: banner shown\nI: interstitial loaded\n", started);
        GameObject second = new GameObject("Ads");
        second.AddComponent<AdsCotroller>();
        // A second AdsCotroller leaves its GameObject comparing equal to null, while the first one
        // survives.
        Assert.True(second == null);
        Assert.True(adsObject != null);
    }

    [Fact]
    public void BannerControl()
    {
        AdsCotroller.HideAds();
        AdsCotroller.ShowAds();
        AdsCotroller.DestroyAds();
        Assert.Equal("B: banner hidden\nB: banner shown\nB: banner destroyed\nI: interstitial destroyed\n", Take());
    }

    [Fact]
    public void EveryThirdShowAdsfullShowsInterstitialAndReloadsIt()
    {
        AdsCotroller.ShowAdsfull();
        AdsCotroller.ShowAdsfull();
        // The first two calls print nothing; the third shows the interstitial, then destroys and
        // reloads it.
        Assert.Equal("", Take());
        AdsCotroller.ShowAdsfull();
        Assert.Equal("I: interstitial shown, closed by the user\nI: interstitial destroyed\nI: interstitial loaded\n", Take());
        AdsCotroller.DestroyAds();
        // The stub never reloads a destroyed interstitial instance, and these three calls are
        // expected to show nothing.
        AdsCotroller.ShowAdsfull();
        AdsCotroller.ShowAdsfull();
        AdsCotroller.ShowAdsfull();
        Assert.DoesNotContain("shown", Take());
    }

    [Fact]
    public void UpdatePromptsThriceInOrderAtMovingDeadlinesAndFindsNewCanvas()
    {
        Assert.Equal(Prompt, Frame(32)); // 2 s late: the second deadline moves to 60 + 2 + 30 = 92
        GameObject.Destroy(canvasObject);
        canvasObject = NewCanvas();
        // At 91 s, one short of the 92 s deadline, only the canvas message is expected and no
        // prompt.
        Assert.Equal("canvas is null\n", Frame(59));
        // The prompt reaches the new canvas, which NewCanvas also names Canvas, so Prompt still
        // matches.
        Assert.Equal(Prompt, Frame(1)); // on time: the third moves to 90 + 0 + 92 = 182
        // 181 s, one short of 182.
        Assert.Equal("", Frame(89));
        Assert.Equal(Prompt, Frame(1));
        // After three prompts, even 1000 s more brings none.
        Assert.Equal("", Frame(1000));
    }

    [Fact]
    public void UpdateWaitsWhileNoInterstitialIsLoaded()
    {
        AdsCotroller.DestroyAds();
        Take();
        // With no interstitial loaded, 100 s, well past the 30 s deadline, brings no prompt.
        Assert.Equal("", Frame(100));
    }

    [Fact]
    public void CanvasShowFUllAdsShowsOnlyALoadedInterstitial()
    {
        // Reaches the 30 s deadline first; Frame drains that output, so the Take below sees only
        // canvasShowFUllAds.
        Frame(30);
        ads.canvasShowFUllAds();
        Assert.StartsWith("I: interstitial shown", Take());
        AdsCotroller.DestroyAds();
        Take();
        // With the interstitial destroyed, nothing is shown.
        ads.canvasShowFUllAds();
        Assert.Equal("", Take());
    }
}
