using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player in a level. hooks are the hooks it can swing from; HookTriggerScript sets activeHook.
/// </summary>
public class Player : MonoBehaviour
{
    public static Player instance;
    public GameObject[] hooks;
    public HingeJoint2D activeHook;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A granted skip-level reward ends the level as finishing it does.
    /// </summary>
    public void SkipLevel()
    {
        FindObjectOfType<GameLevelController>().NextLevel();
    }

    /// <summary>
    /// The video was not watched to the end: the level starts again.
    /// </summary>
    public void BacktoLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
