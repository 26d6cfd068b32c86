using UnityEngine;

/// <summary>
/// The character shown in the menu.
/// </summary>
public class GamePlayer : MonoBehaviour
{
    public SpriteRenderer playerSpriteRenderer;
    public SpriteRenderer shadowSpriteRenderer;
    public TrailRenderer trail;

    /// <summary>
    /// Shows the character chosen in the gallery.
    /// </summary>
    public void UpdatePlayer()
    {
        playerSpriteRenderer.sprite = AAManager.instance.playerSprites[0];
        shadowSpriteRenderer.sprite = AAManager.instance.shadowSprites[0];
        trail.startColor = AAManager.instance.playerTrailColor;
    }
}
