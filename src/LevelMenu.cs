/*
 * Runs the main menu. Start shows the saved level, unlocks the challenge button from level 25, and
 * Update redraws a line between pointA and pointB each frame. StartLevel may first show an
 * interstitial ad; the level then loads from InterAdOnClose once the ad closes, or at once if no
 * ad is shown. MoreCharacter hides the player visuals and opens the character panel that
 * CharactorConfig.Return closes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelMenu : MonoBehaviour {
    public Transform pointA;
    public Transform pointB;
    public LineRenderer line;
    public GamePlayer player;
    public Text currentLevelText;
    public Text challengeLevelText;
    public Button challengeLevelButton;
    public Image unlockChallenge;
    public Sprite trailAngle;
    public GameObject characterPanel;
    public GameObject spriteAni;
    HingeJoint2D joint2D;
    public Button NoAddsBtn;
    public GameObject RemoveAdsDialog;
    public Text RemoveAdsPrice;
    public Canvas CurrentCanvas;
    int m_startLevelName = 1;
    int m_startChallengeLevelName = 1001;

    protected void Awake() {
        XSingleton<ADVManager>.Instance.Home_Show();
    }
    void OnEnable() {
        if (!AAManager.instance.isADV11001) {
            DCGInterstitialAds.LoadAd("Audio&AdManager", "21505");
        }
        NoAddsBtn.gameObject.SetActive(false);
        // Subscribed on enable and removed on disable, so a closing ad never reaches a disabled
        // menu.
        DCGInterstitialAds.onCloseHandler += InterAdOnClose;
    }
    void OnDisable() {
        DCGInterstitialAds.onCloseHandler -= InterAdOnClose;
    }
    void Start() {
        Time.timeScale = 1.0f;
        m_startLevelName = PlayerPrefs.GetInt("Level", 1);
        ShowNum(m_startLevelName);
        if (m_startLevelName >= 25) {
            UnlockChallengeLevel();
        }
        joint2D = pointA.GetComponent<HingeJoint2D>();
        line.startWidth = 0.3f;
        line.endWidth = 0.4f;
        // After 0.1 s the hinge motor on pointA is switched off.
        Invoke("StopMotor", 0.1f);
    }
    void Update() {
        line.SetPosition(0, pointA.position);
        line.SetPosition(1, pointB.position);
    }
    void ShowNum(int num) {
        // Shows progress toward the next multiple of 20 above num: 7 gives 7/20, 25 gives 25/40,
        // and 20 gives 20/40, because integer division makes 20 / 20 + 1 = 2.
        int numShow = 20;
        currentLevelText.text = string.Format(Localization.Get("IDS_COMMON_23")) + " " + num.ToString() + "/" + numShow * (num / numShow + 1);
    }
    void UnlockChallengeLevel() {
        m_startChallengeLevelName = PlayerPrefs.GetInt("ChallengeLevel", 1001);
        // Challenge scenes are numbered from 1001, so % 1000 shows 1001 as 1.
        challengeLevelText.text = string.Format(Localization.Get("IDS_COMMON_22")) + " " + (m_startChallengeLevelName % 1000).ToString();
        challengeLevelButton.interactable = true;
        unlockChallenge.sprite = trailAngle;
    }
    void StopMotor() {
        if (joint2D != null) {
            joint2D.useMotor = false;
        }
    }
    public void StartLevel() {
        XSingleton<ADVManager>.Instance.Start_Clicklevels();
        // When the ad is shown, loading waits for InterAdOnClose; otherwise the level loads here.
        if (AAManager.instance.SetAdvOne() && AAManager.instance.isADV11001 && !Scripts.Utils.IsAdsRemoved()) {
            AAManager.instance.PublicPutADV("21505");
        } else {
            DoStartLevel();
        }
    }

    /// <summary>
    /// Runs for any slot id: it clears isADV11001 only for slot 21505, reloads an ad for the same
    /// slot, and then starts the level.
    /// </summary>
    public void InterAdOnClose(string slotId) {
        if (slotId.Equals("21505")) {
            AAManager.instance.isADV11001 = false;
        }
        DCGInterstitialAds.LoadAd("Audio&AdManager", slotId);
        DoStartLevel();
    }
    void DoStartLevel() {
        // Levels up to 80 load by name; beyond 80 a random level from 25 to 79 loads, because the
        // integer Random.Range excludes its upper bound.
        if (m_startLevelName <= 80) {
            SceneManager.LoadScene(m_startLevelName.ToString());
        } else {
            SceneManager.LoadScene((UnityEngine.Random.Range(25, 80)).ToString());
        }
    }
    public void StartChallengeLevel() {
        XSingleton<ADVManager>.Instance.Start_Clickchallenges();
        // Challenges up to 1080 load by name, and later ones load a random scene from 1019 to
        // 1079.
        if (m_startChallengeLevelName <= 1080) {
            SceneManager.LoadScene(m_startChallengeLevelName.ToString());
        } else {
            SceneManager.LoadScene((UnityEngine.Random.Range(19, 80) + 1000).ToString());
        }
    }
    public void MoreCharacter() {
        XSingleton<ADVManager>.Instance.Skin_Clickhome();
        characterPanel.SetActive(true);
        spriteAni.SetActive(true);
        player.shadowSpriteRenderer.enabled = false;
        player.playerSpriteRenderer.enabled = false;
        line.enabled = false;
        player.trail.enabled = false;
    }
    public void NoADS() {
        RemoveAdsDialogOpen();
    }
    void RemoveAdsDialogOpen() {
        RemoveAdsDialog.gameObject.SetActive(true);
        // Raises this canvas's sorting order to 3 while the dialog is open; closing it resets the
        // order to 0.
        CurrentCanvas.sortingOrder = 3;
    }
    public void OnRemoveAdsClicked() {
        RemoveAdsDialogClose();
    }
    void RemoveAdsDialogClose() {
        RemoveAdsDialog.gameObject.SetActive(false);
        CurrentCanvas.sortingOrder = 0;
    }
    public void OnRemoveAdsDialogClose() {
        RemoveAdsDialogClose();
    }
}
