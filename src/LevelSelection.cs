//LevelSelection Script
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour {
    public GameObject[] levels;
    void Start() {
        unlockLevels();
    }
    public void levelSelection() {
        SceneManager.LoadScene("LevelSelection");
    }
    /// <summary>
    /// Key "0" is always set to "1", so the first button is enabled; button i is enabled and white
    /// when key i holds "1", and disabled and gray otherwise.
    /// </summary>
    void unlockLevels() {
        PlayerPrefs.SetString("0", "1");
        for (int i = 0; i < levels.Length; i++) {
            if (PlayerPrefs.GetString(i.ToString()) == "1") {
                levels[i].GetComponent<Button>().enabled = true;
                levels[i].GetComponent<Image>().color = Color.white;
            } else {
                levels[i].GetComponent<Button>().enabled = false;
                levels[i].GetComponent<Image>().color = Color.gray;
            }
        }
    }

    /// <summary>
    /// The selected object's name must parse as an integer; level N opens only when key N - 1 holds
    /// "1", so button "3" checks key "2", and key "0" from unlockLevels lets level 1 through.
    /// </summary>
    public void LevelButtonClicked() {
        string selectedLevelName = EventSystem.current.currentSelectedGameObject.name;
        if (PlayerPrefs.GetString((int.Parse(selectedLevelName) - 1).ToString()) == "1") {
            SceneManager.LoadScene(selectedLevelName);
        } else {
            print("Need to unlock");
        }
    }
}
