/*
 * Swaps this object's sprites by hand for 0.25 s after a Player-tagged object hits it, with the
 * Animator turned off in Start. Each hit restarts at frame 2, and off then restores sprite 0.
 */
using UnityEngine;

public class Animation : MonoBehaviour 
{
	public bool isCollided = false;
	SpriteRenderer spRenderer;
	public Sprite[] sprites;
	public bool loop = false;

	Animator animator = null;

	int frames = 0;

	float deltaTime = 0;
	float frameSecond = 0.05f;

	void Start () 
	{
		isCollided = false;
		spRenderer = GetComponent<SpriteRenderer> ();
		animator = GetComponent<Animator> ();
		animator.enabled = false;
	}
	
	void Update () 
	{
		if (isCollided) 
		{
			animations ();
		}
	}

	void animations()
	{
		deltaTime += Time.deltaTime;
		// A slow frame can advance several steps; 0.12 s accumulated gives two 0.05 s steps.
		// Without loop, the index stops at the last sprite.
		while (deltaTime >= frameSecond) 
		{
			deltaTime -= frameSecond;
			if (loop) 
			{
				frames = frames % sprites.Length;
			} 
			else if (frames >= sprites.Length) 
			{
				frames = sprites.Length - 1;
			}
			spRenderer.sprite = sprites [frames];
			frames++;
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Player") 
		{
			frames = 2;
			isCollided = true;
			Invoke ("off", 0.25f);
		}
	}
	private void off()
	{
		isCollided = false;
		spRenderer.sprite = sprites [0];
	}
}
