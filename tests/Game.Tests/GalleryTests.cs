using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Exercises the character gallery built by GameTest.BuildGallery: selecting characters, previewing
/// locked ones, unlocking a video character, the page buttons and drag snapping. Clicks go through
/// Button.OnPointerClick, and Scenes.Frames runs the timed work that moves pages and handles ad
/// closes. Results are read from PlayerPrefs, from AAManager.instance's selection fields and from
/// the gallery's UI parts.
/// </summary>
public class GalleryTests : GameTest
{
    [Fact]
    public void Selecting_an_unlocked_character_makes_it_the_players_and_return_shows_it_on_the_menu()
    {
        StartAds();
        // Set before the gallery starts, so level character 1 shows as unlocked and its lock image
        // is hidden.
        PlayerPrefs.SetInt("nlLevel1", 1);
        CharactorConfig gallery = OpenGallery();
        CharacterIniter levels = Initer(gallery, CharacterType.NormalLevel);
        Assert.False(levels.elements[1].unlockImage.enabled);

        // Clicking element 0 and then element 1 checks that the new choice gets the selected
        // sprite and the old one goes back to the unlocked sprite.
        levels.elements[0].GetComponent<UnityEngine.UI.Button>().OnPointerClick(null);
        levels.elements[1].GetComponent<UnityEngine.UI.Button>().OnPointerClick(null);

        Assert.Equal("nlLevel1", PlayerPrefs.GetString("CharacterName"));
        Assert.Equal("NormalLevel 1", AAManager.instance.controller[0].name);
        // BuildGallery gives element i the trail colour (i, 0, 1), so element 1 gives (1, 0, 1).
        Assert.Equal(new Color(1, 0, 1), AAManager.instance.playerTrailColor);
        Assert.Equal("selected", levels.elements[1].GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("unlocked", levels.elements[0].GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("Unlock: hint NormalLevel 1", levels.elements[1].scribe.text);

        gallery.Return();
        LevelMenu menu = Find<LevelMenu>();
        Assert.False(menu.characterPanel.activeSelf);
        Assert.Equal("NormalLevel 1", menu.player.playerSpriteRenderer.sprite.name);
        Assert.True(menu.player.trail.enabled);
    }

    [Fact]
    public void Locked_characters_preview_but_stay_unselected_and_a_watched_video_unlocks_a_video_character()
    {
        StartAds();
        CharactorConfig gallery = OpenGallery();
        // With no challenge key stored, element 1 is locked. Clicking it changes the preview
        // animator, but the manager keeps its default ninja controller.
        CharacterElement locked = Initer(gallery, CharacterType.Challenge).elements[1];
        locked.GetComponent<UnityEngine.UI.Button>().OnPointerClick(null);
        Assert.Equal("Challenge 1", gallery.playerAnim.runtimeAnimatorController.name);
        Assert.Equal("ninja", AAManager.instance.controller[0].name);

        CharacterElement video = Initer(gallery, CharacterType.WatchVideo).elements[1];
        // The first click uses a skipped video: the scribe shows the prompt at once, and after the
        // close the lock is still shown.
        DCGRewardsAds.skipVideo = true;
        video.GetComponent<UnityEngine.UI.Button>().OnPointerClick(null);
        Assert.Equal("Watch a video to unlock", video.scribe.text);
        Scenes.Frames(0.3f);
        Assert.True(video.unlockImage.enabled);

        // A watched video stores wvLevel1 = 1 and hides the lock. It does not select the
        // character, so CharacterName stays empty.
        DCGRewardsAds.skipVideo = false;
        video.GetComponent<UnityEngine.UI.Button>().OnPointerClick(null);
        Scenes.Frames(0.3f);

        Assert.Equal(1, PlayerPrefs.GetInt("wvLevel1"));
        Assert.False(video.unlockImage.enabled);
        Assert.Equal("", PlayerPrefs.GetString("CharacterName"));
    }

    [Fact]
    public void Page_buttons_move_one_page_at_a_time_and_stop_at_the_edges()
    {
        StartAds();
        CharactorConfig gallery = OpenGallery();
        Assert.Equal("Your level  1", gallery.levelNumber.text);

        // Turning left from the first page leaves the position at 0.
        gallery.TurnLeft();
        Scenes.Frames(1f);
        Assert.Equal(0f, gallery.scrollRect.horizontalNormalizedPosition);

        // Two presses before any frame runs move only one page, so the position reaches 0.5 and
        // not 1.
        gallery.TurnRight();
        gallery.TurnRight();
        Scenes.Frames(1f);
        Assert.Equal(0.5f, gallery.scrollRect.horizontalNormalizedPosition);
        // The three pages sit at positions 0, 0.5 and 1 and match tooGroup's order: video, levels,
        // challenges.
        Assert.True(gallery.tooGroup[1].isOn);
        Assert.Equal("Level ninjas", gallery.unlockTitle.text);

        gallery.TurnRight();
        Scenes.Frames(1f);
        Assert.Equal(1f, gallery.scrollRect.horizontalNormalizedPosition);
        Assert.Equal("Challenge ninjas", gallery.unlockTitle.text);

        // Frames between the two left turns let each move finish, so both count.
        gallery.TurnLeft();
        Scenes.Frames(1f);
        gallery.TurnLeft();
        Scenes.Frames(1f);
        Assert.Equal(0f, gallery.scrollRect.horizontalNormalizedPosition);
        Assert.Equal("Video ninjas", gallery.unlockTitle.text);
    }

    /// <summary>
    /// The rows fix the snap thresholds. With a leftward delta, the page becomes 0.5 from 0.1 up
    /// and 1 from 0.6 up. With a rightward delta, the page drops to 0.5 at 0.9 and below, and to 0
    /// at 0.4 and below.
    /// </summary>
    [Theory]
    [InlineData(-1f, 0.09f, 0f)]
    [InlineData(-1f, 0.1f, 0.5f)]
    [InlineData(-1f, 0.59f, 0.5f)]
    [InlineData(-1f, 0.6f, 1f)]
    [InlineData(1f, 0.91f, 1f)]
    [InlineData(1f, 0.9f, 0.5f)]
    [InlineData(1f, 0.41f, 0.5f)]
    [InlineData(1f, 0.4f, 0f)]
    public void A_drag_snaps_to_the_page_its_thresholds_give(float deltaX, float from, float page)
    {
        StartAds();
        CharactorConfig gallery = OpenGallery();
        gallery.thisScrollRect.horizontalNormalizedPosition = from;

        gallery.EndDrag(new PointerEventData { delta = new Vector2(deltaX, 0) });
        Scenes.Frames(1f);

        Assert.Equal(page, gallery.thisScrollRect.horizontalNormalizedPosition);
    }
}
