using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picture pack asset holding the sprites of one puzzle set.
/// </summary>
[CreateAssetMenu(fileName = "New SpriteList", menuName = "SpriteList")]
public class SpriteList : ScriptableObject
{
    public List<Sprite> tasavir;
}
