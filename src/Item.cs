/*
 * Asset holding an item type number and three sprites.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Item", menuName = "Items")]

public class Item : ScriptableObject
{
    public int itmType;
    public Sprite itmSprite0;
    public Sprite itmSprite1;
    public Sprite itmSprite2;
}
