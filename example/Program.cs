// Does the engine's part: builds the scene, adds AdsCotroller (Awake), sends Start, runs frames.
using System;
using UnityEngine;

// Tagged AdsCanvas and given an Animator, like NewCanvas in the tests.
GameObject canvas = new GameObject("Canvas") { tag = "AdsCanvas" };
canvas.AddComponent<Animator>();
GameObject adsObject = new GameObject("Ads");
// Awake runs inside AddComponent, before the IDs and timings below are set; Start is sent only
// after them.
AdsCotroller ads = adsObject.AddComponent<AdsCotroller>();
ads.AndroidBannerID = "banner-unit";
ads.AndroidInterstitialID = "interstitial-unit";
ads.b4showFullAds = 2;
ads.showfullAfterSeconds1 = 5;
ads.showfullAfterSeconds2 = 10;
ads.showfullAfterSeconds3 = 15;
adsObject.SendMessage("Start");

int seconds = 0;
void Frames(int count)
{
    for (int i = 0; i < count; i++)
    {
        // Each frame lasts one second, so seconds tracks game time.
        Time.deltaTime = 1;
        seconds++;
        adsObject.SendMessage("Update");
    }
    Console.WriteLine("-- " + seconds + " s");
}

Frames(1);
AdsCotroller.ShowAdsfull();
AdsCotroller.ShowAdsfull();
AdsCotroller.HideAds();
AdsCotroller.ShowAds();
Frames(6);
ads.canvasShowFUllAds();
GameObject.Destroy(canvas);
// The old canvas now compares equal to null; the new one keeps the tag but has another name.
canvas = new GameObject("NextSceneCanvas") { tag = "AdsCanvas" };
canvas.AddComponent<Animator>();
Frames(9);
ads.canvasShowFUllAds();
Frames(15);
ads.canvasShowFUllAds();
AdsCotroller.DestroyAds();
