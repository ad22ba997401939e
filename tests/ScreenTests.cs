/*
 * Drives screen-level components through the GameTest host, which builds objects, taps world
 * positions and advances simulated time, and then checks scene names, opened URLs, played clips
 * and object state. The tests cover the privacy notice, the ad manager's static banner and
 * interstitial calls across a scene load, the aspect, persistence and checklist helpers, and a
 * table of buttons that each load a scene. Some of those buttons load only after a click sound and
 * a short delay. Static state, such as the lists of created ads and the last opened URL, is read
 * directly.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreenTests : GameTest
{
    [Fact]
    public void PrivacyLinkOpensThePolicyAndOkHidesTheNoticeThenSoundsASecondLater()
    {
        GameObject notice = Obj("Policy");
        AudioSource source = notice.AddComponent<AudioSource>();
        source.clip = new AudioClip();
        PolycyStart policy = notice.AddComponent<PolycyStart>();
        policy.linkRidirect = Box("link", 0, 1, 3, 1);
        // Each button gets poliStart set to the notice, so its tap handler acts on that shared
        // PolycyStart.
        policy.linkRidirect.AddComponent<OpenPolicy>().poliStart = policy;
        policy.ok = Box("ok", 0, -2, 2, 1);
        policy.ok.AddComponent<OkPolicy>().poliStart = policy;
        Host.Tap(new Vector2(0, 1));
        Assert.Equal("http://www.privacy.example/privacy/", Application.lastOpenedURL);

        Host.Tap(new Vector2(0, -2));
        Assert.False(policy.linkRidirect.activeSelf);
        Assert.False(policy.ok.GetComponent<BoxCollider2D>().enabled);
        Assert.False(policy.ok.GetComponent<SpriteRenderer>().enabled);
        // Nothing has played at 0.9 seconds and the clip has played by 1.1 seconds, which pins the
        // delayed sound between those two times.
        Host.Run(0.9f);
        Assert.Null(source.lastPlayed);
        Host.Run(0.2f);
        Assert.Same(source.clip, source.lastPlayed);
    }

    [Fact]
    public void AdsAreBuiltOnceAndInterstitialsAreCappedAtTen()
    {
        Obj("Ads").AddComponent<MyAdsManager>();
        // One frame lets the manager start. It should create exactly one banner, loaded but
        // hidden, and one loaded interstitial.
        Host.Frame();
        BannerView banner = Assert.Single(BannerView.created);
        Assert.True(banner.isLoaded);
        Assert.False(banner.isShown);
        Assert.True(Assert.Single(InterstitialAd.created).isLoaded);

        // A second manager in a new scene adds no banner and no interstitial, so the ads are built
        // once across scene loads.
        Host.OpenScene("Level2");
        Obj("Ads").AddComponent<MyAdsManager>();
        Host.Frame();
        Assert.Single(BannerView.created);
        Assert.Single(InterstitialAd.created);
        MyAdsManager.ShowBanner();
        Assert.True(banner.isShown);
        MyAdsManager.HideBanner();
        Assert.False(banner.isShown);

        // The counter stops at 10 after twelve calls. Eleven interstitials exist: the first ten
        // were shown and each was followed by a fresh load, and the eleventh is loaded but
        // unshown, so calls eleven and twelve show nothing.
        for (int i = 0; i < 12; i++) MyAdsManager.ShowInterStitial();
        Assert.Equal(10, MyAdsManager.GetNumAdsShow());
        Assert.Equal(11, InterstitialAd.created.Count);
        Assert.All(InterstitialAd.created.GetRange(0, 10), ad => Assert.True(ad.isShown));
        Assert.True(InterstitialAd.created[10].isLoaded);
        Assert.False(InterstitialAd.created[10].isShown);

        MyAdsManager.ShowMoreGame();
        Assert.Equal(MyAdsManager.myURL, Application.lastOpenedURL);
    }

    [Fact]
    public void HelpersSetTheAspectKeepTheirObjectAndRunTheChecklist()
    {
        Obj("Full screen").AddComponent<FullScreen>();
        GameObject kept = Obj("Kept");
        kept.AddComponent<TestP>();
        CheckList list = Obj("Checklist").AddComponent<CheckList>();
        list.stick = new[] { Obj("tick0"), Obj("tick1"), Obj("tick2") };
        foreach (GameObject tick in list.stick)
        {
            tick.transform.SetParent(list.transform);
            tick.SetActive(false);
        }
        Host.Frame();
        // After one frame FullScreen has set the main camera's aspect to 0.6.
        Assert.Equal(0.6f, Camera.main.aspect);

        // Checklist timeline: at 0.5 seconds the scale is 2 and tick0 is on; at 1.0 seconds tick1
        // is on; by 2.6 seconds tick2 is on and the scale has dropped to zero.
        Host.Run(0.5f);
        Assert.True(list.transform.localScale == new Vector3(2, 2, 2));
        Assert.True(list.stick[0].activeSelf);
        Assert.False(list.stick[1].activeSelf);
        Host.Run(0.5f);
        Assert.True(list.stick[1].activeSelf);
        Assert.False(list.stick[2].activeSelf);
        Host.Run(1.6f);
        Assert.True(list.stick[2].activeSelf);
        Assert.True(list.transform.localScale == Vector3.zero);

        // After the scene load, Unity's null comparison shows that the TestP object survived and
        // the checklist was destroyed.
        SceneManager.LoadScene("Level2");
        Host.Frame();
        Assert.Equal("Level2", Scene);
        Assert.True(kept != null);
        Assert.True(list == null);
    }

    [Theory]
    [InlineData(typeof(HomeSelect), "Start")]
    [InlineData(typeof(BackLv3), "Level2")]
    [InlineData(typeof(BackLv4), "Level3")]
    [InlineData(typeof(BackLv5), "Level3")]
    [InlineData(typeof(BackLv6), "Level5")]
    [InlineData(typeof(BackLv7), "Level6")]
    [InlineData(typeof(BackLv8), "Level6")]
    [InlineData(typeof(BackLv9), "Level3")]
    [InlineData(typeof(NextLv6), "Level8")]
    [InlineData(typeof(NextLv88), "LoadLevel")]
    [InlineData(typeof(NextLv2), "LoadLevel", true)]
    [InlineData(typeof(NextLv3), "Level4", true)]
    [InlineData(typeof(NextLv4), "LoadLevel", true)]
    public void SceneButtonsLoadTheirScenes(System.Type button, string scene, bool afterClickSound = false)
    {
        // The test starts in Level9 so that every expected scene differs from the starting one and
        // a load can be seen.
        Host.OpenScene("Level9");
        SoundManager sound = Sound();
        MonoBehaviour script = (MonoBehaviour)Piece("button", 0, 0).AddComponent(button);
        // Only button types with a public field named sound receive the manager; for the others
        // GetField returns null and the call is skipped.
        button.GetField("sound")?.SetValue(script, sound);
        Host.Tap(new Vector2(0.1f, 0.1f));
        // Delayed buttons play the click first, are still in Level9 at 0.25 seconds, and have
        // loaded by 0.35 seconds.
        if (afterClickSound)
        {
            Assert.Same(sound.click, sound.GetComponent<AudioSource>().lastPlayed);
            Host.Run(0.25f);
            Assert.Equal("Level9", Scene);
            Host.Run(0.1f);
        }
        Assert.Equal(scene, Scene);
    }
}
