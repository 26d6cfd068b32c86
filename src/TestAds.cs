/*
 * Test screen that wires optional buttons to the SdkTools AdsManager. Awake initializes the
 * manager, and Start then adds click listeners. Only the two interstitial buttons do anything,
 * loading and showing slot 21505.
 */
using UnityEngine;
using UnityEngine.UI;
using SdkTools;

public class TestAds : MonoBehaviour
{
    public Button LoadRewardAdsBtn;
    public Button ShowRewardAdsBtn;
    public Button ShowBannerAds;
    public Button LoadInterstitialAdsBtn;
    public Button ShowInterstitialAdsBtn;

    private void Awake()
    {
        // Done in Awake so the manager is set up before any listener added in Start can fire.
        AdsManager.Instance.Init();
    }

    void Start()
    {
        // Every button is optional; an unassigned one gets no listener and the rest still work.
        if (LoadRewardAdsBtn != null)
        {
            LoadRewardAdsBtn.onClick.AddListener(OnLoadRewardAdsClick);
        }
        if (ShowRewardAdsBtn != null)
        {
            ShowRewardAdsBtn.onClick.AddListener(OnShowRewardAdsClick);
        }
        if (ShowBannerAds != null)
        {
            ShowBannerAds.onClick.AddListener(OnShowBannerAdsClick);
        }
        if (LoadInterstitialAdsBtn != null)
        {
            LoadInterstitialAdsBtn.onClick.AddListener(OnLoadInterstitialAdsClick);
        }
        if (ShowInterstitialAdsBtn != null)
        {
            ShowInterstitialAdsBtn.onClick.AddListener(OnShowInterstitialAdsClick);
        }
    }

    private void OnLoadRewardAdsClick()
    {
    }

    private void OnShowRewardAdsClick()
    {
    }

    private void OnShowBannerAdsClick()
    {
    }

    private void OnLoadInterstitialAdsClick()
    {
        AdsManager.Instance.LoadInterstitialAds("21505");
    }

    private void OnShowInterstitialAdsClick()
    {
        AdsManager.Instance.ShowInterstitialAds("21505");
    }
}
