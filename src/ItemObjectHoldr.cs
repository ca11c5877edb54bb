/*
 * Asset wrapping one prefab reference, created from the ObjectHolder menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New ObjHolder", menuName = "ObjectHolder")]
public class ItemObjectHoldr : ScriptableObject
{
    public GameObject prefab;
}
