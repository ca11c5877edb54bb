/*
 * Asset holding three sprites and two GameObject references, created through the editor's
 * "IntroSelection" asset menu entry.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "New Intro", menuName = "IntroSelection")]
public class IntroBg : ScriptableObject
{
    public Sprite bg0;
    public Sprite bg1;
    public Sprite bg2;

    public GameObject famillyParent;
    public GameObject animParent;

}
