/*
 * Runs the in-level canvas for normal and challenge levels. Start reads the saved level counter
 * and shows the level number. On milestone levels, UnlockButton and LockHandle pop an unlock
 * dialog, and Start then saves the next counter value. NextLevel either shows the interstitial in
 * slot "21505" and waits for InterAdOnClose, or calls DoNextLevel at once to load the next
 * numbered scene. The other buttons report clicks to ADVManager and change scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasScript : MonoBehaviour
{
    public LevelType levelType;
    private static CanvasScript instance;
    public Text inGameLvlNo;
    public GameObject unlockDialog;
    public Button unlockButton;
    public GameObject watimage;
    public Animator player;
    public Animator shadow;

    /// <summary>
    /// The prefix plus a character index forms the PlayerPrefs unlock key, and LockHandle switches
    /// on these same literal strings, so changing a value here means changing its case label too.
    /// </summary>
    private readonly string watchLevelPrefix = "wvLevel";
    private readonly string normalLevelPrefix = "nlLevel";
    private readonly string challengePrefix = "chLevel";
    private int normalLevel;

    public Button NoAddsBtn;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // The interstitial is preloaded only while isADV11001 is false, and the rewarded ad only
        // while isADV11004 is false.
        if (!AAManager.instance.isADV11001)
        {
            DCGInterstitialAds.LoadAd("Audio&AdManager", "21505");
        }
        if (!AAManager.instance.isADV11004)
        {
            DCGRewardsAds.LoadRewardAd("Audio&AdManager", "21508");
        }
        NoAddsBtn.gameObject.SetActive(!Scripts.Utils.IsAdsRemoved());

        DCGInterstitialAds.onCloseHandler += InterAdOnClose;
    }

    void OnDisable()
    {
        DCGInterstitialAds.onCloseHandler -= InterAdOnClose;
    }

    // Use this for initialization
    void Start()
    {
        // Starts both animators on the character currently chosen in AAManager; LockHandle may
        // replace them with a preview.
        player.runtimeAnimatorController = AAManager.instance.controller[0];
        shadow.runtimeAnimatorController = AAManager.instance.controller[1];

        if (levelType == LevelType.NormalLevel)
        {
            // Defaults to 1 when nothing is saved; the counter is advanced at the end of Start,
            // after the milestone check, so the next Start reads the following level.
            normalLevel = PlayerPrefs.GetInt("Level", 1);
            inGameLvlNo.text = string.Format(Localization.Get("IDS_COMMON_23")) + " " + normalLevel.ToString();

            ADVManager.Instance.Skin_ShowChallengs();
        }
        else
        {
            normalLevel = PlayerPrefs.GetInt("ChallengeLevel", 1001);
            // Challenge counters are stored offset by 1000: a saved 1001 shows as level 1 and is
            // written back as 1002, while a saved 2000 would show as 0.
            normalLevel = normalLevel % 1000;

            inGameLvlNo.text = string.Format(Localization.Get("IDS_COMMON_22")) + " " + normalLevel.ToString();

            ADVManager.Instance.Challenges_Show();
        }
        UnlockButton();
        if (levelType == LevelType.NormalLevel)
        {
            // The counter is written from this count rather than from the loaded scene, so past
            // level 80, where DoNextLevel picks a random scene, the shown number keeps rising to
            // 81, 82 and so on.
            PlayerPrefs.SetInt("Level", normalLevel + 1);
        }
        else
        {
            PlayerPrefs.SetInt("ChallengeLevel", (normalLevel + 1 + 1000));
        }
    }

    void UnlockButton()
    {
        // Normal milestones 3, 6, 10, 15, 20, 30, 45, 55 and 65 unlock normal characters 1 to 9;
        // character 0 needs none because CharacterElement treats it as always unlocked.
        if (levelType == LevelType.NormalLevel)
        {
            if (normalLevel == 3)
            {
                LockHandle(normalLevelPrefix, 1);
            }
            if (normalLevel == 6)
            {
                LockHandle(normalLevelPrefix, 2);
            }
            if (normalLevel == 10)
            {
                LockHandle(normalLevelPrefix, 3);
            }
            if (normalLevel == 15)
            {
                LockHandle(normalLevelPrefix, 4);
            }
            if (normalLevel == 20)
            {
                LockHandle(normalLevelPrefix, 5);
            }
            if (normalLevel == 30)
            {
                LockHandle(normalLevelPrefix, 6);
            }
            if (normalLevel == 45)
            {
                LockHandle(normalLevelPrefix, 7);
            }
            if (normalLevel == 55)
            {
                LockHandle(normalLevelPrefix, 8);
            }
            if (normalLevel == 65)
            {
                LockHandle(normalLevelPrefix, 9);
            }

            // One level after each normal milestone, the matching watch-video character 0 to 8 is
            // offered instead.
            if (normalLevel == 4)
            {
                LockHandle(watchLevelPrefix, 0);
            }
            if (normalLevel == 7)
            {
                LockHandle(watchLevelPrefix, 1);
            }
            if (normalLevel == 11)
            {
                LockHandle(watchLevelPrefix, 2);
            }
            if (normalLevel == 16)
            {
                LockHandle(watchLevelPrefix, 3);
            }
            if (normalLevel == 21)
            {
                LockHandle(watchLevelPrefix, 4);
            }
            if (normalLevel == 31)
            {
                LockHandle(watchLevelPrefix, 5);
            }
            if (normalLevel == 46)
            {
                LockHandle(watchLevelPrefix, 6);
            }
            if (normalLevel == 56)
            {
                LockHandle(watchLevelPrefix, 7);
            }
            if (normalLevel == 66)
            {
                LockHandle(watchLevelPrefix, 8);
            }
        }
        else
        {
            // Challenge milestones use the same levels plus 80, unlocking challenge characters 0
            // to 9.
            if (normalLevel == 3)
            {
                LockHandle(challengePrefix, 0);
            }
            if (normalLevel == 6)
            {
                LockHandle(challengePrefix, 1);
            }
            if (normalLevel == 10)
            {
                LockHandle(challengePrefix, 2);
            }
            if (normalLevel == 15)
            {
                LockHandle(challengePrefix, 3);
            }
            if (normalLevel == 20)
            {
                LockHandle(challengePrefix, 4);
            }
            if (normalLevel == 30)
            {
                LockHandle(challengePrefix, 5);
            }
            if (normalLevel == 45)
            {
                LockHandle(challengePrefix, 6);
            }
            if (normalLevel == 55)
            {
                LockHandle(challengePrefix, 7);
            }
            if (normalLevel == 65)
            {
                LockHandle(challengePrefix, 8);
            }
            if (normalLevel == 80)
            {
                LockHandle(challengePrefix, 9);
            }
        }
    }

    /// <summary>
    /// Shows the unlock dialog and previews the character at index from AAManager's list for this
    /// prefix, which CharacterIniter fills in element order; the list must hold more than index
    /// items or the lookup throws.
    /// </summary>
    void LockHandle(string prefix, int index)
    {
        Scripts.Utils.Log("LockHandle: " + prefix + ", " + index, "green");
        switch (prefix)
        {
            case "nlLevel": // Popup Environment Dialog1
                unlockDialog.gameObject.SetActive(true);
                // Normal and challenge characters are unlocked by saving the key as 1 as soon as
                // the dialog appears, before anything is pressed.
                PlayerPrefs.SetInt(prefix + index.ToString(), 1);
                player.runtimeAnimatorController = AAManager.instance.normalLevel[index].controller[0];
                shadow.runtimeAnimatorController = AAManager.instance.normalLevel[index].controller[1];

                unlockButton.onClick.AddListener(delegate { UnlockButtonClick(); });
                break;
            case "chLevel": // Popup Environment Dialog2
                unlockDialog.gameObject.SetActive(true);
                PlayerPrefs.SetInt(prefix + index.ToString(), 1);
                player.runtimeAnimatorController = AAManager.instance.challengeLevel[index].controller[0];
                shadow.runtimeAnimatorController = AAManager.instance.challengeLevel[index].controller[1];
                unlockButton.onClick.AddListener(delegate { UnlockButtonClick(); });
                break;
            case "wvLevel":              // PopUp Environment Dialog3
                unlockDialog.gameObject.SetActive(true);
                player.runtimeAnimatorController = AAManager.instance.watchVideo[index].controller[0];
                shadow.runtimeAnimatorController = AAManager.instance.watchVideo[index].controller[1];
                // Watch-video keys are not written here; the key is only handed to AAManager as
                // watchName and read to choose the button's behaviour.
                string key = prefix + index.ToString();
                AAManager.instance.watchName = key;
                // While the key is still 0, the badge image is shown and the button also requests
                // the rewarded ad in slot "21508", the slot OnEnable preloads.
                if (PlayerPrefs.GetInt(key, 0) == 0)
                {
                    watimage.SetActive(true);
                    unlockButton.onClick.AddListener(delegate { UnlockButtonClick(); AAManager.instance.PublicPutADVB("21508"); });
                }
                else
                {
                    unlockButton.onClick.AddListener(delegate { UnlockButtonClick(); });
                }
                break;
            default:
                break;
        }
    }

    public void HomeBtn()
    {
        if (levelType == LevelType.NormalLevel)
        {
            ADVManager.Instance.Back_Clicklevels();
        }
        else
        {
            ADVManager.Instance.Back_Clickchallenges();
        }
        SceneManager.LoadScene("LevelMenu");
    }

    public void CharacterBtn()
    {
        if (levelType == LevelType.NormalLevel)
        {
            ADVManager.Instance.Skin_Clicklevels();
        }
        else
        {
            ADVManager.Instance.Skin_Clickchallenges();
        }
        SceneManager.LoadScene("MoreCharacter");
    }

    /// <summary>
    /// Both closing paths restore the animators to AAManager's selected character, undoing
    /// LockHandle's preview.
    /// </summary>
    public void UnlockButtonClick()
    {
        unlockDialog.gameObject.SetActive(false);
        player.runtimeAnimatorController = AAManager.instance.controller[0];
        shadow.runtimeAnimatorController = AAManager.instance.controller[1];
    }

    public void UnlockDialogClosed()
    {
        unlockDialog.gameObject.SetActive(false);
        player.runtimeAnimatorController = AAManager.instance.controller[0];
        shadow.runtimeAnimatorController = AAManager.instance.controller[1];
    }


    // Next Level Button
    public void NextLevel()
    {
        // SetAdvOne is called on every press because it comes first in the condition; the ad path
        // also needs isADV11001 set and ads not removed.
        var usedAdv = AAManager.instance.SetAdvOne() && AAManager.instance.isADV11001 && !Scripts.Utils.IsAdsRemoved();
        if (usedAdv)
        {
            // The scene change is deferred here: InterAdOnClose calls DoNextLevel once the ad
            // closes.
            AAManager.instance.PublicPutADV("21505");  

        }
        else
        {
            DoNextLevel();
        }
    }

    /// <summary>
    /// Runs when any interstitial closes while this canvas is enabled, not only one started by
    /// NextLevel.
    /// </summary>
    public void InterAdOnClose(string slotId)
    {
        if (slotId.Equals("21505"))
        {
            // Clearing the flag makes NextLevel skip the ad on later presses and lets OnEnable
            // preload again.
            AAManager.instance.isADV11001 = false;
        }
        DCGInterstitialAds.LoadAd("Audio&AdManager", slotId);

        DoNextLevel();
    }

    /// <summary>
    /// Scenes are named by number: normal level n loads scene n + 1 and challenge level n loads n +
    /// 1001, so challenge 5 loads scene 1006.
    /// </summary>
    private void DoNextLevel()
    {
        if (levelType == LevelType.NormalLevel)
        {
            if (normalLevel < 80)
                SceneManager.LoadScene((normalLevel + 1).ToString());
            else
            {
                // Integer Random.Range excludes its upper bound, so this picks scene 25 to 79, and
                // the challenge branch 1019 to 1079.
                SceneManager.LoadScene((Random.Range(25, 80)).ToString());
            }
        }
        else
        {
            if (normalLevel < 80)
                SceneManager.LoadScene((normalLevel + 1001).ToString());
            else
            {
                SceneManager.LoadScene((Random.Range(19, 80) + 1000).ToString());
            }
        }
    }

    public void LevelButtonClicked()
    {
        // The selected UI object's name serves both as the PlayerPrefs string key and as the scene
        // name.
        string s = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        if (PlayerPrefs.GetString(s) == "1")
        {

            SceneManager.LoadScene(s);

        }
        else
        {
            print("Need to unlock");
        }
    }

    public void NoADS()
    {
        if (levelType == LevelType.NormalLevel)
        {
            ADVManager.Instance.No_ADS_Clicklevels();
        }
        else
        {
            ADVManager.Instance.No_ADS_Clickchallenges();
        }

    }
}
