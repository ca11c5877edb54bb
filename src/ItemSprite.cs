/*
 * Asset wrapping one sprite reference, created from the SpriteHolder menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Sprite", menuName = "SpriteHolder")]
public class ItemSprite : ScriptableObject
{
    public Sprite itmSprite;
}
