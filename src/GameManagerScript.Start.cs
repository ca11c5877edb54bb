using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class GameManagerScript : MonoBehaviour
{
    #region Scene
    public Transform QuesGrp, QuesGrpTrtb, GoalGrp, ItmGrp, FrstDlog, wnPr, WnItDlog, speakDlg, jooshDlg, offerDlg, GiftEvnt, kmkHaa, Effcts;
    public Transform frstGr, goalGr, familyGrp, FamilCurrnt, akrm, hooshi, AchvPool, coinPool, EventDlg, linEff, txError;
    public GameObject BoostrDlg, HlpDlog, Ss, enrgDlg, Cvr, Dialog, ExitDialog, angosht, cnvs, KmkOvrDlg;
    public Text tmrTx;
    public Slider TmSlid;
    public AudioSource audSource, audSourceEfx;
    public List<AudioClip> allaudio;
    /// <summary>
    /// Hadafs holds one goal picture per fsl. Hadafs_2 holds the special goals' pictures at 0 to 3
    /// and 8 to 11, and one more at 7.
    /// </summary>
    public List<Sprite> Hadafs, Hadafs_2;
    /// <summary>
    /// One topic picture per mozuat entry, in the same order.
    /// </summary>
    public Sprite[] mozuSprite;
    public Color reddd = new Color32(237, 50, 50, 255), sabz = new Color32(72, 196, 84, 255), zardd = new Color32(241, 196, 43, 255);
    public Color naranj = new Color32(241, 130, 43, 255), banfsh = new Color32(162, 63, 253, 255);
    public Color banfshTire = new Color32(86, 36, 140, 255), sabzTire = new Color32(24, 96, 40, 255);
    public Vector2 vecTxErDn;
    #endregion

    #region Settings
    /// <summary>
    /// Topics by letter: a topic letter minus 65 ('A') is its index here, in mozuColor and in
    /// MozuMojaz. "A" is the puzzle topic; the first five are open from the start and ShwMozu opens
    /// the rest in this order.
    /// </summary>
    public string[] mozuat = { "جورچین", "اطلاعات عمومی", "جغرافیا", "جانداران", "خوراکی", "فیلم و سینما", "فرهنگ و هنر", "علم و تکنولوژی", "مذهبی", "موسیقی", "ادبیات", "ورزش", "تاریخ" };
    public char[] MozuMojaz = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M' };
    public Color[] mozuColor = {
        new Color32(76, 205, 197, 255), new Color32(63, 125, 229, 255), new Color32(72, 196, 84, 255), new Color32(155, 162, 78, 255),
        new Color32(241, 163, 43, 255), new Color32(237, 70, 188, 255), new Color32(162, 63, 253, 255), new Color32(50, 192, 189, 255),
        new Color32(180, 99, 62, 255), new Color32(221, 42, 63, 255), new Color32(241, 90, 43, 255), new Color32(227, 200, 53, 255),
        new Color32(107, 102, 122, 255) };
    /// <summary>
    /// Café topics by letter, as FindMozu gives them: the first six come with the first ordering
    /// block of the database and the seventh with the second.
    /// </summary>
    public string[] mozuatTrtb = { "اطلاعات عمومی", "تاریخ", "جغرافیا", "جانداران", "علم و تکنولوژی", "ورزش", "خوراکی" };
    /// <summary>
    /// Challenge prefabs under Resources/Challengs, in the order ActivateChallenges offers them. A
    /// topic challenge only joins an empty list or a streak or time challenge, so one comes first.
    /// </summary>
    public string[] challengsName = { "EmtiazTavali", "Mozuee", "EmtiazZaman", "Reqabat1v1", "Badbadak", "GolAfsane", "Reqabat5v5" };
    #endregion

    private const float LOAD_READY_PERCENTAGE = 0.9f;
    private readonly string dyStr = Fa.faConvert("روز  ");
    private readonly string hrsStr = Fa.faConvert("ساعت  ");
    private readonly string minStr = Fa.faConvert("دقیقه ");
    private readonly string secStr = Fa.faConvert("ثانیه");

    DataService db;
    Familly Famil;
    Joorchin jorchinScript;
    List<GameObject> challngList = new List<GameObject>();

    #region State
    int state, tempState, fsl, lvl, lastfsl, lastlvl, beforlv, numLvs;
    int xRvC, xRvCFk, sound, tlCC, insCC, countVd, adCnt, counter, hlpNm, hlpNmTrtib, lastSpeakShw, OfferShw, OfferShwMx;
    int win3, win3Tmp, winInTim, challng_winStreak, challng_winStreakTmp, wnDste, wnDsteBfr, plyAll;
    int enrg, dama, shrbaat, itKm1, itKm2, itKm3, KmHzf, KmTim, KmTrtib, hvIt1, hvIt2, darajEshq;
    int hooFnd, hooFndBef, hooFndLeb, hooFndMsh, curLebasHoo, AkrFnd, AkrFndBef, AkrFndLeb, AkrFndJahz, curLebasAkr;
    int quesSet, useExtra, baadi, falseSlc, chance, numQues, goalAns, trueAns, trueAnsTmp, needQuToWn, ansredNum, multiChnc, kmkCounter;
    int combo, comboScor, comboTim, comboTimAll, comboTimMax, comboStreakMax, comboTavaliTmp, comboZamanTmp, mozuAnsweredTmp, allremainTimQues;
    int kapsool, breakJabe, thirdLvPlay, touchedIndx, TedadBlock, Addtm, AddChnc;
    int startMvEff, startFill, qlbCount, qlbGoEnd, startScalFam, ChkPly, eventMax, nextEventIndx, countSpk, NumchatInPck, quTrtbTdad, AnsTartbNm;
    /// <summary>
    /// Easy, normal and hard question counts of the round.
    /// </summary>
    int[] NmBaseHrd = new int[3];
    float tmer, tmerQu, QuTim, QuTimBase, nesbtSaat, timrbaadi, EndDly, delayShwTik, challng_EffDelay, plyFail;
    float curValue, valueHadaf, AdderFill, startDly, speedMv, qlbTimr;
    long enrStrtTm, unlockOffer, unlockStrtTm, differUnlk, elapsedDays, elapsedHours, elapsedMinutes, elapsedSeconds, end, different, dyPlay;
    long chlshStrtTm, time_gol, time_sharbat, time_boster_Shans, time_boster_Separ;
    bool HlpOvred, gmEnd, last5_Sec, middle_Sec, readyToWin, goalDone, tashviq, separCombo, useHzf1, useTim, shwMorefi, HrlLvl, SuprHrlLvl;
    bool strtRotat, showChat, challngUpdatePermitt, finshBy, teleClicked, insClicked;
    string gameType, currntDst, correct, AnsErr, mozuChalsh, familTrigrTmp, lastShwed, timForm, eventActive;
    string whatSpeakPack, currentChatStr, speaker, shwedMozu, shwedMozuDarsd, tartbAllData, tartbCurrent;
    string niro_ComboTavali, niro_ComboTim, niro_QuAns1, niro_QuAns2, niro_QuTim, niro_saatSheni, niro_ItmToCoin, niro_moshk_1;
    string[] AnsIndx, AllSpeak;
    /// <summary>
    /// Topic letters of the round ('A' and on); mozuTmp is the topic of the current question.
    /// </summary>
    char mozu1, mozu2, mozuTmp;
    Words QuesDetail;
    Transform AnsPrnt, poolPrnt, Mehman;
    Image TempObjectFillr;
    Color ErrColor;
    Vector2 EndlinEffPos, FamilPosTmp;
    Vector3 EndSclFam;
    StringBuilder sb;
    AsyncOperation sceneAO;
    #endregion

    /// <summary>
    /// Loads the saved progress before Unity's first OnApplicationPause(false), which reads it.
    /// </summary>
    void Awake()
    {
        Famil = new Familly();
        db = new DataService("dicQu.db", 1);
        jorchinScript = new Joorchin();
        load0();
        fsl = lastfsl;
        lvl = lastlvl;
        // Same day counts as the map uses: >= 11 before >= 7 before > 2.
        if (fsl == 0) { numLvs = 5; }
        else if (fsl == 1) { numLvs = 10; }
        else if (fsl == 2) { numLvs = 20; }
        else if (fsl >= 11) { numLvs = 60; }
        else if (fsl >= 7) { numLvs = 42; }
        else if (fsl > 2) { numLvs = 30; }
        AllSpeak = Famil.GetChatDataFsl(fsl).Split('@');
        mozuChalsh = "";
        // Three question blocks and two café blocks; the café opens only once the first café block
        // is in. Cvr covers the screen if the database has to be rebuilt.
        db.UpgradeDb(3, 2, fsl, Cvr);
    }

    void Start()
    {
        goalUiMng();
        ActivateChallenges();
        // The family wears the chosen outfits, with their powers, from the first day.
        StartCoroutine(changDay(false, false));
    }
}
