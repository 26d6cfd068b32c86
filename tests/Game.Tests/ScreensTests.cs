/*
 * Builds screens by hand or opens them, then checks how they react. The cases cover level-select
 * buttons, the ads test screen, analytics events written to the log, asset-bundle loaders and the
 * text lookup fallback. Components are added to an object, their fields are wired, and only then
 * is the object activated so that their startup code sees those fields. Results are read from
 * Scene and from the log text.
 */
using System.IO;
using AssetBundles;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreensTests : GameTest
{
    [Fact]
    public void Level_select_enables_the_buttons_of_saved_levels_and_loads_only_those()
    {
        GameObject root = Scenes.Open("LevelSelection");
        GameObject go = Scenes.Make("LevelSelection", root);
        LevelSelection selection = go.AddComponent<LevelSelection>();
        selection.levels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each button is named after its level number and sends its clicks to
            // LevelButtonClicked.
            Button button = Scenes.Wire(go, (i + 1).ToString(), selection.LevelButtonClicked);
            button.gameObject.AddComponent<Image>();
            selection.levels[i] = button.gameObject;
        }
        // Saving key "1" unlocks the next button: button 2 ends up enabled and button 3 gray.
        PlayerPrefs.SetString("1", "1");
        go.SetActive(true);
        Scenes.Frames(0.1f);
        Assert.True(selection.levels[1].GetComponent<Button>().enabled);
        Assert.Equal(Color.gray, selection.levels[2].GetComponent<Image>().color);

        // Button 3 is enabled by hand so the click reaches the handler. The handler then refuses
        // with "Need to unlock" and the scene stays put.
        selection.levels[2].GetComponent<Button>().enabled = true;
        Scenes.Click("3");
        Assert.Equal("LevelSelection", Scene);
        Assert.Contains("Need to unlock", log.ToString());
        Scenes.Click("2");
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void Ads_test_screen_loads_then_shows_the_interstitial()
    {
        GameObject root = Scenes.Open("TestAds");
        GameObject go = Scenes.Make("TestAds", root);
        TestAds screen = go.AddComponent<TestAds>();
        screen.LoadInterstitialAdsBtn = Scenes.Part<Button>(go, "Load");
        screen.ShowInterstitialAdsBtn = Scenes.Part<Button>(go, "Show");
        go.SetActive(true);
        Scenes.Frames(0.1f);

        // Show before any Load logs no showing.
        screen.ShowInterstitialAdsBtn.OnPointerClick(null);
        Assert.DoesNotContain("shown", log.ToString());
        screen.LoadInterstitialAdsBtn.OnPointerClick(null);
        screen.ShowInterstitialAdsBtn.OnPointerClick(null);

        Assert.Contains("interstitial 21505 shown", log.ToString());
    }

    [Fact]
    public void Screens_report_their_analytics_events()
    {
        StartAds();
        PlayerPrefs.SetInt("Level", 30);
        Scenes.Open("LevelMenu");
        Scenes.Frames(0.1f);
        Scenes.Click("Challenge");
        Scenes.Frames(0.1f);
        Scenes.Click("Pause");
        Scenes.Click("Continue");
        Find<GameLevelController>().NextLevel();
        Scenes.Follow();
        Scenes.Frames(0.1f);
        Scenes.Click("NoAds");
        Scenes.Click("Home");

        string events = log.ToString();
        // Each name must appear after the "ADV event: " prefix, spelled exactly as the screens log
        // it.
        foreach (string name in new[] { "Home_Show", "Start_Clickchallenges", "Play_ShowChallengs", "Pause_Clickchallenges",
            "Pause_Keep_Clickchallenges", "Challenges_Show", "No_ADS_Clickchallenges", "Back_Clickchallenges" })
        {
            Assert.Contains("ADV event: " + name, events);
        }
    }

    [Fact]
    public void Sprite_and_animator_loaders_get_their_assets_from_the_bundle_file()
    {
        string folder = Path.Combine(Utility.AssetBundlesOutputPath, Utility.GetPlatformName());
        Directory.CreateDirectory(folder);
        // The bundle file holds the asset names Red and Player, one per line, and the loaders
        // below find exactly those names.
        File.WriteAllLines(Path.Combine(folder, "ninjas"), new[] { "Red", "Player" });

        SpriteLoader sprite = new SpriteLoader("ninjas", "Red");
        AnimatorLaoder animator = new AnimatorLaoder("ninjas");
        SpriteLoader absent = new SpriteLoader("ninjas", "Blue");
        // Loading runs over frames, so no asset exists until frames have passed.
        Assert.Null(sprite.GetAsset());
        Scenes.Frames(0.2f);

        Assert.Equal("Red", sprite.GetAsset().name);
        Assert.Equal("Player", animator.GetAsset().name);
        // Blue is not in the file, so its loader gives null.
        Assert.Null(absent.GetAsset());

        AssetBundleLoadAllOperation all = new AssetBundleLoadAllOperation("ninjas");
        AssetBundleLoadManifestOperation manifest = new AssetBundleLoadManifestOperation("ninjas", "Player", typeof(AssetBundleManifest));
        // A single manual Update completes both operations. After it, MoveNext returns false and
        // both names load as sprites.
        all.Update();
        manifest.Update();
        Assert.False(all.MoveNext());
        Assert.Equal(2, all.GetAllAssets<Sprite>().Length);
        // The manifest operation stores the loaded Player asset as the manager's manifest object.
        Assert.Equal("Player", AssetBundleManager.AssetBundleManifestObject.name);
    }

    [Fact]
    public void A_missing_bundle_gives_no_asset_and_reports_its_error()
    {
        SpriteLoader loader = new SpriteLoader("no-such-bundle", "Red");
        Scenes.Frames(0.2f);

        Assert.Null(loader.GetAsset());
        // The request counts as finished even though the bundle failed.
        Assert.False(loader.Req.MoveNext());
        Assert.Contains("Failed to load AssetBundle no-such-bundle", log.ToString());
    }

    [Fact]
    public void Unknown_text_keys_come_back_as_they_are()
    {
        // A key with no entry is returned unchanged.
        Assert.Equal("IDS_COMMON_99", Localization.Get("IDS_COMMON_99"));
    }
}
