/*
 * Keeps one AAManager across scenes that initializes the DCG ad SDK, subscribes to its reward and
 * interstitial events, and loads two interstitial slots and three reward slots after a 1.5 s
 * delay. Each load success sets that slot's isADV flag. PublicPutADV and PublicPutADVB wait 0.2 s
 * and show a slot only if its flag is set. On close, a handler clears the flag, acts on the
 * outcome and requests the same slot again, so the flag turns true again only after the next load
 * success. The class also holds character sprite data and a call counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Scripts;

/// <summary>
/// Groups the sprite, trail sprite and animator controller arrays for one character set; the
/// constructor stores the given array references as they are.
/// </summary>
public class Data
{
    public Sprite[] playerSprites;  //刀客精灵图
    public Sprite[] shadowSprites;  //刀客残影精灵图
    public RuntimeAnimatorController[] controller;  //刀客动画控制器

    public Data(Sprite[] pplayerSprites, Sprite[] pshadowSprites, RuntimeAnimatorController[] pcontroller)  //构造函数
    {
        playerSprites = pplayerSprites;
        shadowSprites = pshadowSprites;
        controller = pcontroller;
    }
}

public class AAManager : MonoBehaviour
{
    public static AAManager instance = null;    //静态对象，方便脚本引用AAManager
    public string unityAdID = "YOUR_UNITY_AD_ID";
    public Sprite[] playerSprites;  //刀客精灵图
    public Sprite[] shadowSprites;  //刀客残影精灵图
    public RuntimeAnimatorController[] controller;  //刀客动画控制器
    public Color playerTrailColor;  // 刀客残影的颜色
    public List<Data> watchVideo;
    public List<Data> normalLevel;  //普通关卡袭击者人物组
    public List<Data> challengeLevel;  //挑战关卡袭击者人物组

    /// <summary>
    /// One ready flag per slot: 11001 and 11002 belong to interstitial slots 21505 and 21506, and
    /// 11003 to 11005 to reward slots 21507 to 21509.
    /// </summary>
    public bool isADV11001 = false;
    public bool isADV11002 = false;
    public bool isADV11003 = false;
    public bool isADV11004 = false;
    public bool isADV11005 = false;

    /// <summary>
    /// Counter advanced only by SetAdvOne.
    /// </summary>
    public int countNum;
    public int levelNum;

    /// <summary>
    /// Slot 21509 unlocks watchToLock when rewarded, and slot 21508 writes watchName as a
    /// PlayerPrefs key, so each must be assigned before its ad closes.
    /// </summary>
    public CharacterElement watchToLock; //需要解锁是人物
    public string watchName; //需要解锁是人物名称

    void Awake()
    {
        watchVideo = new List<Data>();
        normalLevel = new List<Data>();
        challengeLevel = new List<Data>();
        // Only the first AAManager becomes instance; one made by loading its scene again is
        // destroyed before it subscribes to the ad events.
        if (instance == null)
        {
            instance = this;    //指向本身
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        // Keeping the object alive keeps its event subscriptions and flags through scene loads,
        // such as the LevelMenu load after slot 21508.
        DontDestroyOnLoad(gameObject);   //过场景不销毁
    }

    private void Start()
    {
        gameObject.GetOrAddComponent<TalkingDataBehaviour>();
        DCGAds.InitializeSDK("Audio&AdManager", "YOUR_APP_ID", "YOUR_APP_KEY", string.Empty, string.Empty);

        // 激励视频
        DCGRewardsAds.onLoadSuccessHandler += rewardAdOnLoadSuccess;
        DCGRewardsAds.onLoadErrorHandler += rewardAdOnLoadError;
        DCGRewardsAds.onShowHandler += rewardAdOnShowStart;
        DCGRewardsAds.onCloseHandler += rewardAdOnShowFinish;
        DCGRewardsAds.onShowErrorHandler += rewardAdOnShowError;

        // 插屏
        DCGInterstitialAds.onLoadSuccessHandler += interAdOnLoadSuccess;
        DCGInterstitialAds.onLoadErrorHandler += interAdOnLoadError;
        DCGInterstitialAds.onCloseHandler += interAdOnClose;
        DCGInterstitialAds.onClickedHandler += interAdOnClicked;

        // No slot is requested here; the first loads happen after the wait in StartLoad, and later
        // loads come from the close handlers.
        StartCoroutine(StartLoad());
    }

    IEnumerator StartLoad()
    {
        yield return new WaitForSeconds(1.5f);
        DCGInterstitialAds.LoadAd("Audio&AdManager", "21505");
        DCGInterstitialAds.LoadAd("Audio&AdManager", "21506");

        DCGRewardsAds.LoadRewardAd("Audio&AdManager", "21507");
        DCGRewardsAds.LoadRewardAd("Audio&AdManager", "21508");
        DCGRewardsAds.LoadRewardAd("Audio&AdManager", "21509");
    }

    /// <summary>
    /// Marks a reward slot ready; ids other than the three known slots are logged and ignored.
    /// </summary>
    public void rewardAdOnLoadSuccess(string slotId)
    {
        Utils.Log("rewardAdOnLoadSuccess: " + slotId, "green");
        switch (slotId)
        {
            case "21507":
                print("激励广告加载成功" + slotId);
                isADV11003 = true;
                break;
            case "21508":
                print("激励广告加载成功" + slotId);
                isADV11004 = true;
                break;
            case "21509":
                print("激励广告加载成功" + slotId);
                isADV11005 = true;
                break;
            default:
                break;
        }

    }

    public void rewardAdOnLoadError(string slotId, string errMsg)
    {
    }

    public void rewardAdOnShowStart(string slotId)
    {
    }

    /// <summary>
    /// shouldReward picks the outcome. 21507 always calls Player, either SkipLevel or BacktoLevel.
    /// 21508 stores watchName only when rewarded but loads LevelMenu in both cases. 21509 unlocks
    /// watchToLock only when rewarded. For example, closing 21508 with shouldReward true sets
    /// PlayerPrefs[watchName] to 1 and then loads LevelMenu.
    /// </summary>
    public void rewardAdOnShowFinish(string slotId, bool shouldReward)
    {
        switch (slotId)
        {
            case "21507":
                if (shouldReward)
                {
                    Player.instance.SkipLevel();
                }
                else
                {
                    Player.instance.BacktoLevel();
                }
                isADV11003 = false;
                break;
            case "21508":
                isADV11004 = false;
                if (shouldReward)
                {
                    SetWatchName();
                }
                SceneManager.LoadScene("LevelMenu");
                break;
            case "21509":
                if (shouldReward)
                {
                    watchToLock.SetTVADVUnLock();
                }
                isADV11005 = false;
                break;
            default:
                break;
        }
        // Requests the same slot again for every id, including unknown ones, so its flag can be
        // set by the next load success.
        DCGRewardsAds.LoadRewardAd("Audio&AdManager", slotId);
    }

    /// <summary>
    /// Only logs the error. The slot's flag stays true, so a later PublicPutADVB call for that slot
    /// will try to play it again.
    /// </summary>
    public void rewardAdOnShowError(string slotId, string errMsg)
    {
        Utils.Log("rewardAdOnShowError: " + slotId + ", " + errMsg, "green");
    }

    /// <summary>
    /// Marks an interstitial slot ready; other ids are logged and ignored.
    /// </summary>
    public void interAdOnLoadSuccess(string slotId)
    {
        Utils.Log("interAdOnLoadSuccess: " + slotId, "green");
        switch (slotId)
        {
            case "21505":
                isADV11001 = true;
                break;
            case "21506":
                isADV11002 = true;
                break;
            default:
                break;
        }
    }

    public void interAdOnLoadError(string slotId, string errMsg)
    {
        Utils.Log("interAdOnLoadError: " + slotId + ", " + errMsg, "green");
    }

    public void interAdOnClose(string slotId)
    {

        // Each closed slot's flag is cleared; only slot 21506 starts a level on close.
        switch (slotId)
        {
            case "21505":
                isADV11001 = false;
                break;
            case "21506":
                isADV11002 = false;
                StartLevel();
                break;
            default:
                break;
        }
        // Each closed interstitial is requested again so that it can be shown later.
        DCGInterstitialAds.LoadAd("Audio&AdManager", slotId);
    }

    public void interAdOnClicked(string slotId)
    {
    }
    public void LevelSelection()    //章节关卡选择场景的关卡选择
    {
        SceneManager.LoadScene("LevelSelection");   //跳转到关卡选择场景
    }
    /// <summary>
    /// Scenes are named by level number. A saved Level of 1 to 80 loads that scene, so 12 loads
    /// "12", and 1 is used when nothing is saved. Any higher value picks an int from
    /// Random.Range(25, 80), so 95 loads one of "25" to "79".
    /// </summary>
    void StartLevel()
    {
        int level = PlayerPrefs.GetInt("Level", 1);
        if (level <= 80)
        {
            SceneManager.LoadScene(level.ToString());
        }
        else
        {
            SceneManager.LoadScene(Random.Range(25, 80).ToString());
        }
    }

    /// <summary>
    /// Returns false on every third call. Calls 1 and 2 return true, call 3 returns false, calls 4
    /// and 5 return true, and call 6 returns false.
    /// </summary>
    public bool SetAdvOne()
    {

        countNum++;
        return countNum % 3 != 0;
    }
    /// <summary>
    /// After 0.2 s, shows the interstitial only if its flag is set; otherwise nothing happens and
    /// the caller is not told. Unknown ids are ignored.
    /// </summary>
    IEnumerator PutADV(string Slotid)
    {
        yield return new WaitForSeconds(0.2f);
        switch (Slotid)
        {
            case "21505":
                Utils.Log("21505: " + isADV11001, "green");
                if (isADV11001)
                {
                    DCGInterstitialAds.ShowAd("Audio&AdManager", "21505");
                }
                break;
            case "21506":
                Utils.Log("21506: " + isADV11002, "green");
                if (isADV11002)
                {
                    DCGInterstitialAds.ShowAd("Audio&AdManager", "21506");
                }
                break;
            default:
                break;
        }


    }
    /// <summary>
    /// Same check for reward slots: plays the video only when its flag is set, after the same 0.2 s
    /// wait.
    /// </summary>
    IEnumerator PutADVB(string Slotid)
    {
        yield return new WaitForSeconds(0.2f);
        switch (Slotid)
        {
            case "21507":
                Utils.Log("21507: " + isADV11003, "green");
                if (isADV11003)
                {
                    DCGRewardsAds.PlayRewardAd("Audio&AdManager", "21507");
                }
                break;
            case "21508":
                Utils.Log("21508: " + isADV11004, "green");
                if (isADV11004)
                {
                    DCGRewardsAds.PlayRewardAd("Audio&AdManager", "21508");
                }
                break;
            case "21509":
                Utils.Log("21509: " + isADV11005, "green");
                if (isADV11005)
                {
                    DCGRewardsAds.PlayRewardAd("Audio&AdManager", "21509");
                }
                break;
            default:
                break;
        }
    }
    // 插屏
    public void PublicPutADV(string Slotid)
    {
        // Returns at once; the flag is read 0.2 s later, so a load or close in between changes the
        // result.
        StartCoroutine(PutADV(Slotid));
    }
    // 激励视频
    public void PublicPutADVB(string Slotid)
    {
        StartCoroutine(PutADVB(Slotid));
    }

    /// <summary>
    /// Uses watchName as the PlayerPrefs key, so the name must be set before slot 21508 closes with
    /// a reward.
    /// </summary>
    private void SetWatchName()
    {
        PlayerPrefs.SetInt(watchName, 1); // 观看完视频，解锁皮肤
    }

    public void ShowAds()
    {
          
    }
}
