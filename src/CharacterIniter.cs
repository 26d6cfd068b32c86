using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the elements of one character type and the last one selected, so it can be deselected.
/// </summary>
public class CharacterIniter : MonoBehaviour
{
	public CharacterType type; 
	public CharacterElement[] elements;
	public CharacterElement lastSelected;
	protected void Start()
	{
		Init();
	}

	/// <summary>
	/// Also refills AAManager's list of this type, in element order, so the index in a key such as
	/// "nlLevel3" finds that element's character.
	/// </summary>
	private void Init()
	{
		List<Data> list = type == CharacterType.NormalLevel ? AAManager.instance.normalLevel
			: type == CharacterType.Challenge ? AAManager.instance.challengeLevel : AAManager.instance.watchVideo;
		list.Clear();
		for (int i = 0; i < elements.Length; i++)
		{
			elements[i].characterIniter = this;
			list.Add(new Data(elements[i].playerSprites, elements[i].shadowSprites, elements[i].controller));
		}
	}
}
