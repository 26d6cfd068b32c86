using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: builds each scene's objects the way Unity loads them (inactive, components added,
/// the inspector's fields assigned, then activated), drives frames and clicks buttons. The art is
/// blank placeholders.
/// </summary>
public static class Scenes
{
    public const float Step = 0.1f;
    static GameObject sceneRoot;
    static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

    /// <summary>Runs frames for the given seconds, building each scene the game loads.</summary>
    public static void Frames(float seconds)
    {
        for (float t = 0; t < seconds - Step / 2; t += Step)
        {
            Host.Frame(Step);
            Follow();
        }
    }

    /// <summary>Clicks the active scene's button of that name.</summary>
    public static void Click(string name)
    {
        buttons[name].OnPointerClick(new PointerEventData());
        Follow();
    }

    /// <summary>Loads a scene as the game does and builds it; returns its root object.</summary>
    public static GameObject Open(string name)
    {
        SceneManager.LoadScene(name);
        Follow();
        return sceneRoot;
    }

    /// <summary>Builds the active scene when the game has loaded one since the last build.</summary>
    public static void Follow()
    {
        if (sceneRoot) return;
        string name = SceneManager.GetActiveScene().name;
        int level;
        sceneRoot = Make(name);
        buttons.Clear();
        if (name == "LevelMenu") BuildMenu(sceneRoot);
        else if (name == "LevelComplete") BuildLevelComplete(sceneRoot, LevelType.NormalLevel);
        else if (name == "ChallengComplete") BuildLevelComplete(sceneRoot, LevelType.ChallengeLevel);
        else if (int.TryParse(name, out level)) BuildLevel(sceneRoot);
        sceneRoot.SetActive(true);
        Debug.Log("[scene] " + name);
    }

    /// <summary>An inactive object, as a scene's objects are before they are activated.</summary>
    public static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>A child holding one component, active unless said otherwise.</summary>
    public static T Part<T>(GameObject parent, string name, bool active = true) where T : Component, new()
    {
        GameObject go = Make(name, parent);
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    public static T Art<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    /// <summary>The persistent "Audio&amp;AdManager" object, with the default character.</summary>
    public static AAManager BuildManager()
    {
        GameObject go = Make("Audio&AdManager");
        AAManager manager = go.AddComponent<AAManager>();
        manager.controller = new[] { Art<RuntimeAnimatorController>("ninja"), Art<RuntimeAnimatorController>("ninja shadow") };
        manager.playerSprites = new[] { Art<Sprite>("ninja") };
        manager.shadowSprites = new[] { Art<Sprite>("ninja shadow") };
        manager.playerTrailColor = Color.white;
        go.AddComponent<EnterScene>();
        go.SetActive(true);
        return manager;
    }

    public static LevelMenu BuildMenu(GameObject root)
    {
        LevelMenu menu = root.AddComponent<LevelMenu>();
        menu.pointA = Part<HingeJoint2D>(root, "PointA").transform;
        menu.pointB = Part<Transform>(root, "PointB");
        menu.pointB.position = new Vector3(0, -3, 0);
        menu.line = Part<LineRenderer>(root, "Rope");
        menu.player = Part<GamePlayer>(root, "Player");
        menu.player.playerSpriteRenderer = Part<SpriteRenderer>(root, "PlayerSprite");
        menu.player.shadowSpriteRenderer = Part<SpriteRenderer>(root, "ShadowSprite");
        menu.player.trail = Part<TrailRenderer>(root, "Trail");
        menu.currentLevelText = Part<Text>(root, "CurrentLevel");
        menu.challengeLevelText = Part<Text>(root, "ChallengeLevel");
        menu.challengeLevelButton = Wire(root, "Challenge", menu.StartChallengeLevel);
        menu.challengeLevelButton.interactable = false;
        menu.unlockChallenge = Part<Image>(root, "ChallengeLock");
        menu.trailAngle = Art<Sprite>("unlocked");
        menu.characterPanel = Make("MoreCharacter", root);
        menu.spriteAni = Make("SpriteAni", root);
        menu.NoAddsBtn = Wire(root, "NoAds", menu.NoADS);
        menu.RemoveAdsDialog = Make("RemoveAdsDialog", root);
        menu.RemoveAdsPrice = Part<Text>(menu.RemoveAdsDialog, "Price");
        menu.CurrentCanvas = Part<Canvas>(root, "Canvas");
        Wire(root, "Start", menu.StartLevel);
        return menu;
    }

    /// <summary>A level: the player, two hooks with their markers, the camera, pause and the controller.</summary>
    public static Player BuildLevel(GameObject root)
    {
        Player player = Part<Player>(root, "Player");
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<Collider2D>();
        player.hooks = new GameObject[2];
        for (int i = 0; i < player.hooks.Length; i++)
        {
            HookTriggerScript hook = Part<HookTriggerScript>(root, "Hook" + (i + 1));
            hook.gameObject.AddComponent<HingeJoint2D>();
            hook.transform.position = new Vector3(4 * (i + 1), 3, 0);
            Make("Marker", hook.gameObject);
            player.hooks[i] = hook.gameObject;
        }
        CamFollow cam = Part<CamFollow>(root, "Main Camera");
        cam.gameObject.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        GamePause pause = Part<GamePause>(root, "Pause");
        pause.pauseButton = Wire(root, "Pause", pause.Pause);
        pause.returnButton = Wire(root, "Return", pause.Return, false);
        pause.continueButton = Wire(root, "Continue", pause.Continue, false);
        pause.levelComplete = Part<Text>(root, "LevelText");
        pause.ads = Wire(root, "SkipLevel", pause.Ads, false);
        pause.posProgress = Part<Image>(root, "Progress");
        Part<GameLevelController>(root, "GameLevelController");
        return player;
    }

    public static CanvasScript BuildLevelComplete(GameObject root, LevelType levelType)
    {
        CanvasScript canvas = root.AddComponent<CanvasScript>();
        canvas.levelType = levelType;
        canvas.inGameLvlNo = Part<Text>(root, "LevelNumber");
        canvas.unlockDialog = Make("UnlockDialog", root);
        canvas.unlockButton = Part<Button>(canvas.unlockDialog, "UnlockButton");
        canvas.watimage = Make("WatchImage", canvas.unlockDialog);
        canvas.player = Part<Animator>(root, "Player");
        canvas.shadow = Part<Animator>(root, "Shadow");
        canvas.NoAddsBtn = Wire(root, "NoAds", canvas.NoADS);
        Wire(root, "Next", canvas.NextLevel);
        Wire(root, "Home", canvas.HomeBtn);
        Wire(root, "Character", canvas.CharacterBtn);
        return canvas;
    }

    /// <summary>A button wired as the inspector wires it, found by Click under its name.</summary>
    public static Button Wire(GameObject parent, string name, UnityAction onClick, bool active = true)
    {
        Button button = Part<Button>(parent, name, active);
        button.onClick.AddListener(onClick);
        buttons[name] = button;
        return button;
    }
}
