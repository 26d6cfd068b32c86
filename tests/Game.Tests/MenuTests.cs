/*
 * Drives the level menu through GameTest's scene helpers and checks what it shows and which scene
 * each click loads. Each test saves progress with PlayerPrefs before opening the scene, then runs
 * frames so the menu has set itself up before any field is read. It clicks buttons by name and
 * reads Scene. Interstitial showings are counted from the inherited log text.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    int Shows()
    {
        // Splitting on the marker gives one more piece than there are markers, so a log holding it
        // twice splits into three pieces and this returns 2.
        return log.ToString().Split("interstitial 21505 shown").Length - 1;
    }

    [Fact]
    public void Menu_shows_progress_and_starts_the_level_after_its_interstitial_closes()
    {
        StartAds();
        PlayerPrefs.SetInt("Level", 20);
        Scenes.Open("LevelMenu");
        Scenes.Frames(0.2f);
        LevelMenu menu = Find<LevelMenu>();
        Assert.Equal("Level 20/40", menu.currentLevelText.text);
        Assert.False(menu.pointA.GetComponent<HingeJoint2D>().useMotor);
        // The saved level 20 shows as "Level 20/40".
        Assert.Equal(menu.pointB.position, menu.line.GetPosition(1));

        Scenes.Click("Start");
        // Straight after the click the menu is still open. The saved level loads only once 0.3
        // seconds of frames have let the interstitial close.
        Assert.Equal("LevelMenu", Scene);
        Scenes.Frames(0.3f);

        Assert.Equal(1, Shows());
        Assert.Equal("20", Scene);
    }

    [Fact]
    public void Start_shows_the_interstitial_on_two_calls_out_of_three_only_while_loaded_and_ads_not_removed()
    {
        StartAds();
        // Expected scene right after each click. "LevelMenu" means an interstitial is holding the
        // menu and "1" means the level loaded at once. Call 1 has isADV11001 cleared, call 3 is
        // the skipped third call, and call 4 has ads removed just now, so only calls 2 and 5 show
        // one.
        string[] sceneAfterClick = { "1", "LevelMenu", "1", "1", "LevelMenu" };
        for (int call = 1; call <= 5; call++)
        {
            Scenes.Open("LevelMenu");
            Scenes.Frames(0.1f);
            if (call == 1) AAManager.instance.isADV11001 = false;
            if (call == 4) PlayerPrefs.SetString(Scripts.Utils.RemoveAdsTimeKey, System.DateTime.UtcNow.Ticks.ToString());
            // A removal time 30 days old no longer suppresses the interstitial on call 5.
            if (call == 5) PlayerPrefs.SetString(Scripts.Utils.RemoveAdsTimeKey, System.DateTime.UtcNow.AddDays(-30).Ticks.ToString());
            Scenes.Click("Start");
            Assert.Equal(sceneAfterClick[call - 1], Scene);
            Scenes.Frames(0.3f);
            // Whichever path was taken, each call ends on level 1.
            Assert.Equal("1", Scene);
        }
        Assert.Equal(2, Shows());
    }

    [Fact]
    public void Past_level_80_start_loads_a_level_from_25_to_79()
    {
        StartAds();
        PlayerPrefs.SetInt("Level", 81);
        // The level is picked afresh on each click, so twenty tries sample the range.
        for (int i = 0; i < 20; i++)
        {
            Scenes.Open("LevelMenu");
            Scenes.Frames(0.1f);
            // Clearing the flag makes Start load at once, so Scene is a level number that can be
            // parsed right after the click.
            AAManager.instance.isADV11001 = false;
            Scenes.Click("Start");
            Assert.InRange(int.Parse(Scene), 25, 79);
        }
    }

    [Fact]
    public void Challenges_unlock_from_level_25_and_start_the_saved_challenge()
    {
        StartAds();
        PlayerPrefs.SetInt("Level", 24);
        Scenes.Open("LevelMenu");
        Scenes.Frames(0.1f);
        Assert.False(Find<LevelMenu>().challengeLevelButton.interactable);

        PlayerPrefs.SetInt("Level", 25);
        // The saved challenge 1004 is shown as "Challenge 4" and loaded as scene "1004".
        PlayerPrefs.SetInt("ChallengeLevel", 1004);
        Scenes.Open("LevelMenu");
        Scenes.Frames(0.1f);
        Assert.Equal("Challenge 4", Find<LevelMenu>().challengeLevelText.text);
        Scenes.Click("Challenge");
        Assert.Equal("1004", Scene);
    }

    [Fact]
    public void Remove_ads_dialog_opens_above_the_menu_and_closes()
    {
        StartAds();
        Scenes.Open("LevelMenu");
        Scenes.Frames(0.1f);
        LevelMenu menu = Find<LevelMenu>();

        menu.NoADS();
        Assert.True(menu.RemoveAdsDialog.activeSelf);
        // The open dialog raises the menu canvas to sorting order 3, and closing it puts the order
        // back to 0.
        Assert.Equal(3, menu.CurrentCanvas.sortingOrder);

        menu.OnRemoveAdsDialogClose();
        Assert.False(menu.RemoveAdsDialog.activeSelf);
        Assert.Equal(0, menu.CurrentCanvas.sortingOrder);
    }
}
