using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// The game server, the same address the map sends to.
    /// </summary>
    private readonly string UrBse = "http://unidesgame.example/PeldeVex";

    /// <summary>
    /// Sets the day's rules from the season (fsl) and the day (lvl). Season 0 teaches the game
    /// with ordinary days (Mamooli) and no day clock; season 1 adds the key days (key_Lock, a
    /// streak of 4); from season 2 the days turn through ordinary, key, rocket (Muuuusahk) and
    /// hourglass (Saat_Shen). Goal_Managr and whatGameUi draw each kind; Jabe and Pazel are not
    /// finished there, so no day uses them. chance is the number of questions the family asks, and
    /// NmBaseHrd keeps a few more questions than that for the extra ones yesExtra can buy.
    /// </summary>
    void lvlRules()
    {
        gameType = "Mamooli";
        if (fsl == 1 && lvl % 3 == 2 || fsl > 1 && lvl % 4 == 1)
            gameType = "key_Lock";
        else if (fsl > 1 && lvl % 4 == 2)
            gameType = "Muuuusahk";
        else if (fsl > 1 && lvl % 4 == 3)
            gameType = "Saat_Shen";

        if (fsl == 0)
        {
            // The first day asks 4 questions for 20 points, 2 right answers at 10 each.
            numQues = 4 + lvl;
            goalAns = 20 + 10 * lvl;
            QuTimBase = 20;
            NmBaseHrd = new int[] { numQues + 4, 0, 0 };
        }
        else if (fsl == 1)
        {
            numQues = 10;
            goalAns = 50 + 5 * lvl;
            QuTimBase = 15;
            NmBaseHrd = new int[] { 7, 5, 2 };
        }
        else
        {
            numQues = 12;
            goalAns = Math.Min(80 + 2 * lvl, 130);
            QuTimBase = 12;
            NmBaseHrd = new int[] { 5, 7, 4 };
        }
        chance = numQues;
        // The help texts: a streak of 4 opens the key up to season 1, then 5.
        comboStreakMax = fsl <= 1 ? 4 : 5;
        // 4 uses the first rocket gauge, any other value the second.
        comboTimMax = fsl <= 3 ? 4 : 5;
        nesbtSaat = 4;

        // The day clock gives half the question time per question. Only ordinary days get time
        // bought (yesExtra) or lose the time spent away (OnApplicationPause), so the other kinds
        // get the 20 s more that OnApplicationPause's check still allows.
        tmer = numQues / 2f * QuTimBase;
        if (gameType != "Mamooli")
            tmer += 20;

        // What is still needed before a right answer is given, by the same counts Goal_Managr
        // keeps after each one: 13 points a question, the streak plus the lock, the rocket's
        // steps, the hourglass at half the question time an answer.
        if (gameType == "Mamooli")
            needQuToWn = (int)Math.Ceiling(goalAns / 13f);
        else if (gameType == "key_Lock")
            needQuToWn = 1 + comboStreakMax;
        else if (gameType == "Muuuusahk")
            needQuToWn = comboTimMax;
        else
            needQuToWn = (int)(numQues / nesbtSaat * 2);
    }

    /// <summary>
    /// True while the timed gift saved under key (an end time in ms) still runs.
    /// </summary>
    bool limitOn(string key)
    {
        return Convert.ToInt64(PlayerPrefs.GetString(key, (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString())) > DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond && checkUserBackTime();
    }

    /// <summary>
    /// Opens the booster dialog before a day (state 105, the state hidJoosh returns to); ClsKmk
    /// closes it. It shows the coming day's goal, the flowers, the two boosters and the timed
    /// gifts: while one runs, its booster is chosen for free (hvIt1, hvIt2) or the flowers are
    /// not spent. On the first day of the tutorial there are no boosters yet: the topic picker
    /// opens at once and SlctMozu brings the boosters' panel back.
    /// </summary>
    public void OpnKmk()
    {
        GoalGrp.GetChild(11).GetChild(0).gameObject.SetActive(false);
        state = 105;
        BoostrDlg.SetActive(true);
        BoostrDlg.transform.GetChild(0).gameObject.SetActive(true);
        BoostrDlg.transform.GetChild(6).gameObject.SetActive(false);
        familyGrp.GetComponent<Animator>().SetTrigger("ZoomOut");
        GoalGrp.gameObject.SetActive(false);

        // ShwMozu reads gameType, and whatGameUi draws the goal into this dialog.
        lvlRules();
        Goal_Managr(true, 0);
        chkEnrgy();

        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = "" + itKm1;
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(0).GetComponentInChildren<Text>().text = "" + itKm2;
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(itKm1 <= 0);
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(2).gameObject.SetActive(itKm2 <= 0);
        if (limitOn("SstimttGll"))
        {
            BoostrDlg.transform.GetChild(2).gameObject.SetActive(false);
            BoostrDlg.transform.GetChild(3).gameObject.SetActive(false);
            BoostrDlg.transform.GetChild(4).gameObject.SetActive(true);
        }
        else
            diableLimitGift("SstimttGll");
        if (limitOn("SstimttShns"))
        {
            hvIt1 = 1;
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(3).gameObject.SetActive(true);
        }
        else
            diableLimitGift("SstimttShns");
        if (limitOn("SstimttSppr"))
        {
            hvIt2 = 1;
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(3).gameObject.SetActive(true);
        }
        else
            diableLimitGift("SstimttSppr");
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(hvIt1 > 0);
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(1).gameObject.SetActive(hvIt2 > 0);
        // Steps 22 to 27 lock the booster buttons they do not point at; each opening starts with
        // both free.
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().interactable = true;
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().interactable = true;

        if (hlpNm <= 1)
        {
            // The hand of steps 0 and 1 led here.
            HlpDlog.SetActive(false);
            hlpNm = 2;
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
            BoostrDlg.transform.GetChild(0).gameObject.SetActive(false);
            ShwMozu(1, "");
            HlpMngr();
        }
        else if (hlpNm == 22 || hlpNm == 25)
        {
            HlpMngr();
        }
    }

    /// <summary>
    /// A booster's button in the booster dialog: id 0 the spare chance (hvIt1, itKm1), 1 the
    /// streak shield (hvIt2, itKm2). A tap chooses it or drops it; inBrd pays for a chosen one.
    /// With none left and no timed gift running, the shop opens instead. Steps 24 and 27 of the
    /// tutorial wait for these buttons.
    /// </summary>
    public void SlctBoostr(int id)
    {
        int hvIt = id == 0 ? hvIt1 : hvIt2;
        if (hvIt == 0 && (id == 0 ? itKm1 : itKm2) <= 0 && !limitOn(id == 0 ? "SstimttShns" : "SstimttSppr"))
        {
            enterShop(105);
            return;
        }
        hvIt = 1 - hvIt;
        if (id == 0)
            hvIt1 = hvIt;
        else
            hvIt2 = hvIt;
        PlaySound(allaudio[3]);
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(id).GetChild(1).gameObject.SetActive(hvIt > 0);
        if (hlpNm == 24 && id == 0 || hlpNm == 27 && id == 1)
        {
            HlpDlog.SetActive(false);
            HlpOvred = false;
            hlpNm++;
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().interactable = true;
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// The booster dialog's play button: the topic picker opens and a flower is spent (ShwMozu).
    /// An angry family (dama 3 or more) is calmed first (opnJoosh), and with no flower left and
    /// none free the flowers' dialog opens (opnEnergy); both return to this dialog.
    /// </summary>
    public void PlyKmk()
    {
        if (dama >= 3)
            opnJoosh(105);
        else if (enrg <= 0 && PlayerPrefs.GetInt("CheeEnGlFre") != 1 && !limitOn("SstimttGll"))
            opnEnergy(105);
        else
            ShwMozu(1, "");
    }

    /// <summary>
    /// Starts a day once its topics mozu1 and mozu2 are chosen (stopAnimAndEntr). The only caller
    /// passes 0 and nothing gives kind another value, so the day's rules come from fsl and lvl
    /// alone (lvlRules). The round's counters start again. The streaks and the family's mood count
    /// the day as lost until chkWnChhh finds it won: win3 and challng_winStreak are kept in
    /// win3Tmp and challng_winStreakTmp and saved as 0, and dama grows by one. The chosen boosters
    /// are paid now, when they are used. The questions are drawn, the goal drawn and the first
    /// question shown, with the introduction of the day (MoerefiShow) and Badbadak's gifts.
    /// </summary>
    void inBrd(int kind)
    {
        lvlRules();
        trueAns = 0; trueAnsTmp = 0; ansredNum = 0; useExtra = 0; kmkCounter = 0; multiChnc = 0; baadi = 0;
        combo = 0; comboScor = 0; comboTim = 0; comboTavaliTmp = 0; comboZamanTmp = 0; mozuAnsweredTmp = 0; allremainTimQues = 0;
        gmEnd = false; tashviq = false; separCombo = false; last5_Sec = false; middle_Sec = false;
        // slctQues alternates the topics, so the first question is from mozu1, the player's pick.
        mozuTmp = mozu2;

        win3Tmp = win3;
        win3 = 0;
        PlayerPrefs.SetInt("CHwnMtvl", win3);
        challng_winStreakTmp = challng_winStreak;
        challng_winStreak = 0;
        PlayerPrefs.SetInt("HllwnStrk", challng_winStreak);
        dama++;
        PlayerPrefs.SetInt("HQOdmm", dama);
        plyAll++;
        PlayerPrefs.SetInt("QPplAAA", plyAll);
        // Days played of each kind, beside the days lost that shwAnsEnd counts from season 1.
        if (fsl > 0)
        {
            string srvKind = gameType == "Mamooli" ? "Mamol" : gameType == "key_Lock" ? "Keyyy" : gameType == "Muuuusahk" ? "Moosh" : "Sat";
            PlayerPrefs.SetInt("SrvPlyyyy_" + srvKind, PlayerPrefs.GetInt("SrvPlyyyy_" + srvKind, 0) + 1);
        }

        // Booster 1 is a spare chance for a wrong choice, booster 2 the streak shield. Each counts
        // as two helps in kmkCounter, as enableNiroHa's chance does.
        if (hvIt1 > 0)
        {
            multiChnc = 1;
            kmkCounter += 2;
            if (!limitOn("SstimttShns"))
            {
                itKm1--;
                PlayerPrefs.SetInt("TUKmOn", itKm1);
            }
            PlayerPrefs.SetInt("Srvboost1", PlayerPrefs.GetInt("Srvboost1", 0) + 1);
        }
        if (hvIt2 > 0)
        {
            separCombo = true;
            kmkCounter += 2;
            if (!limitOn("SstimttSppr"))
            {
                itKm2--;
                PlayerPrefs.SetInt("NTKmTw", itKm2);
            }
            PlayerPrefs.SetInt("Srvboost2", PlayerPrefs.GetInt("Srvboost2", 0) + 1);
        }
        // A jigsaw day plays the next jigsaw kind (Joorchin brings it back into range) and counts
        // towards the larger grids.
        if (mozuat[mozu1 - 65] == "جورچین" || mozuat[mozu2 - 65] == "جورچین")
        {
            PlayerPrefs.SetInt("lastGameMode", PlayerPrefs.GetInt("lastGameMode", 0) + 1);
            PlayerPrefs.SetInt("SrvNmPlyJor", PlayerPrefs.GetInt("SrvNmPlyJor", 0) + 1);
        }

        // Four-choice rows are numbered below 10000, where the café's ordering rows start.
        db.CreatListQu(numQues, NmBaseHrd[0], NmBaseHrd[1], NmBaseHrd[2], mozuat[mozu1 - 65], mozuat[mozu2 - 65], 10000);

        Goal_Managr(true, 0);

        // The day's screen, with what the last day's end hid or used.
        BoostrDlg.SetActive(false);
        GoalGrp.gameObject.SetActive(false);
        QuesGrp.gameObject.SetActive(true);
        QuesGrp.GetChild(0).gameObject.SetActive(true);
        QuesGrp.GetChild(1).gameObject.SetActive(true);
        QuesGrp.GetChild(2).gameObject.SetActive(true);
        kmkHaa.gameObject.SetActive(true);
        changePrnt(0);
        hooshi.gameObject.SetActive(false);
        frstGr.GetChild(1).GetComponent<Text>().text = "" + chance;
        for (int q = 0; q < frstGr.GetChild(2).childCount; q++)
        {
            frstGr.GetChild(2).GetChild(q).GetComponent<Image>().color = q < chance ? sabz : banfsh;
        }
        goalGr.GetChild(1).GetComponent<Text>().text = "0/" + goalAns;
        tmrTx.text = tmer.ToString("00");
        QuesGrp.GetChild(4).GetChild(3).gameObject.SetActive(fsl > 0);
        QuesGrp.GetChild(4).GetChild(3).GetChild(0).GetComponent<Image>().color = Color.white;
        QuesGrp.GetChild(4).GetChild(3).GetComponent<Animator>().enabled = false;
        QuesGrp.GetChild(4).GetChild(3).GetChild(3).GetComponent<Text>().text = "";
        kmkHaa.GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmHzf.ToString();
        kmkHaa.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmTim.ToString();
        QuesGrp.GetChild(2).GetChild(4).GetChild(2).gameObject.SetActive(multiChnc > 0);
        QuesGrp.GetChild(2).GetChild(4).GetChild(2).GetChild(2).GetComponent<Text>().text = "" + multiChnc;
        QuesGrp.GetChild(2).GetChild(4).GetChild(3).gameObject.SetActive(separCombo);
        QuesGrp.GetChild(2).GetChild(4).GetChild(3).GetChild(1).gameObject.SetActive(false);
        for (int i = 0; i < QuesGrp.GetChild(2).GetChild(3).childCount - 2; i++)
            QuesGrp.GetChild(2).GetChild(3).GetChild(i).gameObject.SetActive(false);

        slctQues();

        // Steps 3-4, 7-8, 9 and 14-15 explain the day's screen at its start; the first question
        // waits until they are read (CloseHlpBtn, UseKmIt). Steps 14 to 17 lock the helps.
        kmkHaa.GetChild(0).GetComponent<Button>().interactable = true;
        kmkHaa.GetChild(1).GetComponent<Button>().interactable = true;
        if (hlpNm == 3 || hlpNm == 7 && fsl > 0 || hlpNm == 9 && (fsl > 0 && lvl > 0 || fsl > 1) || hlpNm == 14)
        {
            HlpMngr();
            quesSet = 2;
        }

        // Badbadak's gifts, in the order enableNiroHa gives them: the free removal, more time for
        // every question, a spare chance.
        string niroHa = "";
        if (PlayerPrefs.GetInt("QqeeEnKmHzf") == 1) niroHa = "enabl_kmk_Hazf";
        if (PlayerPrefs.GetInt("CheeEnZmnAl") == 1) niroHa += "+enabl_Zaman_AllQu";
        if (PlayerPrefs.GetInt("BheeEnbstrShn") == 1) niroHa += "+enabl_boster_Shans";
        // The goal page opens on a day's first try: chkWnChhh sets thirdLvPlay back to 0.
        shwMorefi = true;
        MoerefiShow(niroHa);
        thirdLvPlay++;
        state = 1;
    }

    /// <summary>
    /// A help button on a question. kmkId 0 hides half of the wrong choices (one KmHzf, saved as
    /// "PpKmHzz"), 1 gives the question its full time again (one KmTim, "GgKmTmm"), 10 is the
    /// hiding Badbadak gives free (enableNiroHa). Each works once a question (useHzf1, useTim,
    /// cleared by slctQues); a paid one with none left opens KmkOvrDlg. On the retry panel
    /// (showTryMore) the question goes on instead of ending. Steps 15 and 17 of the tutorial wait
    /// for these buttons.
    /// </summary>
    public void UseKmIt(int kmkId)
    {
        bool hazf = kmkId % 10 == 0;
        if (hazf ? useHzf1 : useTim)
            return;
        if (kmkId < 10)
        {
            // After the choice no question waits for a help until slctQues; a tutorial step's
            // bubble holds a question that still waits.
            if (quesSet == 2 && !HlpDlog.activeSelf)
                return;
            if ((hazf ? KmHzf : KmTim) <= 0)
            {
                KmkOvrDlg.SetActive(true);
                KmkOvrDlg.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = Fa.faConvert((xRvC - 10) + "");
                return;
            }
            if (hazf)
            {
                KmHzf--;
                PlayerPrefs.SetInt("PpKmHzz", KmHzf);
            }
            else
            {
                KmTim--;
                PlayerPrefs.SetInt("GgKmTmm", KmTim);
            }
            PlayerPrefs.SetInt("SrvKmmk" + (kmkId + 1), PlayerPrefs.GetInt("SrvKmmk" + (kmkId + 1), 0) + 1);
        }
        kmkCounter++;
        PlaySound(allaudio[24]);

        if (baadi == 1)
        {
            // The retry panel closes as Update closes it after 3 s, before tmerQu changes.
            baadi = 2;
            if (tmerQu <= 0)
                kmkHaa.GetChild(4).SetSiblingIndex(1);
            else
                kmkHaa.GetChild(4).SetSiblingIndex(0);
            kmkHaa.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(214.0f, 0f);
            kmkHaa.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(64.0f, 0f);
            kmkHaa.GetChild(4).gameObject.SetActive(false);
            angosht.SetActive(false);
            quesSet = 1;
        }
        // Written once the retry panel has put the buttons back in their places.
        kmkHaa.GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmHzf.ToString();
        kmkHaa.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmTim.ToString();
        kmkHaa.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(KmHzf <= 0);
        kmkHaa.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(KmTim <= 0);

        if (hazf)
        {
            useHzf1 = true;
            // Half of the choices go, all of them wrong ones other than a wrong one already
            // tapped: two of four answers, or half of a jigsaw's cells.
            List<int> ghalat = new List<int>();
            for (int i = 0; i < TedadBlock; i++)
            {
                bool isGhalat = currntDst == "جورچین" ? Array.IndexOf(AnsIndx, i.ToString()) < 0 : AnsPrnt.GetChild(i).GetComponentInChildren<Text>().text != correct;
                if (isGhalat && i != touchedIndx)
                    ghalat.Add(i);
            }
            for (int n = TedadBlock / 2; n > 0 && ghalat.Count > 0; n--)
            {
                int r = UnityEngine.Random.Range(0, ghalat.Count);
                // slctQues makes the answers tappable again, NewJoorchin shows the cells again.
                if (currntDst == "جورچین")
                    AnsPrnt.GetChild(ghalat[r]).gameObject.SetActive(false);
                else
                    AnsPrnt.GetChild(ghalat[r]).GetComponent<Button>().interactable = false;
                ghalat.RemoveAt(r);
            }
        }
        else
        {
            useTim = true;
            tmerQu = QuTim;
            TmSlid.value = tmerQu;
            middle_Sec = false;
            QuesGrp.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(true);
            QuesGrp.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(false);
        }

        if (hlpNm == 15 && kmkId == 0 || hlpNm == 17 && kmkId == 1)
        {
            HlpDlog.SetActive(false);
            HlpOvred = false;
            hlpNm++;
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
            kmkHaa.GetChild(0).GetComponent<Button>().interactable = true;
            kmkHaa.GetChild(1).GetComponent<Button>().interactable = true;
            changePrnt(0);
            quesSet = 1;
        }
    }

    /// <summary>
    /// The café's hint button (QuesGrpTrtb child 6): a hint ("QqKmTrtb") shows the place of one
    /// more answer of the question ("SrSKmtartib", which a right answer sets back to 0). With none
    /// left, KmkOvrDlg opens as for the help items.
    /// </summary>
    public void UseKmTrtib()
    {
        if (KmTrtib <= 0)
        {
            KmkOvrDlg.SetActive(true);
            KmkOvrDlg.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = Fa.faConvert((xRvC - 10) + "");
            return;
        }
        int shrch = PlayerPrefs.GetInt("SrSKmtartib");
        if (shrch >= tartbCurrent.Split('#')[1].Split('_').Length)
            return;
        KmTrtib--;
        PlayerPrefs.SetInt("QqKmTrtb", KmTrtib);
        PlayerPrefs.SetInt("SrSKmtartib", shrch + 1);
        QuesGrpTrtb.GetChild(6).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = "" + KmTrtib;
        QuesGrpTrtb.GetChild(6).GetChild(0).GetChild(1).gameObject.SetActive(KmTrtib <= 0);
        PlaySound(allaudio[24]);
        SlctQuTartibi();
    }

    /// <summary>
    /// The tutorial bubble's button (showHlp). cafe true closes a café step and moves hlpNmTrtib
    /// on, saved as "GXQhpTrtb"; false closes a step of the game and moves hlpNm on, saved as
    /// "GYOhpNm". A step that goes on from the one just read (4, 8, 15, 17, 23, 24, 26, 27) is
    /// shown at once. In a day the examiner goes back to the question screen (showHlp took it),
    /// and when the steps of the day's start are read (next step 5, 9 or 10) its question runs.
    /// </summary>
    public void CloseHlpBtn(bool cafe)
    {
        PlaySound(allaudio[10]);
        HlpDlog.SetActive(false);
        HlpOvred = false;
        if (cafe)
        {
            hlpNmTrtib++;
            PlayerPrefs.SetInt("GXQhpTrtb", hlpNmTrtib);
        }
        else
        {
            hlpNm++;
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
            if (hlpNm == 4 || hlpNm == 8 || hlpNm == 15 || hlpNm == 17 || hlpNm == 23 || hlpNm == 24 || hlpNm == 26 || hlpNm == 27)
            {
                HlpMngr();
            }
            else if (state == 1)
            {
                changePrnt(0);
                if (hlpNm == 5 || hlpNm == 9 || hlpNm == 10)
                    quesSet = 1;
            }
        }
    }

    /// <summary>
    /// Draws topic mozuChr's entry in the topics' task list (QuesGrp child 7): every ten right
    /// answers in a topic are one task. The bar shows the answers of the current ten, the label
    /// the tasks done. The count is saved as "Stt%MozTsk" plus the topic letter.
    /// </summary>
    void UpdateMozuTask(char mozuChr)
    {
        int nm = PlayerPrefs.GetInt("Stt%MozTsk" + mozuChr, 0);
        Transform itm = QuesGrp.GetChild(7).GetChild(0).Find(mozuChr.ToString());
        itm.gameObject.SetActive(true);
        itm.GetChild(1).GetComponent<Image>().fillAmount = nm % 10 / 10f;
        itm.GetChild(2).GetComponent<Text>().text = "" + nm / 10;
    }

    /// <summary>
    /// After an answer (showNextQuDlg): a right one counts in its topic's task after delay
    /// seconds, with the list's "+1" (child 6, which slctQues hides); the entry is drawn again.
    /// </summary>
    IEnumerator UpdateMozuTaskAdd(char mozuChr, float delay)
    {
        // Read now: the next question clears falseSlc.
        bool dorost = falseSlc == 2;
        yield return new WaitForSeconds(delay);
        if (dorost)
        {
            PlayerPrefs.SetInt("Stt%MozTsk" + mozuChr, PlayerPrefs.GetInt("Stt%MozTsk" + mozuChr, 0) + 1);
            QuesGrp.GetChild(7).GetChild(6).gameObject.SetActive(true);
            PlaySound(allaudio[17]);
        }
        UpdateMozuTask(mozuChr);
    }

    /// <summary>
    /// Dresses Hooshang (hooshi) and Akram (akrm) in their chosen outfits and takes the outfits'
    /// powers (enableNirooLebas, one call per character so that both may give a "پاسخ"). permisHoo
    /// and permisAkr tell which character has something new; the rewards screens have saved it
    /// and put on a newly found outfit already (chekChlsh, ChekChlshReapeat).
    /// </summary>
    IEnumerator changDay(bool permisHoo, bool permisAkr)
    {
        niro_ComboTavali = niro_ComboTim = niro_QuAns1 = niro_QuAns2 = niro_QuTim = niro_saatSheni = niro_ItmToCoin = niro_moshk_1 = "";
        enableNirooLebas(pooshidan(hooshi, curLebasHoo));
        enableNirooLebas(pooshidan(akrm, curLebasAkr));
        yield break;
    }

    /// <summary>
    /// Puts outfit lebasId (its ItemLebas under LebasHa/) on a character, whose picture becomes
    /// the outfit's as in the map's chngLebs, and returns the outfit's powers with the topic each
    /// works on ("_" in a topic name is a space, as in mozuat).
    /// </summary>
    List<Niroo> pooshidan(Transform chr, int lebasId)
    {
        ItemLebas lbs = Resources.Load<ItemLebas>("LebasHa/" + lebasId);
        chr.GetComponent<Image>().sprite = lbs.story0;
        List<Niroo> nirooHa = new List<Niroo>();
        if (lbs.niro_1 != ItemLebas.NiroType.Empty)
            nirooHa.Add(new Niroo { nirooName = lbs.niro_1.ToString(), mozuName = lbs.mozu_1.ToString().Replace('_', ' ') });
        if (lbs.niro_2 != ItemLebas.NiroType.Empty)
            nirooHa.Add(new Niroo { nirooName = lbs.niro_2.ToString(), mozuName = lbs.mozu_2.ToString().Replace('_', ' ') });
        return nirooHa;
    }

    /// <summary>
    /// Takes away the cover that hid the screen while the café opened or closed (openCloseTrtib).
    /// </summary>
    void disableCvr()
    {
        Cvr.SetActive(false);
    }

    /// <summary>
    /// Sends the player's figures to the game server, as the map's DvGftAndSndDt does; that one
    /// is MenuButtonScript's own and the game scene has none. Registering the device needs the
    /// map's device id, so an unregistered device (no "HDmDDDv") sends nothing from here. A
    /// sending is marked for the season in "SrvUpdtBfr", which the win checks.
    /// </summary>
    void DvGftAndSndDt()
    {
        if (PlayerPrefs.HasKey("HDmDDDv"))
        {
            long day = Convert.ToInt64(PlayerPrefs.GetString("PLYdy", (DateTime.Now.Ticks / 10000) + ""));
            float boostNmr = PlayerPrefs.GetFloat("SrvNmBkh", PlayerPrefs.GetInt("SrvNmBkh", 0));
            int DbgItemm = PlayerPrefs.GetInt("itemPk1") + PlayerPrefs.GetInt("itemPk2") + PlayerPrefs.GetInt("itemPk3") + PlayerPrefs.GetInt("itemPk4")
                            + PlayerPrefs.GetInt("itemPk5") + PlayerPrefs.GetInt("itemPk6") + PlayerPrefs.GetInt("itemPk7") + PlayerPrefs.GetInt("itemPk_Offr");
            WWWForm form = new WWWForm();
            form.AddField("AppVr", PlayerPrefs.GetInt("WjOjSVe"));
            form.AddField("dvUpd", 0);
            form.AddField("dvmy", PlayerPrefs.GetString("HDmDDDv"));
            // The map's fields in the map's order, joined with '@'.
            form.AddField("DatMy", string.Join("@", new object[] {
                lvlChanger(lastfsl) + lastlvl, (DateTime.Now.Ticks / 10000 - day) / 86400000, xRvC - 10,
                PlayerPrefs.GetInt("Srvboost1", 0), PlayerPrefs.GetInt("Srvboost2", 0), PlayerPrefs.GetInt("Srvboost3", 0),
                PlayerPrefs.GetInt("SrvKmmk1", 0), PlayerPrefs.GetInt("SrvKmmk2", 0), PlayerPrefs.GetInt("SrvKmmk3", 0),
                PlayerPrefs.GetString("srvByItm"), PlayerPrefs.GetInt("SrvKmVij", 0), boostNmr,
                PlayerPrefs.GetInt("QPplAAA"), (PlayerPrefs.GetInt("QPplAAA") - boostNmr) / PlayerPrefs.GetInt("QPplAAA"),
                PlayerPrefs.GetInt("FnItHOO"), PlayerPrefs.GetInt("FnItAKR"), "00",
                DbgItemm, PlayerPrefs.GetInt("SrvByEnrr", 0), PlayerPrefs.GetInt("SrvSeVd", 0), PlayerPrefs.GetInt("SrvSeVdCC", 0),
                PlayerPrefs.GetInt("WjOjSVe"), PlayerPrefs.GetInt("SrvBnr", 0), PlayerPrefs.GetInt("SrvDvt", 0),
                PlayerPrefs.GetInt("EEDDccc"), PlayerPrefs.GetInt("SrvGrrCC"), PlayerPrefs.GetInt("SrvByYakh"),
                (float)PlayerPrefs.GetInt("SrvNmBkh_Mamol", 0) / PlayerPrefs.GetInt("SrvPlyyyy_Mamol", 0),
                (float)PlayerPrefs.GetInt("SrvNmBkh_Keyyy", 0) / PlayerPrefs.GetInt("SrvPlyyyy_Keyyy", 0),
                (float)PlayerPrefs.GetInt("SrvNmBkh_Moosh", 0) / PlayerPrefs.GetInt("SrvPlyyyy_Moosh", 0),
                (float)PlayerPrefs.GetInt("SrvNmBkh_Sat", 0) / PlayerPrefs.GetInt("SrvPlyyyy_Sat", 0),
                "00", "00", "00" }));
            // The map ignores the answer too.
            new WWW(UrBse + "/gvdvv.php", form);
            PlayerPrefs.SetInt("SrvUpdtBfr", lastfsl);
        }
    }
}
