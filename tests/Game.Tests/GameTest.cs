/*
 * Sets up every game test: the constructor resets the host, the ad SDK and both singletons and
 * redirects console output to a per-test writer. The helpers start the ad manager, find
 * components, and wire and open the character gallery. Tests share static state (host objects,
 * PlayerPrefs, Time, the singletons and Console), so parallel runs are turned off for the
 * assembly. OpenGallery opens the menu and wires the gallery into the menu's panel before it calls
 * MoreCharacter and runs frames.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from no objects, empty PlayerPrefs and a fresh ad SDK, and reads what the game
/// logs. Scenes are built by the start's own builders (Scenes).
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Receives all console output, including the stub Debug.Log text, so tests can search what the
    /// game logged.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Host.Reset();
        DCGAds.Reset();
        // These statics would otherwise still point at objects from the previous test.
        AAManager.instance = null;
        Player.instance = null;
        // Console.SetOut affects the whole process, which is another reason tests must not run in
        // parallel.
        System.Console.SetOut(log);
    }

    protected string Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }

    /// <summary>The ad manager started, with every slot loaded.</summary>
    protected static AAManager StartAds()
    {
        AAManager manager = Scenes.BuildManager();
        // Two seconds of frames, because AdsTests shows that one second still leaves the slots
        // unloaded.
        Scenes.Frames(2f);
        return manager;
    }

    protected static T Find<T>() where T : Component
    {
        return Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// The gallery in the menu's character panel: pages of watch-video, level and challenge
    /// characters, two each; the second character of each list says how it unlocks.
    /// </summary>
    protected static CharactorConfig BuildGallery(LevelMenu menu)
    {
        GameObject panel = menu.characterPanel;
        CharactorConfig config = panel.AddComponent<CharactorConfig>();
        // The order is video, levels, challenges; GalleryTests treats tooGroup[1] as the level
        // page.
        config.tooGroup = new[] { Scenes.Part<Toggle>(panel, "Watch"), Scenes.Part<Toggle>(panel, "Levels"), Scenes.Part<Toggle>(panel, "Challenges") };
        config.player = menu.player;
        config.line = menu.line;
        config.spriteAni = menu.spriteAni;
        // One ScrollRect fills both fields, so page buttons and drags move the same position.
        config.scrollRect = config.thisScrollRect = Scenes.Part<ScrollRect>(panel, "Scroll");
        config.playerAnim = Scenes.Part<Animator>(panel, "Preview");
        config.playerAnimShadow = Scenes.Part<Animator>(panel, "PreviewShadow");
        config.levelNumber = Scenes.Part<Text>(panel, "LevelNumber");
        config.unlockTitle = Scenes.Part<Text>(panel, "Title");
        Text scribe = Scenes.Part<Text>(panel, "Scribe");
        foreach (CharacterType type in new[] { CharacterType.WatchVideo, CharacterType.NormalLevel, CharacterType.Challenge })
        {
            CharacterIniter initer = Scenes.Part<CharacterIniter>(panel, type.ToString());
            initer.type = type;
            initer.elements = new CharacterElement[2];
            for (int i = 0; i < initer.elements.Length; i++)
            {
                // A name such as "NormalLevel 1" is the enum name plus the index. It is reused for
                // that element's sprites and controllers, which the tests compare against.
                string name = type + " " + i;
                CharacterElement element = Scenes.Part<CharacterElement>(initer.gameObject, name);
                element.gameObject.AddComponent<Button>();
                element.gameObject.AddComponent<Image>();
                element.Unlock = Scenes.Art<Sprite>("unlocked");
                element.Selected = Scenes.Art<Sprite>("selected");
                // Element 0 gets (0, 0, 1) and element 1 gets (1, 0, 1).
                element.trailColor = new Color(i, 0, 1);
                element.playerSprites = new[] { Scenes.Art<Sprite>(name) };
                element.shadowSprites = new[] { Scenes.Art<Sprite>(name + " shadow") };
                element.controller = new[] { Scenes.Art<RuntimeAnimatorController>(name), Scenes.Art<RuntimeAnimatorController>(name + " shadow") };
                element.unlockImage = Scenes.Part<Image>(element.gameObject, "Lock");
                element.ani = config.playerAnim;
                element.aniShadow = config.playerAnimShadow;
                element.scribe = scribe;
                // Element 1's hint is what GalleryTests later finds in the shared scribe after
                // "Unlock: ".
                Scenes.Part<Text>(element.gameObject, "Hint").text = i == 0 ? "" : "hint " + name;
                initer.elements[i] = element;
            }
        }
        return config;
    }

    /// <summary>The menu with its gallery, opened once so the gallery has started.</summary>
    protected static CharactorConfig OpenGallery()
    {
        Scenes.Open("LevelMenu");
        LevelMenu menu = Find<LevelMenu>();
        CharactorConfig config = BuildGallery(menu);
        menu.MoreCharacter();
        // A short run of frames lets the gallery's start-up logic run before a test reads it.
        Scenes.Frames(0.1f);
        return config;
    }

    protected static CharacterIniter Initer(CharactorConfig gallery, CharacterType type)
    {
        // Searches only the direct children of the gallery's object, where the initers were made
        // as parts of the panel. Returns null if no initer has the type.
        for (int i = 0; i < gallery.transform.childCount; i++)
        {
            CharacterIniter initer = gallery.transform.GetChild(i).GetComponent<CharacterIniter>();
            if (initer != null && initer.type == type) return initer;
        }
        return null;
    }
}
