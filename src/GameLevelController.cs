using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene names above 1000 are challenge levels, and the name must parse as an integer.
/// </summary>
public class GameLevelController : MonoBehaviour {
    public void NextLevel() {
        string result = SceneManager.GetActiveScene().name;
        int num = int.Parse(result);
        if (num > 1000)
        {
            SceneManager.LoadScene("ChallengComplete");
        } else {
            SceneManager.LoadScene("LevelComplete");
        }
    }
}
