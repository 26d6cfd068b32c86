using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays level scenes: hook triggers, sending a finished level to its complete screen, the
/// skip-level reward and button, pausing, the death interstitial schedule, camera follow and zoom,
/// and an obstacle's hit animation. Triggers and collisions are delivered with SendMessage, passing
/// what a physics event would carry. Each test first starts the ad manager, so reward and
/// interstitial slots are loaded.
/// </summary>
public class LevelTests : GameTest
{
    [Fact]
    public void Hook_trigger_makes_the_hook_active_and_shows_its_marker_while_the_player_is_inside()
    {
        StartAds();
        Scenes.Open("1");
        Player player = Player.instance;
        GameObject hook = player.hooks[1];

        hook.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Same(hook.GetComponent<HingeJoint2D>(), player.activeHook);
        // The hook's first child is its marker, shown only while the player is inside the trigger.
        Assert.True(hook.transform.GetChild(0).gameObject.activeSelf);

        hook.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
        Assert.False(hook.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void Finished_level_goes_to_its_complete_screen_by_level_kind()
    {
        StartAds();
        // Scene 1003 ends on the challenge screen, and scene 80 ends on the level screen.
        Scenes.Open("1003");
        Find<GameLevelController>().NextLevel();
        Assert.Equal("ChallengComplete", Scene);

        Scenes.Open("80");
        Find<GameLevelController>().NextLevel();
        Assert.Equal("LevelComplete", Scene);
    }

    [Fact]
    public void Skip_level_reward_ends_the_level_and_a_skipped_video_restarts_it()
    {
        AAManager manager = StartAds();
        Scenes.Open("3");
        Player before = Player.instance;
        // A skipped skip-level video restarts the same level: the scene name stays "3", but the
        // player object is rebuilt.
        DCGRewardsAds.skipVideo = true;
        manager.PublicPutADVB("21507");
        Scenes.Frames(0.3f);
        Assert.Equal("3", Scene);
        Assert.False(before);

        // A watched video ends the level and opens its complete screen.
        DCGRewardsAds.skipVideo = false;
        manager.PublicPutADVB("21507");
        Scenes.Frames(0.3f);
        Assert.Equal("LevelComplete", Scene);
    }

    [Fact]
    public void Skip_level_button_shows_only_on_re_entering_the_same_level_and_not_while_paused()
    {
        StartAds();
        Scenes.Open("4");
        // On a first entry, the skip-level button stays hidden even after two seconds.
        Scenes.Frames(2f);
        Assert.False(Find<GamePause>().ads.gameObject.activeSelf);

        // Opening the same level again counts as re-entering it.
        Scenes.Open("4");
        Scenes.Frames(0.1f);
        GamePause pause = Find<GamePause>();
        Scenes.Click("Pause");
        Scenes.Frames(2f);
        // Pausing sets timeScale to 0. The skip button stays hidden while paused, even after two
        // seconds of frames.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.continueButton.gameObject.activeSelf);
        Assert.False(pause.ads.gameObject.activeSelf);

        Scenes.Click("Continue");
        // After Continue, 1.6 seconds of frames bring back both the skip button and the pause
        // button.
        Scenes.Frames(1.6f);
        Assert.True(pause.ads.gameObject.activeSelf);
        Assert.True(pause.pauseButton.gameObject.activeSelf);

        Scenes.Click("SkipLevel");
        Scenes.Frames(0.3f);
        Assert.Equal("LevelComplete", Scene);
    }

    [Fact]
    public void Pause_return_goes_to_the_menu_which_restarts_time()
    {
        StartAds();
        Scenes.Open("2");
        Scenes.Frames(0.1f);
        Scenes.Click("Pause");
        Scenes.Click("Return");
        Assert.Equal("LevelMenu", Scene);
        Scenes.Frames(0.1f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Death_interstitial_comes_on_deaths_2_5_8_only_while_loaded_and_ads_not_removed()
    {
        StartAds();
        Scenes.Open("6");
        EnterScene enter = Find<EnterScene>();
        enter.IsSkipBtn();
        // Index 0 is unused, so noAd[d] holds the result for death d; true means no ad.
        bool[] noAd = new bool[9];
        for (int death = 1; death <= 8; death++)
        {
            noAd[death] = enter.IsDeadAD();
            // Flagging the slot again after each death keeps it loaded, so only the death count
            // decides.
            AAManager.instance.isADV11002 = true;
        }
        // Of these eight deaths, only 2, 5 and 8 return false and show the interstitial.
        Assert.Equal(new[] { true, false, true, true, false, true, true, false }, noAd[1..]);

        // Deaths 9 to 11 follow. The test expects death 11 to show no ad while the remove-ads time
        // is set to now. It expects the same for death 14 while the interstitial slot is not
        // loaded.
        PlayerPrefs.SetString(Scripts.Utils.RemoveAdsTimeKey, System.DateTime.UtcNow.Ticks.ToString());
        enter.IsDeadAD();
        enter.IsDeadAD();
        Assert.True(enter.IsDeadAD());
        AAManager.instance.isADV11002 = false;
        PlayerPrefs.SetString(Scripts.Utils.RemoveAdsTimeKey, "");
        enter.IsDeadAD();
        enter.IsDeadAD();
        Assert.True(enter.IsDeadAD());
    }

    [Fact]
    public void Camera_follows_the_player_and_zooms_in_when_asked()
    {
        StartAds();
        Scenes.Open("1");
        Player.instance.transform.position = new Vector3(3, 2, 0);
        Scenes.Frames(0.1f);
        CamFollow cam = Find<CamFollow>();
        // The camera takes the player's x but keeps y at 0 and z at -10: a player at (3, 2) gives
        // a camera at (3, 0, -10).
        Assert.Equal(new Vector3(3, 0, -10), cam.transform.position);

        Player.instance.transform.position = new Vector3(10, 2, 0);
        // With zoom on, the camera moves only part of the way towards the player in 0.1 s, and
        // orthographicSize reaches 0.
        cam.CameraZoomIn = true;
        Scenes.Frames(0.1f);
        Assert.True(cam.transform.position.y > 0 && cam.transform.position.x < 10);
        Assert.Equal(0f, Camera.main.orthographicSize);
    }

    [Fact]
    public void Obstacle_plays_its_sprites_from_the_third_on_a_hit_then_shows_the_first_again()
    {
        StartAds();
        GameObject level = Scenes.Open("1");
        GameObject obstacle = Scenes.Make("Obstacle", level);
        Animation animation = obstacle.AddComponent<Animation>();
        obstacle.AddComponent<Animator>();
        SpriteRenderer renderer = obstacle.AddComponent<SpriteRenderer>();
        animation.sprites = new[] { Scenes.Art<Sprite>("0"), Scenes.Art<Sprite>("1"), Scenes.Art<Sprite>("2"), Scenes.Art<Sprite>("3") };
        // The obstacle is activated after its sprites are assigned; after one frame its Animator
        // is expected to be off.
        obstacle.SetActive(true);
        Scenes.Frames(0.1f);
        Assert.False(obstacle.GetComponent<Animator>().enabled);

        // A hit by the player starts the sprites at the third one, so sprite "3" shows 0.1 s later
        // and sprite "0" is back by 0.3 s.
        obstacle.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Player.instance.gameObject });
        Scenes.Frames(0.1f);
        Assert.Equal("3", renderer.sprite.name);
        Scenes.Frames(0.2f);
        Assert.Equal("0", renderer.sprite.name);
    }
}
