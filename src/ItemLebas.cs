/*
 * Editor-created asset holding six story sprites and two pairs of NiroType and MozuType values,
 * set in the Inspector.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Lebas", menuName = "LebasHa")]
public class ItemLebas : ScriptableObject
{
    public Sprite story0;
    public Sprite story1;
    public Sprite story2;
    public Sprite story3;
    public Sprite story4;
    public Sprite story5;

    /// <summary>
    /// Empty is value zero, so niro fields left unset default to it.
    /// </summary>
    public enum NiroType
    {
        Empty,
        توالی,
        سرعت,
        پاسخ,
        زمان_سوال,
        ساعت_شنی,
        آیتم_برد,
        موشک_یک_خانه
    };

    [Header("Note: Edit tozih lebas dar FamillyScript")]
    public NiroType niro_1;

    /// <summary>
    /// no_categori is value zero, so mozu fields left unset default to it.
    /// </summary>
    public enum MozuType
    {
        no_categori, همه, جورچین, اطلاعات_عمومی,
        جغرافیا, جانداران, خوراکی, فیلم_و_سینما, فرهنگ_و_هنر,
        علم_و_تکنولوژی, مذهبی, موسیقی, ادبیات, ورزش, تاریخ
    };

    public MozuType mozu_1;

    [Space]

    public NiroType niro_2;

    public MozuType mozu_2;
}
