/*
 * Asset holding a banner's name, text and sprite.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New banner", menuName = "Mybanner")]

public class ItemAd : ScriptableObject
{
    public string Name;
    public string Explain;
    public Sprite bannr;
}
