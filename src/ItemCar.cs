/*
 * Asset describing a car: type number, two sprites, three 2D positions, a size and a sound.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Car", menuName = "Cars")]
public class ItemCar : ScriptableObject
{
    public int itmType;
    public Sprite itmSprite0;
    public Sprite itmSprite1;
    public Vector2 charkhPos1;
    public Vector2 charkhPos2;
    public Vector2 hooshPos;
    public float sizeChrkh;
    public AudioClip CarSound;

}
