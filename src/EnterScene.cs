/*
 * Counts deaths per scene by parsing the active scene name as an integer, so each scene that uses
 * it needs a numeric name. IsSkipBtn zeroes the count and returns false when the scene differs
 * from the stored one, and it returns true on later calls there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnterScene : MonoBehaviour {
    int sceneNum;
    int deadNum;

    public bool IsSkipBtn() {
        if (sceneNum != int.Parse(SceneManager.GetActiveScene().name)) {
            sceneNum = int.Parse(SceneManager.GetActiveScene().name);
            deadNum = 0;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows an ad and returns false on deaths 2, 5, 8 and so on, where (deadNum - 2) % 3 == 0;
    /// every other death returns true.
    /// </summary>
    public bool IsDeadAD() {
        deadNum++;
        if (deadNum == 2 && !Scripts.Utils.IsAdsRemoved() && AAManager.instance.isADV11002) {
            AAManager.instance.PublicPutADV("21506");
            return false;
        }
        if (deadNum > 2) {
            if ((deadNum - 2) % 3 == 0 && !Scripts.Utils.IsAdsRemoved() && AAManager.instance.isADV11002) {
                AAManager.instance.PublicPutADV("21506");
                return false;
            } else {
                return true;
            }
        } else {
            return true;
        }
    }
}
