using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scene and the video ad are static, as in Unity: each test's AdManager joins what earlier tests left.
public class AdManagerTests
{
    static readonly string Requested = "MASLA Request Reward ad" + Environment.NewLine;
    readonly StringWriter output = new StringWriter(), errors = new StringWriter();

    public AdManagerTests()
    {
        // Clears the instance an earlier test left, so the AdManager this test adds is taken as
        // the first one.
        AdManager._instance = null;
        Console.SetOut(output);
        Console.SetError(errors);
    }

    string Shown()
    {
        var shown = output.ToString();
        output.GetStringBuilder().Clear();
        return shown;
    }

    [Fact]
    public void TheCopyDestroysItsOwnObjectAndNeverStarts()
    {
        var first = new GameObject().AddComponent<AdManager>();
        new GameObject().AddComponent<AdManager>();
        MonoBehaviour.PlayFrame();
        Assert.Same(first, AdManager._instance);
        // A single banner request shows the copy never ran Start.
        Assert.Single(Regex.Matches(Shown(), "ADMOB BANNER REQUEST ARE MADE"));
    }

    [Fact]
    public void TheBannerIsShownOnlyAfterItsLoad()
    {
        new GameObject().AddComponent<AdManager>().bannerAdID = "banner-test";
        MonoBehaviour.PlayFrame();
        Assert.DoesNotContain("banner-test", Shown());
        MonoBehaviour.PlayFrame();
        Assert.Contains("Banner banner-test shown at Bottom", Shown());
    }

    [Fact]
    public void TheInterstitialShowsOnlyWhenLoadedElseIsRequestedAgain()
    {
        var ads = new GameObject().AddComponent<AdManager>();
        MonoBehaviour.PlayFrame();
        var first = ads.interstitial;
        ads.showInstertitial();
        Assert.DoesNotContain("Interstitial", Shown());
        MonoBehaviour.PlayFrame();
        Assert.False(first.IsLoaded());
        ads.showInstertitial();
        Assert.Contains("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", Shown());
    }

    [Fact]
    public void TheVideoShowsOnlyWhenLoadedAndItsCloseRequestsTheNext()
    {
        var ads = new GameObject().AddComponent<AdManager>();
        MonoBehaviour.PlayFrame();
        MonoBehaviour.PlayFrame();
        ads.showRewardVideoAds();
        Assert.Contains("User got 10 number of coins", Shown());
        // The errors writer is never cleared, so EndsWith checks only its latest lines: the close,
        // then the request that followed it.
        Assert.EndsWith("closed" + Environment.NewLine + Requested, errors.ToString());
        ads.showRewardVideoAds();
        Assert.DoesNotContain("User got", Shown());
        Assert.EndsWith("called" + Environment.NewLine + Requested, errors.ToString());
    }

    [Fact]
    public void AFailedVideoLoadIsRequestedAgain()
    {
        new GameObject().AddComponent<AdManager>().rewardVideoAdID = "";
        MonoBehaviour.PlayFrame();
        MonoBehaviour.PlayFrame();
        Assert.Contains("The video did'nt load, try again", Shown());
        // The failure message showing again after this frame means the failed load was requested
        // again.
        MonoBehaviour.PlayFrame();
        Assert.Contains("The video did'nt load, try again", Shown());
    }
}
