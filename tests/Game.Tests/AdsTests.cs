using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>
    /// Drives the ad manager with frames and checks when its slots load, what a show request does
    /// before loading, and what each ad close does to the scene, saved keys and slot flags. Each
    /// test starts the manager, sets DCGRewardsAds.skipVideo to choose a skipped or a watched
    /// video, and asks for an ad by slot id. It then runs enough frames for the close to be handled
    /// and reads the active scene, PlayerPrefs and the captured log.
    /// </summary>
    [Fact]
    public void Manager_preloads_every_slot_after_start_and_flags_each_loaded_one()
    {
        AAManager manager = Scenes.BuildManager();
        Scenes.Frames(1f);
        // One second of frames after building is not enough; the flags turn true only during the
        // second second.
        Assert.False(manager.isADV11001);

        Scenes.Frames(1f);

        Assert.True(manager.isADV11001 && manager.isADV11002 && manager.isADV11003 && manager.isADV11004 && manager.isADV11005);
    }

    [Fact]
    public void Reopening_the_managers_scene_keeps_one_manager_so_a_close_is_handled_once()
    {
        AAManager manager = StartAds();
        AAManager second = StartAds();
        // Clearing here drops the load messages from both starts, so the single match below counts
        // only the reload after this close.
        log.GetStringBuilder().Clear();
        DCGRewardsAds.skipVideo = true;
        manager.PublicPutADVB("21508");
        Scenes.Frames(0.3f);

        // Passes only if the duplicate manager now counts as destroyed.
        Assert.False(second);
        Assert.Single(Regex.Matches(log.ToString(), "rewardAdOnLoadSuccess: 21508"));
    }

    [Fact]
    public void A_show_request_before_its_slot_has_loaded_does_nothing()
    {
        AAManager manager = Scenes.BuildManager();
        manager.PublicPutADVB("21507");
        manager.PublicPutADV("21505");
        Scenes.Frames(0.5f);

        // The request logs its slot as not loaded, and no ad is shown.
        Assert.Contains("21507: False", log.ToString());
        Assert.DoesNotContain("[ad stand-in]", log.ToString());
    }

    [Fact]
    public void Skipped_watch_video_stores_no_key_but_goes_to_the_menu_and_reloads_the_slot()
    {
        AAManager manager = StartAds();
        Scenes.Open("LevelComplete");
        manager.watchName = "wvLevel2";
        DCGRewardsAds.skipVideo = true;
        manager.PublicPutADVB("21508");
        Scenes.Frames(0.3f);

        Assert.Equal("LevelMenu", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("wvLevel2"));
        Assert.True(manager.isADV11004);
    }

    [Fact]
    public void Death_interstitial_close_restarts_the_level_and_reloads_the_slot()
    {
        AAManager manager = StartAds();
        PlayerPrefs.SetInt("Level", 9);
        Scenes.Open("9");
        Player before = Player.instance;
        EnterScene enter = Find<EnterScene>();
        enter.IsSkipBtn();

        // The first death after IsSkipBtn returns true (no ad). The second returns false because
        // it shows the interstitial, whose close in the frames below reloads level 9.
        Assert.True(enter.IsDeadAD());
        Assert.False(enter.IsDeadAD());
        Scenes.Frames(0.3f);

        Assert.Equal("9", Scene);
        Assert.False(before);
        Assert.True(manager.isADV11002);
    }
}
