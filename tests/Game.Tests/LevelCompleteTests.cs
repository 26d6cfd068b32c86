using UnityEngine;
using Xunit;

/// <summary>
/// Checks the level-complete and challenge-complete screens: saving progress, the Next, Home,
/// Character and level buttons, and character unlocks at set progress values. Finish stores the
/// progress just finished, opens the screen and runs a frame. The screen then raises that key by
/// one and may show an unlock dialog or a video prompt. Buttons are pressed with Scenes.Click, and
/// ads come from the manager that StartAds loads.
/// </summary>
public class LevelCompleteTests : GameTest
{
    /// <summary>The complete screen after finishing the saved level or challenge.</summary>
    static CanvasScript Finish(string scene, string key, int saved)
    {
        // The screen stores one more than this value: 8 becomes 9, and 1007 becomes 1008.
        PlayerPrefs.SetInt(key, saved);
        Scenes.Open(scene);
        Scenes.Frames(0.1f);
        return Find<CanvasScript>();
    }

    [Fact]
    public void Level_complete_saves_the_next_level_and_next_shows_the_interstitial_then_loads_it()
    {
        StartAds();
        Assert.Equal("Level 8", Finish("LevelComplete", "Level", 8).inGameLvlNo.text);
        Assert.Equal(9, PlayerPrefs.GetInt("Level"));

        Scenes.Click("Next");
        // Next does not change the scene at once; the interstitial is shown first, and the next
        // level loads only after its close.
        Assert.Equal("LevelComplete", Scene);
        Scenes.Frames(0.3f);

        Assert.Contains("interstitial 21505 shown", log.ToString());
        Assert.Equal("9", Scene);
    }

    [Fact]
    public void Challenge_complete_saves_and_loads_the_next_challenge()
    {
        StartAds();
        // Challenge progress is stored with 1000 added, so 1007 is shown as Challenge 7.
        Assert.Equal("Challenge 7", Finish("ChallengComplete", "ChallengeLevel", 1007).inGameLvlNo.text);
        Assert.Equal(1008, PlayerPrefs.GetInt("ChallengeLevel"));
        // With this slot flagged as not loaded, Next loads the next challenge at once, with no
        // frames.
        AAManager.instance.isADV11001 = false;

        Scenes.Click("Next");

        Assert.Equal("1008", Scene);
    }

    [Fact]
    public void Level_thresholds_unlock_their_characters_with_a_preview()
    {
        StartAds();
        OpenGallery();
        // Saved level 3 unlocks nlLevel1 and previews it. Closing the dialog puts the default
        // ninja controller back.
        CanvasScript canvas = Finish("LevelComplete", "Level", 3);

        Assert.True(canvas.unlockDialog.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("nlLevel1"));
        Assert.Equal("NormalLevel 1", canvas.player.runtimeAnimatorController.name);
        canvas.unlockButton.OnPointerClick(null);
        Assert.False(canvas.unlockDialog.activeSelf);
        Assert.Equal("ninja", canvas.player.runtimeAnimatorController.name);

        // Saved level 5 is not an unlock value, so no dialog appears.
        Assert.False(Finish("LevelComplete", "Level", 5).unlockDialog.activeSelf);
    }

    [Fact]
    public void Challenge_threshold_unlocks_a_challenge_character_the_gallery_then_shows_unlocked()
    {
        StartAds();
        OpenGallery();
        // Saved challenge 1003 unlocks chLevel0.
        Assert.True(Finish("ChallengComplete", "ChallengeLevel", 1003).unlockDialog.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("chLevel0"));

        // A fresh gallery after the unlock shows challenge element 0 unlocked, while element 1
        // stays locked.
        CharactorConfig gallery = OpenGallery();
        Assert.False(Initer(gallery, CharacterType.Challenge).elements[0].unlockImage.enabled);
        Assert.True(Initer(gallery, CharacterType.Challenge).elements[1].unlockImage.enabled);
    }

    [Fact]
    public void Watch_video_threshold_unlocks_only_after_the_video()
    {
        StartAds();
        OpenGallery();
        // Saved level 4 shows the video prompt but stores wvLevel0 only once the video has been
        // watched.
        CanvasScript canvas = Finish("LevelComplete", "Level", 4);
        Assert.True(canvas.watimage.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("wvLevel0"));

        // Pressing unlock plays the video. Once its close is handled, the key is stored and the
        // menu opens.
        canvas.unlockButton.OnPointerClick(null);
        Scenes.Frames(0.3f);

        Assert.Equal(1, PlayerPrefs.GetInt("wvLevel0"));
        Assert.Equal("LevelMenu", Scene);
    }

    [Fact]
    public void Home_character_and_level_buttons_leave_the_screen()
    {
        StartAds();
        Scenes.Open("LevelComplete");
        Scenes.Click("Home");
        Assert.Equal("LevelMenu", Scene);

        Scenes.Open("LevelComplete");
        Scenes.Click("Character");
        Assert.Equal("MoreCharacter", Scene);

        GameObject root = Scenes.Open("LevelComplete");
        CanvasScript canvas = Find<CanvasScript>();
        // The screen has no prebuilt level buttons, so a button named "12" is wired to
        // LevelButtonClicked.
        Scenes.Wire(root, "12", canvas.LevelButtonClicked);
        Scenes.Click("12");
        // While the string key "12" is unset, the click stays on this screen. Once it is "1", the
        // same click loads scene 12.
        Assert.Equal("LevelComplete", Scene);
        PlayerPrefs.SetString("12", "1");
        Scenes.Click("12");
        Assert.Equal("12", Scene);
    }
}
