/*
 * Each LateUpdate, loads every sprite in the Resources sheet "kid/<spriteSheetName>" and swaps the
 * child renderer's current sprite for the same-named one from that sheet.
 */
using UnityEngine;

[System.Serializable]
public class ReSkinJava : MonoBehaviour
{
    public string spriteSheetName;
    public object[] subSprites;

    public ReSkinJava()
    {
        spriteSheetName = "Girl1";
    }

    public virtual void LateUpdate()
    {
        subSprites = Resources.LoadAll("kid/" + spriteSheetName, typeof(Sprite));
        var spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        var spriteName = spriteRenderer.sprite.name;
        // With no name match the sprite stays unchanged; with duplicate names the last match wins.
        foreach (Sprite subSprite in subSprites)
            if (subSprite.name == spriteName) spriteRenderer.sprite = subSprite;
    }

    public virtual void Main()
    {
    }
}
