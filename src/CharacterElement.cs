/*
 * Drives one button in a character selection list. Its lock state comes from a PlayerPrefs key
 * built from the owning CharacterIniter's type prefix and the button's sibling index, with the
 * first normal character always unlocked. Selecting previews the character and reports the click;
 * a locked watch-video entry registers itself as AAManager.watchToLock and requests the rewarded
 * ad in slot "21509", and SetTVADVUnLock later saves the key and refreshes. Selecting an unlocked
 * entry copies its animators, sprites and trail color into AAManager and saves its key as
 * CharacterName.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class CharacterElement : MonoBehaviour
{
    public CharacterIniter characterIniter;

    public Sprite Unlock;
    public Sprite Selected;

	public Color trailColor;

    public Sprite[] playerSprites;
    public Sprite[] shadowSprites;

    public Image unlockImage;
    public Animator ani;
    public Animator aniShadow;
    public Text scribe;

    public RuntimeAnimatorController[] controller;
    private bool unlock;
	private bool isWatch;
	private Button button;
	private Image buttonImage;
    private string scribeString;
    private string unlockName;
    private readonly string normalLevelPrefix = "nlLevel";
    private readonly string challengePrefix = "chLevel";
    private readonly string watchVideoPrefix = "wvLevel";

	protected void Start()
	{
		button = GetComponent<Button>();
		buttonImage = GetComponent<Image>();
        // Captured before InitLockState hides the label, because GetComponentInChildren skips
        // inactive objects by default, so Selecte still has the description.
        var t = GetComponentInChildren<Text>();
        if(t != null)
        {
            scribeString = t.text;

        }
        Init();
	}

	public void Init()
	{
		InitLockState();

		button.onClick.AddListener(delegate { Selecte(); });
	}

	private void InitLockState()
	{
		string key = string.Empty;
		switch (characterIniter.type)
		{
			case CharacterType.NormalLevel:
				// The sibling index is the character index, so child order must match the indices
				// CanvasScript unlocks; the fourth child, for example, reads nlLevel3.
				key = normalLevelPrefix + transform.GetSiblingIndex();
				break;
			case CharacterType.Challenge:
				key = challengePrefix + transform.GetSiblingIndex();
				break;
			case CharacterType.WatchVideo:
				key = watchVideoPrefix + transform.GetSiblingIndex();
                unlockName = key;
				isWatch = true;
				break;
			default:
				break;
		}

		if (characterIniter.type == CharacterType.NormalLevel && transform.GetSiblingIndex() == 0)
		{
			unlock = true;
		}
		else
		{
			unlock = PlayerPrefs.GetInt(key, 0) > 0;
		}

		// Only the unlocked look is applied; nothing here restores the locked look.
		if (unlock )
		{
			buttonImage.sprite = Unlock;
			unlockImage.enabled = false;
            var title = GetComponentInChildren<Text>();
            if(title)
            {
                title.gameObject.SetActive(false);
            }
		}
	}

    //Change to Unlock Sprite
	public void Deselected()
	{
		buttonImage.sprite = Unlock;
	}

    /// <summary>
    /// Saves the watch-video key recorded in InitLockState and reapplies the unlocked look.
    /// </summary>
    public void SetTVADVUnLock()
    {
        PlayerPrefs.SetInt(unlockName, 1);
        InitLockState();
    }

	public void Selecte()
	{
		// ADVManager receives the one-based position.
		int id = transform.GetSiblingIndex();

		switch (characterIniter.type)
		{
			case CharacterType.NormalLevel:
				ADVManager.Instance.Levels_Skin_Click(id + 1);
                if (!string.IsNullOrEmpty(scribeString)){
                    scribe.text = string.Format(Localization.Get("IDS_COMMON_24")) + scribeString;

                }else{
                    scribe.text = string.Format(Localization.Get("IDS_COMMON_25"));

                }
				break;
			case CharacterType.Challenge:
				ADVManager.Instance.Challenges_Skin_Click(id + 1);
                scribe.text = string.Format(Localization.Get("IDS_COMMON_24")) + scribeString;
				break;
			case CharacterType.WatchVideo:
				ADVManager.Instance.Watch_Skin_Click(id + 1);
                scribe.text = string.Format(Localization.Get("IDS_COMMON_29"));
				break;
			default:
				break;
		}

		// The preview is applied even to locked characters.
		ani.runtimeAnimatorController = controller[0];
		aniShadow.runtimeAnimatorController = controller[1];

		if (!unlock)
		{
			if (isWatch)
			{
				AAManager.instance.watchToLock = this;
                AAManager.instance.PublicPutADVB("21509");
			}
			
			return;
		}

		// From here the choice is committed; CanvasScript restores these two controllers after its
		// unlock dialog.
		AAManager.instance.controller[0] = controller[0];
		AAManager.instance.controller[1] = controller[1];

		// The previous selection gets the unlocked sprite back before this one takes the selected
		// sprite.
		if (characterIniter.lastSelected != null)
		{
			characterIniter.lastSelected.Deselected();
		}
		buttonImage.sprite = Selected;

		characterIniter.lastSelected = this;

		AAManager.instance.playerTrailColor = trailColor;
		AAManager.instance.playerSprites = playerSprites;
		AAManager.instance.shadowSprites = shadowSprites;
		switch (characterIniter.type)
		{
			case CharacterType.NormalLevel:
				PlayerPrefs.SetString("CharacterName", normalLevelPrefix + id.ToString());
				break;
			case CharacterType.Challenge:
				PlayerPrefs.SetString("CharacterName", challengePrefix + id.ToString());
				break;
			case CharacterType.WatchVideo:
				PlayerPrefs.SetString("CharacterName", watchVideoPrefix + id.ToString());
				break;
			default:
				break;
		}
	}
}
