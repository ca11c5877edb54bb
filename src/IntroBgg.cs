/*
 * Asset holding three background sprites and two parent objects, created from the Intro_Selection
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "New_Intro", menuName = "Intro_Selection")]
public class IntroBgg : ScriptableObject
{
    public Sprite bg0;
    public Sprite bg1;
    public Sprite bg2;

    public GameObject famillyParent;
    public GameObject animParent;
}
