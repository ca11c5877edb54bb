/*
 * Asset holding six story sprites, made from the StoryHa menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Story", menuName = "StoryHa")]

public class ItemStory : ScriptableObject
{
    public Sprite story0;
    public Sprite story1;
    public Sprite story2;
    public Sprite story3;
    public Sprite story4;
    public Sprite story5;
}
