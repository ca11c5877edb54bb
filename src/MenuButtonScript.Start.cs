using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class MenuButtonScript : MonoBehaviour
{
    public GameObject cnvs, SS, adDlog, Dialog, street;
    public Transform akrm, hooshi, pedar, bache, Tabaq0, famillyPar, animPar, lebasDlg, ovrUi, DlgStrUpdt, explainItmDlg, txError, QuDlg, gardne;
    private Transform seletor;

    private AudioSource audSource;
    private Familly Famil;
    private AsyncOperation sceneAO;
    private const float LOAD_READY_PERCENTAGE = 0.9f;

    private int lastfsl, fslbefor, lastlvl, lastfsl_Ui, numLvs, xRvCFk, sound, tlCC, insCC, shwEmtz, openMp, frstCk, svVr, haveBazarId;
    private int countVd, placeVd, wtAd, bnrOnErrorTry, hlpNmMz, indxHooshi, state;
    private long day, different, unlockStrtTm, differUnlk;
    private string lastShwed, inputNm, dvcIdenti;
    private bool teleClicked, insClicked, finshBy;

    /// <summary>
    /// Loads the saved values here, because Unity sends OnApplicationPause(false) after Awake and
    /// before Start, and that handler shows the balance.
    /// </summary>
    void Awake()
    {
        audSource = GetComponent<AudioSource>();
        Famil = new Familly();
        load0();
    }

    void Start()
    {
        if (MultiStore.iabType == 2)
            urlBzr = "https://myket.ir/app/";

        // The same table as levelupp.
        lastfsl_Ui = lastfsl / 10;
        if (lastfsl == 0) { numLvs = 5; }
        else if (lastfsl == 1) { numLvs = 10; }
        else if (lastfsl == 2) { numLvs = 20; }
        else if (lastfsl >= 11) { numLvs = 60; }
        else if (lastfsl >= 7) { numLvs = 42; }
        else { numLvs = 30; }

        MultiStore.page = 1;
        MultiStore.gmmngr = gameObject;

        changePrnt(0);
        AdMngr();
        // Players with AAAgeRang 1 get no ads: the splash does not start the ad SDK for them.
        if (PlayerPrefs.GetInt("AAAgeRang") != 1)
            RequestNativeBannerOfoqi();

        // The tutorial resumes at the saved step; a step past the last shows nothing.
        hlpNmMz = PlayerPrefs.GetInt("HYOhpNmzz");
        HlpMngr();

        // A car won in the game scene sends the player here to see it; the map has been reached, so it
        // is marked shown ("AAchvMashBfr"), as changeLebsAnim marks a new outfit.
        PlayerPrefs.SetInt("AAchvMashBfr", PlayerPrefs.GetInt("AAchvMash"));

        // The splash shows the age dialog only while "XCkfrt" is 0, that is before the first map.
        if (frstCk == 0)
        {
            frstCk = 1;
            PlayerPrefs.SetInt("XCkfrt", frstCk);
        }
    }

    /// <summary>
    /// The map's play button: into the game scene, with the street shown while it loads.
    /// </summary>
    public void goGame()
    {
        ChangeScene("Scene1", true);
    }

    /// <summary>
    /// The new-outfit reveal in the outfit dialog. updateLebsTab has scrolled the list to the new
    /// outfit ("AAchvLbbb") and put the effect (child 4, child 0) over it. A new outfit is marked
    /// shown ("AAchvLbbbBfr") and selected at once, so the reveal runs once; after the effect the
    /// selector moves to it and the character wears it.
    /// </summary>
    IEnumerator changeLebsAnim(bool newLebs)
    {
        int lebs = PlayerPrefs.GetInt("AAchvLbbb");
        // Outfit ids starting with "2" are Hooshang's, the others Akram's, as in updateLebsTab.
        bool hoo = lebs.ToString().StartsWith("2");
        if (newLebs)
        {
            PlayerPrefs.SetInt("AAchvLbbbBfr", lebs);
            PlayerPrefs.SetInt(hoo ? "SlctHOOLebNw" : "SlctAKRLebNw", lebs);
        }
        lebasDlg.GetChild(0).GetChild(4).GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        lebasDlg.GetChild(0).GetChild(4).GetChild(0).gameObject.SetActive(false);
        seletor.position = seletor.parent.Find("" + lebs).position;
        chngLebs(hoo, !hoo, PlayerPrefs.GetInt("SlctHOOLebNw", 200), PlayerPrefs.GetInt("SlctAKRLebNw", 300));
    }

    /// <summary>
    /// Dresses the permitted characters in the given outfits: a figure takes the picture of that
    /// outfit's item in the outfit dialog's list (Hooshang's list child 0, Akram's child 1; items
    /// named by outfit id).
    /// </summary>
    void chngLebs(bool permisHoo, bool permisAkr, int lebsHoo, int lebsAkr)
    {
        if (permisHoo)
            hooshi.GetComponent<Image>().sprite = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).Find("" + lebsHoo).GetComponent<Image>().sprite;
        if (permisAkr)
            akrm.GetComponent<Image>().sprite = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).Find("" + lebsAkr).GetComponent<Image>().sprite;
    }

    /// <summary>
    /// The update dialog's button (OpenStrOrUpdt with star false): opens the game's store page,
    /// where the new version is.
    /// </summary>
    public void CheckNewVersion()
    {
        PlaySound(alllaudio[5]);
        DlgStrUpdt.gameObject.SetActive(false);
        GetComponent<NativeShareScript>().givestar();
    }

    /// <summary>
    /// The store's answer to the news request (BazaarInAppScript.GetSkuNews): with shw the news
    /// text opens in the update dialog.
    /// </summary>
    public void preparOrshowNews(bool shw, string news)
    {
        if (shw)
            OpenStrOrUpdt(false, news);
    }
}
