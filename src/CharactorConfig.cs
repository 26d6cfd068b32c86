/*
 * Drives a character panel whose horizontal scroll strip has three pages, at normalized positions
 * 0, 0.5 and 1, matched to toggles 0, 1 and 2. The arrow buttons call TurnLeft or TurnRight, which
 * move scrollRect one page through the Turn coroutine. A finished drag calls EndDrag, which snaps
 * thisScrollRect to a page through Attach. Each arrival sets that page's toggle, a localized
 * unlock title and an ADVManager call. Return undoes what LevelMenu.MoreCharacter hides, and
 * CharacterReturn reloads the LevelMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class CharactorConfig : MonoBehaviour {
    /// <summary>
    /// Page toggles by index: 0 for position 0, 1 for 0.5 and 2 for 1, so the array needs at least
    /// three entries.
    /// </summary>
    public Toggle[] tooGroup;
    public GamePlayer player;
    public LineRenderer line;
    public GameObject spriteAni;
    public ScrollRect scrollRect;
    public Animator playerAnim;
    public Animator playerAnimShadow;
    public Text levelNumber;
    public Text unlockTitle;
    /// <summary>
    /// True while Turn is animating; TurnLeft and TurnRight start nothing until it is cleared, so
    /// two button turns never run at once.
    /// </summary>
    bool isMove;
    public ScrollRect thisScrollRect;
    int m_startLevelName = 1;
    /// <summary>
    /// Normalized units per second, scaled by Time.deltaTime: at 60 fps each frame moves 0.025, so
    /// one half-strip page takes about a third of a second.
    /// </summary>
    float scrollSpeed = 1.5f;
    protected void Start() {
        // Controller slots 0 and 1 go to the player and its shadow, so AAManager.instance must
        // exist and hold at least two controllers before this Start runs.
        playerAnim.runtimeAnimatorController = AAManager.instance.controller[0];
        playerAnimShadow.runtimeAnimatorController = AAManager.instance.controller[1];
        if (!AAManager.instance.isADV11005) {
            DCGRewardsAds.LoadRewardAd("Audio&AdManager", "21509");
        }
        scrollRect.horizontalNormalizedPosition = 0.0f;
        m_startLevelName = PlayerPrefs.GetInt("Level", 1);
        // The localized text goes to string.Format with no arguments, so it must contain no braces
        // or placeholders, which would throw FormatException.
        levelNumber.text = string.Format(Localization.Get("IDS_COMMON_30")) + "  " + m_startLevelName.ToString();
    }
    /// <summary>
    /// After player.UpdatePlayer, hides this panel and spriteAni and re-enables the shadow and
    /// player renderers, the line and the trail, which are the same parts LevelMenu.MoreCharacter
    /// turns off.
    /// </summary>
    public void Return() {
        player.UpdatePlayer();
        gameObject.SetActive(false);
        spriteAni.SetActive(false);
        player.shadowSpriteRenderer.enabled = true;
        player.playerSpriteRenderer.enabled = true;
        line.enabled = true;
        player.trail.enabled = true;
    }
    public void CharacterReturn() {
        SceneManager.LoadScene("LevelMenu");
    }
    public void TurnLeft() {
        if (isMove == false) {
            StartCoroutine(Turn(-1));
        }
    }
    public void TurnRight() {
        if (isMove == false) {
            StartCoroutine(Turn(1));
        }
    }
    /// <summary>
    /// Slides scrollRect one page in direction dir, where negative is left and positive is right,
    /// frame by frame, and then pins it exactly onto the page.
    /// </summary>
    IEnumerator Turn(int dir) {
        // At either end there is no page to go to; leaving before isMove is set keeps later
        // presses working.
        if ((scrollRect.horizontalNormalizedPosition <= 0.0f && dir < 0) || (scrollRect.horizontalNormalizedPosition >= 1.0f && dir > 0)) {
            yield break;
        }
        isMove = true;
        if (dir > 0)//右滑
        {
            // Below the middle the next page is the middle one; at 0.5 or more it is the last
            // page, so from exactly 0.5 a right turn goes to 1.
            if (scrollRect.horizontalNormalizedPosition < 0.5f) {
                while (scrollRect.horizontalNormalizedPosition <= 0.5f) {
                    scrollRect.horizontalNormalizedPosition += scrollSpeed * Time.deltaTime;
                    yield return null;
                }
                // The loop overshoots, e.g. 0.49 + 0.025 = 0.515, so this assignment pins the
                // position to 0.5.
                scrollRect.horizontalNormalizedPosition = 0.5f;
                tooGroup[1].isOn = true;
                unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_26"));
                XSingleton<ADVManager>.Instance.Skin_ShowLevels();
            } else {
                while (scrollRect.horizontalNormalizedPosition < 0.999f) {
                    scrollRect.horizontalNormalizedPosition += scrollSpeed * Time.deltaTime;
                    yield return null;
                }
                scrollRect.horizontalNormalizedPosition = 1.0f;
                tooGroup[2].isOn = true;
                unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_27"));
                XSingleton<ADVManager>.Instance.Skin_ShowChallengs();
            }
        } else//左滑
        {
            // At 0.5 or below the target is the first page, so from exactly 0.5 a left turn goes
            // to 0; above 0.5 it returns to the middle.
            if (scrollRect.horizontalNormalizedPosition <= 0.5f) {
                while (scrollRect.horizontalNormalizedPosition > 0.0f) {
                    scrollRect.horizontalNormalizedPosition -= scrollSpeed * Time.deltaTime;
                    yield return null;
                }
                scrollRect.horizontalNormalizedPosition = 0.0f;
                tooGroup[0].isOn = true;
                unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_28"));
                XSingleton<ADVManager>.Instance.Skin_ShowWatch();
            } else {
                while (scrollRect.horizontalNormalizedPosition > 0.5f) {
                    scrollRect.horizontalNormalizedPosition -= scrollSpeed * Time.deltaTime;
                    yield return null;
                }
                scrollRect.horizontalNormalizedPosition = 0.5f;
                tooGroup[1].isOn = true;
                unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_26"));
                XSingleton<ADVManager>.Instance.Skin_ShowLevels();
            }
        }
        // Cleared only once the target page is reached, so presses made during the slide are
        // dropped.
        isMove = false;
    }
    /// <summary>
    /// StopMovement zeroes the scroll rect's inertia, so that velocity does not keep moving the
    /// content while Attach drives the position.
    /// </summary>
    public void EndDrag(PointerEventData eventData) {
        thisScrollRect.StopMovement();
        StartCoroutine(Attach(eventData));
    }
    /// <summary>
    /// Snaps thisScrollRect to a page chosen from the release position and the sign of the last
    /// pointer delta, with the same per-frame step and the same toggle, title and ADVManager
    /// updates as Turn.
    /// </summary>
    IEnumerator Attach(PointerEventData eventData) {
        // A negative x delta leans toward the higher page: below 0.1 it goes to 0, from 0.1 to
        // under 0.5 it goes to 0.5, from 0.5 to under 0.6 it goes to 0.5, and from 0.6 up it goes
        // to 1, so a release at 0.3 slides up to the middle page.
        if (eventData.delta.x < 0) {
            if (thisScrollRect.horizontalNormalizedPosition < 0.5f) {
                if (thisScrollRect.horizontalNormalizedPosition < 0.1f) {
                    while (thisScrollRect.horizontalNormalizedPosition > 0.0f) {
                        thisScrollRect.horizontalNormalizedPosition -= scrollSpeed * Time.deltaTime;
                        yield return null;
                    }
                    thisScrollRect.horizontalNormalizedPosition = 0.0f;
                    tooGroup[0].isOn = true;
                    unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_28"));
                    XSingleton<ADVManager>.Instance.Skin_ShowWatch();
                } else {
                    while (thisScrollRect.horizontalNormalizedPosition <= 0.5f) {
                        thisScrollRect.horizontalNormalizedPosition += scrollSpeed * Time.deltaTime;
                        yield return null;
                    }
                    thisScrollRect.horizontalNormalizedPosition = 0.5f;
                    tooGroup[1].isOn = true;
                    unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_26"));
                    XSingleton<ADVManager>.Instance.Skin_ShowLevels();
                }
            } else {
                if (thisScrollRect.horizontalNormalizedPosition < 0.6f) {
                    while (thisScrollRect.horizontalNormalizedPosition > 0.5f) {
                        thisScrollRect.horizontalNormalizedPosition -= scrollSpeed * Time.deltaTime;
                        yield return null;
                    }
                    thisScrollRect.horizontalNormalizedPosition = 0.5f;
                    tooGroup[1].isOn = true;
                    unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_26"));
                    XSingleton<ADVManager>.Instance.Skin_ShowLevels();
                } else {
                    while (thisScrollRect.horizontalNormalizedPosition <= 0.999f) {
                        thisScrollRect.horizontalNormalizedPosition += scrollSpeed * Time.deltaTime;
                        yield return null;
                    }
                    thisScrollRect.horizontalNormalizedPosition = 1.0f;
                    tooGroup[2].isOn = true;
                    unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_27"));
                    XSingleton<ADVManager>.Instance.Skin_ShowChallengs();
                }
            }
        } else {
            // A zero or positive delta leans toward the lower page: above 0.9 it goes to 1, above
            // 0.4 up to 0.9 it goes to 0.5, and at 0.4 or less it goes to 0, so a release at 0.3
            // slides back to the first page.
            if (thisScrollRect.horizontalNormalizedPosition > 0.5f) {
                if (thisScrollRect.horizontalNormalizedPosition > 0.9f) {
                    while (thisScrollRect.horizontalNormalizedPosition < 0.999f) {
                        thisScrollRect.horizontalNormalizedPosition += scrollSpeed * Time.deltaTime;
                        yield return null;
                    }
                    thisScrollRect.horizontalNormalizedPosition = 1.0f;
                    tooGroup[2].isOn = true;
                    unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_27"));
                    XSingleton<ADVManager>.Instance.Skin_ShowChallengs();
                } else {
                    while (thisScrollRect.horizontalNormalizedPosition > 0.5f) {
                        thisScrollRect.horizontalNormalizedPosition -= scrollSpeed * Time.deltaTime;
                        yield return null;
                    }
                    thisScrollRect.horizontalNormalizedPosition = 0.5f;
                    tooGroup[1].isOn = true;
                    unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_26"));
                    XSingleton<ADVManager>.Instance.Skin_ShowLevels();
                }
            } else {
                if (thisScrollRect.horizontalNormalizedPosition > 0.4f) {
                    while (thisScrollRect.horizontalNormalizedPosition < 0.5f) {
                        thisScrollRect.horizontalNormalizedPosition += scrollSpeed * Time.deltaTime;
                        yield return null;
                    }
                    thisScrollRect.horizontalNormalizedPosition = 0.5f;
                    tooGroup[1].isOn = true;
                    unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_26"));
                    XSingleton<ADVManager>.Instance.Skin_ShowLevels();
                } else {
                    while (thisScrollRect.horizontalNormalizedPosition > 0.0f) {
                        thisScrollRect.horizontalNormalizedPosition -= scrollSpeed * Time.deltaTime;
                        yield return null;
                    }
                    thisScrollRect.horizontalNormalizedPosition = 0.0f;
                    tooGroup[0].isOn = true;
                    unlockTitle.text = string.Format(Localization.Get("IDS_COMMON_28"));
                    XSingleton<ADVManager>.Instance.Skin_ShowWatch();
                }
            }
        }
    }
}
