using UnityEngine.UI;
using UnityEngine;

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

	}

	private void Init()
	{
		for (int i = 0; i < elements.Length; i++)
		{
			elements[i].characterIniter = this;
		}
	}
}
