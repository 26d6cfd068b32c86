/*
 * Runs the in-level pause menu. Scene numbers below 1000 count as levels and others as challenges,
 * which chooses the ADVManager call made on showing, pausing, continuing and returning. Pause
 * freezes play with Time.timeScale 0 and swaps the pause button for return and continue, and
 * Continue reverses both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePause : MonoBehaviour {
    public Button pauseButton;
    public Button returnButton;
    public Button continueButton;
    public Text levelComplete;
    public Button ads;
    public Image posProgress;

    int sceneNumber;
    EnterScene enterSc;
    protected void Start() {
        enterSc = FindObjectOfType<EnterScene>();
        if (!AAManager.instance.isADV11003) {
            DCGRewardsAds.LoadRewardAd("Audio&AdManager", "21507");
        }
        // A non-numeric scene name leaves sceneNumber at 0, so the later handlers take the level
        // branch.
        if (int.TryParse(SceneManager.GetActiveScene().name, out sceneNumber)) {
            if (sceneNumber < 1000) {
                XSingleton<ADVManager>.Instance.Play_ShowLevels();
            } else {
                XSingleton<ADVManager>.Instance.Play_ShowChallengs();
            }
        }
        // IsSkipBtn is false on the first entry to a scene and true on replays of it, so only
        // replays get the ads button. It appears 1.5 s later, and since Invoke counts scaled time,
        // pausing first delays it.
        if (enterSc.IsSkipBtn()) {
            ads.onClick.AddListener(delegate {
                AAManager.instance.PublicPutADVB("21507");
            });
            Invoke("ShowAdsBtn", 1.5f);
        }
    }
    public void Pause() {
        if (sceneNumber < 1000) {
            XSingleton<ADVManager>.Instance.Pause_Clicklevels();
        } else {
            XSingleton<ADVManager>.Instance.Pause_Clickchallenges();
        }
        Time.timeScale = 0.0f;
        pauseButton.gameObject.SetActive(false);
        returnButton.gameObject.SetActive(true);
        continueButton.gameObject.SetActive(true);
    }
    public void Continue() {
        if (sceneNumber < 1000) {
            XSingleton<ADVManager>.Instance.Pause_Keep_Clicklevels();
        } else {
            XSingleton<ADVManager>.Instance.Pause_Keep_Clickchallenges();
        }
        Time.timeScale = 1.0f;
        pauseButton.gameObject.SetActive(true);
        returnButton.gameObject.SetActive(false);
        continueButton.gameObject.SetActive(false);
    }
    public void Return() {
        if (sceneNumber < 1000) {
            XSingleton<ADVManager>.Instance.Pause_Return_Clicklevels();
        } else {
            XSingleton<ADVManager>.Instance.Pause_Return_Clickchallenges();
        }
        // Time.timeScale is left as it is here; LevelMenu.Start sets it back to 1.
        SceneManager.LoadScene("LevelMenu");
    }
    void ShowAdsBtn() {
        ads.gameObject.SetActive(true);
    }
    public void Ads() {
    }
}
