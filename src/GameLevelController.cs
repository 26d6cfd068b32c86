/*
 * Picks the completion scene after a level: a numeric scene name above 1000 loads
 * ChallengComplete, and any other loads LevelComplete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLevelController : MonoBehaviour {
    public void NextLevel() {
        int num = int.Parse(SceneManager.GetActiveScene().name);
        if (num > 1000)
        {
            SceneManager.LoadScene("ChallengComplete");
        } else {
            SceneManager.LoadScene("LevelComplete");
        }
    }
}
