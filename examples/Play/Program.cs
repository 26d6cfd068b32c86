using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game as Unity would: the persistent ad manager, the menu, level 1, the level-complete
/// screen and on to level 2, printing what the game logs and the scene Unity shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.BuildManager();
        Scenes.Open("LevelMenu");
        Scenes.Frames(2f);
        Debug.Log("[menu] " + Object.FindObjectOfType<LevelMenu>().currentLevelText.text);

        Scenes.Click("Start");
        Scenes.Frames(0.5f);

        Player player = Object.FindObjectOfType<Player>();
        player.hooks[0].SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Debug.Log("[level] active hook: " + player.activeHook.name);
        Scenes.Frames(0.5f);
        Object.FindObjectOfType<GameLevelController>().NextLevel();
        Scenes.Follow();
        Scenes.Frames(0.5f);
        Debug.Log("[level complete] " + Object.FindObjectOfType<CanvasScript>().inGameLvlNo.text);

        Scenes.Click("Next");
        Scenes.Frames(0.5f);
    }
}
