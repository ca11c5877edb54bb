/*
 * Tracks the per-round goal of a quiz for each mode named in gameType, and prepares the intro
 * panel shown before a question. Goal_Managr is first called with firstOrUpdat true to clear the
 * win flags and set up the goal UI through whatGameUi. Later calls with false advance that mode's
 * progress in shared fields such as combo, comboTimAll, kapsool and breakJabe, and set goalDone
 * when the target is met. Most update paths schedule showNextQuDlg through Invoke after a delay
 * held in cntRand. MoerefiShow either opens the intro panel or triggers the question animation.
 * enableNiroHa applies timed effects based on a '+'-separated string, then calls MoerefiHide to
 * return to the question.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Networking;
using GoogleMobileAds.Api;
using Google.Play.Review;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public partial class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// Positive step given to AdderFill whenever a fill bar grows. The shrinking path in the
    /// Muuuusahk branch assigns -0.02 directly instead.
    /// </summary>
    private const float AdderFillConst = 0.01f; 

    /// <summary>
    /// firstOrUpdat true runs the setup branch of the current gameType. False runs one progress
    /// step, and idGozinDorst is passed on to slctCorrectNormal where that is used. cntRand is the
    /// delay in seconds before showNextQuDlg, and EndDly is set next to it for each outcome.
    /// </summary>
    void Goal_Managr(bool firstOrUpdat,int idGozinDorst) {
        
        // Default delay, kept only by branches that don't override it.
        float cntRand = 1;
        if (firstOrUpdat)
        {
            // Setup clears both flags so a win or an armed key from an earlier round can't carry
            // over.
            readyToWin = false;
            goalDone = false;
        }
        if (gameType == "Mamooli")
        {
            if (firstOrUpdat) 
            { 
                // 100 matches none of the mode panel indices 0 to 3 checked in whatGameUi, so
                // every mode panel is hidden and only the item-count goal shows.
                whatGameUi(true, 100); 
            }
            else 
            {
                slctCorrectNormal(idGozinDorst);
                // The cast to float keeps the division from truncating before Ceiling runs.
                // Example: goalAns 30 and trueAns 10 give 20/13 = 1.54, which rounds up to 2. Once
                // trueAns passes the goal the quotient is at most zero, so the value stops at 0 or
                // below.
                needQuToWn = (int)Math.Ceiling((float)(goalAns - trueAns) / 13);
                if (trueAns >= goalAns){ goalDone = true;}
            }
        }
        else if (gameType == "key_Lock") 
        {
            if (firstOrUpdat) 
            {
                // Levels with fsl up to 3 use the key panel alone, with no item goal. Higher
                // levels add an item goal: 10 below fsl 6 and 13 from fsl 6 on.
                if (fsl <= 3) { whatGameUi(false, 0); }
                else 
                {
                    if (fsl < 6) { goalAns = 10; } else { goalAns = 13; }
                    whatGameUi(true, 0);
                }
                
            }
            else 
            {
                // Until the key is earned, each update lengthens the streak. After that, updates
                // count items toward goalAns.
                if (!readyToWin)
                {
                    // Counts only steps that extend a streak that already exists, so the first
                    // answer of a streak adds nothing here.
                    if (combo > 0) { comboTavaliTmp ++; }
                    combo++;
                    // The loop stops before the last child. Children whose index is below combo
                    // are switched on, so combo 2 lights children 0 and 1, and lights that are
                    // already on stay on.
                    for (int i = 0; i < QuesGrp.GetChild(2).GetChild(3).childCount - 1; i++)
                    {
                        if (i < combo) { QuesGrp.GetChild(2).GetChild(3).GetChild(i).gameObject.SetActive(true); }
                    }

                    // Reaching a streak of 3 switches to full-volume sound. With separCombo, the
                    // separate effect and its trigger fire only at exactly 3, not on later
                    // answers.
                    if (combo >= 3)
                    {
                        PlaySound(allaudio[19]);
                        if (separCombo && combo == 3)
                        {
                            QuesGrp.GetChild(2).GetChild(4).GetChild(3).GetChild(1).gameObject.SetActive(true);
                            QuesGrp.GetChild(2).GetChild(4).GetChild(3).GetComponent<Animator>().SetTrigger("Shw_Separ");
                            PlaySound(allaudio[36]);
                        }
                    }
                    QuesGrp.GetChild(2).GetChild(3).GetChild(5).gameObject.SetActive(true);
                    cntRand = 2;
                    EndDly = 3;
                    // Below 3 the sound plays at half volume. At exactly 3 with separCombo the
                    // delay grows from 2 to 3.5 seconds.
                    if (combo < 3) { PlaySoundVolume(allaudio[19], 0.5f); }else { PlaySound(allaudio[19]); 
                        if (separCombo && combo == 3) { cntRand += 1.5f; PlaySound(allaudio[36]); } } 


                        // Reaching the streak arms the lock. Levels up to 3 have no item goal, so
                        // the key alone wins them.
                        if (combo == comboStreakMax)
                    {
                        // Arming sets readyToWin, which sends every later update to the item
                        // branch below. The delay rises to 3 seconds.
                        cntRand = 3;
                        readyToWin = true;
                        if (fsl <= 3) { goalDone = true; }
                        QuesGrp.GetChild(1).GetChild(3).gameObject.SetActive(true);
                        QuesGrp.GetChild(1).GetChild(4).GetChild(1).GetComponentInChildren<Text>().text = "+3";
                        QuesGrp.GetChild(4).GetChild(4).GetChild(0).GetComponent<Animator>().SetTrigger("KelidRun");

                        QuesGrp.GetChild(2).GetChild(3).GetChild(6).GetComponent<Animator>().SetTrigger("KelidRun");
                        PlaySound(allaudio[5]);
                    }
                    // Example: comboStreakMax 5 and combo 2 give 1 + 3 = 4 questions still needed.
                    // At the streak maximum it drops to 1.
                    needQuToWn = 1 + (comboStreakMax - combo);
                    Invoke("showNextQuDlg", cntRand);
                }
                else
                {
                    // After the key, answers are scored through slctCorrectNormal. Unlike the
                    // other update paths, this branch schedules no showNextQuDlg.
                    Effcts.GetChild(6).GetChild(0).gameObject.SetActive(true);
                    slctCorrectNormal(idGozinDorst);
                    needQuToWn = 1;
                    // && binds before ||, so below fsl 6 the goal is 10 and at any level 13 wins.
                    // These match the goalAns values chosen in setup.
                    if (trueAns >= 10 && fsl < 6 || trueAns >= 13) { goalDone = true; }
                }
            }
        }
        else if (gameType == "Muuuusahk") 
        {
            // Resets the rocket streak and shows mode panel 1 without an item goal.
            if (firstOrUpdat) { comboTimAll = 0; whatGameUi(false, 1); }
            else 
            {
                cntRand = 1f; EndDly = 2;
                // An answer counts as fast when tmerQu is at least half of QuTim. curValue stores
                // the fraction before the step, and valueHadaf stores the new target
                // comboTimAll/comboTimMax. Example with comboTimMax 4: a streak moving from 1 to 2
                // grows the fill from 0.25 to 0.5. setFill starts the growth after 1.5 seconds.
                if (tmerQu >= QuTim / 2f)
                {
                    QuesGrp.GetChild(1).GetChild(4).gameObject.SetActive(true);
                    PlaySound(allaudio[18]);
                    cntRand = 2;
                    curValue = 1 * comboTimAll * (1f / comboTimMax);
                    comboTimAll++;
                    comboZamanTmp++;
                    valueHadaf = 1 * comboTimAll * (1f / comboTimMax);
                    AdderFill = AdderFillConst;
                    Invoke("setFill", 1.5f);
                    QuesGrp.GetChild(4).GetChild(4).GetChild(1).GetComponent<Animator>().SetTrigger("MooshakAtash");
                }
                else
                {
                    // A slow answer starts shrinking at once. startFill is set here directly
                    // instead of through setFill, and the step is negative.
                    cntRand = 2;
                    curValue = 1 * comboTimAll * (1f / comboTimMax);
                    // The rocket power-up loses one step of the streak instead of all of it.
                    if (niro_moshk_1 == currntDst) { comboTimAll = Mathf.Max(comboTimAll - 1, 0); } else { comboTimAll = 0; }

                    valueHadaf = 1 * comboTimAll * (1f / comboTimMax);
                    AdderFill = -0.02f;
                    startFill = 10;
                    PlaySound(allaudio[10]);
                }

                // comboTimMax 4 uses the first image pair and any other value uses the second.
                // TempObjectFillr is the bar that animates, while the matching bar in the first
                // dialog jumps straight to valueHadaf.
                if (comboTimMax == 4)
                {
                    TempObjectFillr = QuesGrp.GetChild(4).GetChild(4).GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>();
                    FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(2).GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = valueHadaf;
                }
                else
                {
                    TempObjectFillr = QuesGrp.GetChild(4).GetChild(4).GetChild(1).GetChild(1).GetChild(0).GetComponent<Image>();
                    FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = valueHadaf;
                }
                Invoke("showNextQuDlg", cntRand);
                // The remaining fast answers are also written as text into the first dialog.
                needQuToWn = comboTimMax - comboTimAll;
                FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = needQuToWn + "";
                // comboTimAll only ever moves up by one, so the equality is reached exactly at the
                // maximum. A longer 3-second end delay is then used.
                if (comboTimAll == comboTimMax) {
                    EndDly = 3f;
                    QuesGrp.GetChild(4).GetChild(4).GetChild(1).GetComponent<Animator>().SetTrigger("MooshakRun");
                    goalDone = true; PlaySound(allaudio[19]);
                }
                
            }

        }
        else if (gameType == "Saat_Shen")
        {
            // Resets kapsool and shows mode panel 2.
            if (firstOrUpdat) { kapsool = 0; whatGameUi(false, 2); }
            else 
            {
                cntRand = 2.5f; EndDly = 2.5f;
                // Capacity is (numQues / nesbtSaat) * QuTim, and the fill is kapsool divided by
                // that. Example: capacity 60 and kapsool 15 give 0.25.
                curValue = 1 * kapsool * (1f / ((numQues / nesbtSaat) * QuTim));
                // Each answer adds its rounded tmerQu, or 110% of it when niro_saatSheni equals
                // currntDst. Math.Round on a double rounds midpoints to even: 7.4 adds 7, with the
                // bonus 8.14 adds 8, and 2.5 adds 2.
                if (niro_saatSheni == currntDst) { kapsool += (int)Math.Round(tmerQu + tmerQu * 0.1); } else { kapsool += (int)Math.Round(tmerQu); }
                // If tmerQu rounds to 0, one unit is added so every answer still moves the fill.
                // The bonus does not affect this check.
                if ((int)Math.Round(tmerQu) == 0) { kapsool++; }
                QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetChild(4).gameObject.SetActive(niro_saatSheni == currntDst);

                valueHadaf = 1 * kapsool * (1f / ((numQues / nesbtSaat) * QuTim));
                AdderFill = AdderFillConst;
                Invoke("setFill", 1.5f);
                TempObjectFillr = QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetChild(0).GetChild(0).GetComponent<Image>();
                FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(3).GetChild(0).GetComponent<Image>().fillAmount = valueHadaf;
                QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetComponent<Animator>().SetTrigger("shen_Run");
                // The bar width scales with the time left: 480 * tmerQu / QuTim, with height fixed
                // at 24. Example: tmerQu 5 of QuTim 10 gives 240.
                QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(480 * (tmerQu / QuTim), 24);
                
                // The remaining capacity is divided by half a question's time. Example: capacity
                // 60, kapsool 45 and QuTim 10 give 15 / 5 = 3.
                needQuToWn = (int)Math.Round((((numQues / nesbtSaat) * QuTim) - kapsool) / (QuTim / 2f));
                // kapsool can jump past the capacity in one answer, so the check uses >=. The
                // delay is then raised to 3 seconds.
                if (kapsool >= ((numQues / nesbtSaat) * QuTim)) {
                    cntRand = 3; EndDly = 3;
                    goalDone = true;
                    PlaySound(allaudio[19]);
                    QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetComponent<Animator>().SetTrigger("shen_Full");
                }
                Invoke("showNextQuDlg", cntRand);
            }
        }
        else if (gameType == "Jabe")
        {
            // Resets the break count and shows mode panel 3, whose four children are re-shown by
            // whatGameUi.
            if (firstOrUpdat) { breakJabe = 0; whatGameUi(false, 3); }
            else 
            {
                cntRand = 1;
                EndDly = 1;
                // A fast answer sets comboTim to 1. Nothing in this method sets it back, so later
                // answers keep passing the break check below.
                if (tmerQu >= QuTim / 2f) { comboTim = 1; QuesGrp.GetChild(1).GetChild(4).gameObject.SetActive(true); PlaySound(allaudio[18]); }
                combo++;
                for (int i = 0; i < QuesGrp.GetChild(2).GetChild(3).childCount - 1; i++)
                {
                    if (i < combo) { QuesGrp.GetChild(2).GetChild(3).GetChild(i).gameObject.SetActive(true); }
                }
                QuesGrp.GetChild(2).GetChild(3).GetChild(5).gameObject.SetActive(true);

                if (combo < 3) { PlaySoundVolume(allaudio[19], 0.7f); } else { PlaySound(allaudio[19]); }

                // From the second answer on, with comboTim nonzero, each update hides the next of
                // children 1 to 4 and counts it in breakJabe. After four breaks the goal is met.
                if (combo > 1 && comboTim != 0) {
                    QuesGrp.GetChild(4).GetChild(4).GetChild(3).GetChild(1 + breakJabe).gameObject.SetActive(false);
                    breakJabe++;
                    cntRand = 2;
                    EndDly = 2;
                }

                Debug.Log("comboTim: " + comboTim + "     combo: " + combo + "     breakJabe: " + breakJabe);
                Invoke("showNextQuDlg", cntRand);
                if (breakJabe == 4) { goalDone = true; }
            }
        }
        else if (gameType == "Pazel") { }
    }


    /// <summary>
    /// Called by name through Invoke after 1.5 seconds. It delays the growing fill by setting
    /// startFill to the same 10 that the shrinking path sets at once.
    /// </summary>
    void setFill() {
        startFill = 10;
    }

    /// <summary>
    /// ShwHadaf1 toggles the item-goal elements. NumHadaf2 picks one of the mode panels 0 to 3 in
    /// QuesGrp, and the matching panels 0 to 2 in the first dialog. 100 means no mode panel.
    /// </summary>
    void whatGameUi(bool ShwHadaf1, int NumHadaf2)
    {
        QuesGrp.GetChild(4).GetChild(1).gameObject.SetActive(ShwHadaf1);
        QuesGrp.GetChild(4).GetChild(4).GetChild(0).gameObject.SetActive(NumHadaf2 == 0);
        QuesGrp.GetChild(4).GetChild(4).GetChild(1).gameObject.SetActive(NumHadaf2 == 1);
        QuesGrp.GetChild(4).GetChild(4).GetChild(2).gameObject.SetActive(NumHadaf2 == 2);
        QuesGrp.GetChild(4).GetChild(4).GetChild(3).gameObject.SetActive(NumHadaf2 == 3);
        QuesGrp.GetChild(4).GetChild(4).GetChild(3).GetChild(1).gameObject.SetActive(NumHadaf2 == 3);
        QuesGrp.GetChild(4).GetChild(4).GetChild(3).GetChild(2).gameObject.SetActive(NumHadaf2 == 3);
        QuesGrp.GetChild(4).GetChild(4).GetChild(3).GetChild(3).gameObject.SetActive(NumHadaf2 == 3);
        QuesGrp.GetChild(4).GetChild(4).GetChild(3).GetChild(4).gameObject.SetActive(NumHadaf2 == 3);
        FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(NumHadaf2 == 0);
        FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(NumHadaf2 == 1);
        FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(3).gameObject.SetActive(NumHadaf2 == 2);

        BoostrDlg.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(ShwHadaf1);
        // The middle goal element needs both goals at once, as with key_Lock above fsl 3, which
        // calls (true, 0).
        BoostrDlg.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(ShwHadaf1 && NumHadaf2 != 100);
        BoostrDlg.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(NumHadaf2 != 100);
        FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(ShwHadaf1);
        FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(1).gameObject.SetActive(ShwHadaf1 && NumHadaf2 != 100);
        FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).gameObject.SetActive(NumHadaf2 != 100);
        // The effect shows only for the plain item goal, meaning ShwHadaf1 true with 100.
        Effcts.GetChild(6).GetChild(0).gameObject.SetActive(ShwHadaf1 && NumHadaf2 == 100);

        // Panel sprites come from Hadafs_2 at NumHadaf2, with a companion image taken 8 entries
        // later. Otherwise the sprite falls back to Hadafs[fsl] and the companion image is hidden.
        if (NumHadaf2 < Hadafs_2.Count)
        {
            BoostrDlg.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = Hadafs_2[NumHadaf2];
            QuesGrp.GetChild(8).GetChild(0).GetChild(4).GetComponent<Image>().sprite = Hadafs_2[NumHadaf2];
            QuesGrp.GetChild(8).GetChild(0).GetChild(6).gameObject.SetActive(true);
            QuesGrp.GetChild(8).GetChild(0).GetChild(6).GetComponent<Image>().sprite = Hadafs_2[NumHadaf2 + 8];

            wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(2).GetChild(0).GetComponent<Image>().sprite = Hadafs_2[NumHadaf2];
        }
        else 
        {
            QuesGrp.GetChild(8).GetChild(0).GetChild(6).gameObject.SetActive(false);
            QuesGrp.GetChild(8).GetChild(0).GetChild(4).GetComponent<Image>().sprite = Hadafs[fsl];
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(2).GetChild(0).GetComponent<Image>().sprite = Hadafs[fsl];
        }

        // True when fsl is above 1, or fsl is 1 with lvl above 0. Example: fsl 1 with lvl 0 leaves
        // the streak bar and its related elements as they were.
        if ((fsl > 0 && lvl > 0 || fsl > 1)) {
            QuesGrp.GetChild(2).GetChild(3).gameObject.SetActive(ShwHadaf1 || NumHadaf2 == 0);
            QuesGrp.GetChild(2).GetChild(3).GetChild(6).gameObject.SetActive(NumHadaf2 == 0);

            // This element shows for the item goal or the rocket panel. Its children are reset to
            // child 0 on and child 1 off.
            QuesGrp.GetChild(1).GetChild(3).gameObject.SetActive((ShwHadaf1 && NumHadaf2 == 100) || NumHadaf2 == 1);
            QuesGrp.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(true);
            QuesGrp.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(false);
        }

        // Each branch sets the title and hint texts of the intro panel and moves and rotates its
        // child 5 to a fixed pose for that mode. Here the hint and companion sprite also depend on
        // the same fsl/lvl test.
        if (NumHadaf2 == 100 & ShwHadaf1)
        {
            QuesGrp.GetChild(8).GetChild(0).GetChild(1).GetComponent<Text>().text = "سوالات رو جواب بده و آیتم جمع کن";
            QuesGrp.GetChild(1).GetChild(4).GetChild(1).GetComponentInChildren<Text>().text = "+3";
            if ((fsl > 0 && lvl > 0 || fsl > 1)) {
                QuesGrp.GetChild(8).GetChild(0).GetChild(2).GetComponent<Text>().text = "راهنما: اگر زود جواب بدی یا پشت سر هم جواب بدی آیتم بیشتری میگیری";
                QuesGrp.GetChild(8).GetChild(0).GetChild(6).gameObject.SetActive(true);
                QuesGrp.GetChild(8).GetChild(0).GetChild(6).GetComponent<Image>().sprite = Hadafs_2[7];
            } else { QuesGrp.GetChild(8).GetChild(0).GetChild(2).GetComponent<Text>().text = "راهنما: با جواب به هر سوال 10 آیتم بدست میاری"; }
            QuesGrp.GetChild(8).GetChild(0).GetChild(5).GetComponent<RectTransform>().anchoredPosition = new Vector2(-22, 493);
            QuesGrp.GetChild(8).GetChild(0).GetChild(5).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 43);
        }
        else if (NumHadaf2 == 0)
        {
            // The hint set first is replaced for fsl 1 and below, and the title differs for fsl 2
            // and below. The streak label is cleared and the first dialog counter starts at "1".
            QuesGrp.GetChild(8).GetChild(0).GetChild(2).GetComponent<Text>().text = "راهنما: با تکمیل توالی 5 تایی کلید آزاد میشه";
            
            if (fsl <= 2)
            {
                if (fsl <= 1) { QuesGrp.GetChild(8).GetChild(0).GetChild(2).GetComponent<Text>().text = "راهنما: با رسیدن به توالی 4 کلید آزاد میشه"; }

                QuesGrp.GetChild(8).GetChild(0).GetChild(1).GetComponent<Text>().text = "کلید رو بدست بیار و قفل رو باز کن";
            } else { QuesGrp.GetChild(8).GetChild(0).GetChild(1).GetComponent<Text>().text = "کلید رو بدست بیار و قفل آیتم ها رو باز کن"; }

            QuesGrp.GetChild(8).GetChild(0).GetChild(5).GetComponent<RectTransform>().anchoredPosition = new Vector2(-56, -200);
            QuesGrp.GetChild(8).GetChild(0).GetChild(5).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 202);
            
            QuesGrp.GetChild(2).GetChild(3).GetChild(5).GetChild(0).GetComponentInChildren<Text>().text = "";
            FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = "1";
        }
        else if (NumHadaf2 == 1)
        {
            QuesGrp.GetChild(8).GetChild(0).GetChild(1).GetComponent<Text>().text = "انرژی موشک رو پر کن بفرستش هوا";
            QuesGrp.GetChild(8).GetChild(0).GetChild(2).GetComponent<Text>().text = "راهنما: پشت سر هم امتیاز سرعت رو بگیر تا موشک آماده بشه";
            QuesGrp.GetChild(8).GetChild(0).GetChild(5).GetComponent<RectTransform>().anchoredPosition = new Vector2(162, 166);
            QuesGrp.GetChild(8).GetChild(0).GetChild(5).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 44);

            // Both fill pairs are zeroed because the update path picks one of them by comboTimMax.
            QuesGrp.GetChild(4).GetChild(4).GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = 0;
            QuesGrp.GetChild(4).GetChild(4).GetChild(1).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 0;
            FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(2).GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = 0;
            FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 0;
            QuesGrp.GetChild(1).GetChild(4).GetChild(1).GetComponentInChildren<Text>().text = "";
        }
        else if (NumHadaf2 == 2)
        {
            QuesGrp.GetChild(8).GetChild(0).GetChild(1).GetComponent<Text>().text = "ساعت شنی رو با شن پر کن";
            QuesGrp.GetChild(8).GetChild(0).GetChild(2).GetComponent<Text>().text = "راهنما: زمان اضافه هر سوال باعث پر شدن ساعت شنی میشه";
            QuesGrp.GetChild(8).GetChild(0).GetChild(5).GetComponent<RectTransform>().anchoredPosition = new Vector2(247, 140);
            QuesGrp.GetChild(8).GetChild(0).GetChild(5).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 13);

            // Starts the fill, the bar width and the percentage text at zero.
            QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = 0;
            QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(0, 24);
            QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetChild(1).GetComponent<Text>().text = "0%";
        }
        else if (NumHadaf2 == 3)
        {
            QuesGrp.GetChild(8).GetChild(0).GetChild(1).GetComponent<Text>().text = "قلب رو از توی جعبه نجاب بده";
            QuesGrp.GetChild(8).GetChild(0).GetChild(2).GetComponent<Text>().text = "راهنما: قلب";
        }
    }

    /// <summary>
    /// Runs only when the help dialog is inactive. The intro shows either when thirdLvPlay is 0
    /// with shwMorefi set, or when the panel has more than one child and niroHa isn't empty.
    /// Otherwise the question animation is triggered directly.
    /// </summary>
    void MoerefiShow(string niroHa) 
    {
        if (!HlpDlog.activeSelf)
        {
            if ((thirdLvPlay == 0 && shwMorefi) || (QuesGrp.GetChild(8).childCount > 1 && niroHa.Length > 0)) 
            {
                // quesSet 2 holds while the panel is up, and MoerefiHide sets it back to 1. The
                // slider and timer text are refreshed so the display matches the current time.
                quesSet = 2;
                audSource.clip = null;
                TmSlid.value = tmerQu;
                tmrTx.text = tmer.ToString("00");

                QuesGrp.GetChild(8).gameObject.SetActive(true);
                QuesGrp.GetChild(8).GetChild(0).gameObject.SetActive(false);
                QuesGrp.GetChild(8).GetChild(QuesGrp.GetChild(8).childCount - 1).gameObject.SetActive(false);
                // When the first condition isn't what opened the panel, child 1 is shown at once
                // and the coroutine starts without waiting for a click.
                if (thirdLvPlay != 0 || !shwMorefi)
                {
                    QuesGrp.GetChild(8).GetChild(0).gameObject.SetActive(false);
                    QuesGrp.GetChild(8).GetChild(1).gameObject.SetActive(true);
                    StartCoroutine(enableNiroHa(niroHa));

                }
                else
                {
                    QuesGrp.GetChild(8).GetChild(0).gameObject.SetActive(true);

                    // RemoveAllListeners runs before each AddListener so repeated calls don't
                    // stack handlers on the same button. The lambda captures niroHa for the later
                    // click.
                    if (QuesGrp.GetChild(8).childCount > 1 && niroHa.Length > 0)
                    {
                        QuesGrp.GetChild(8).GetChild(0).GetChild(7).GetComponent<Button>().onClick.RemoveAllListeners();
                        QuesGrp.GetChild(8).GetChild(0).GetChild(7).GetComponent<Button>().onClick.AddListener(() => {
                            Debug.Log("click enableNiroHa");
                            QuesGrp.GetChild(8).GetChild(0).gameObject.SetActive(false);
                            QuesGrp.GetChild(8).GetChild(1).gameObject.SetActive(true);
                            StartCoroutine(enableNiroHa(niroHa));
                        });
                    }
                    else
                    {
                        QuesGrp.GetChild(8).GetChild(0).GetChild(7).GetComponent<Button>().onClick.RemoveAllListeners();
                        QuesGrp.GetChild(8).GetChild(0).GetChild(7).GetComponent<Button>().onClick.AddListener(() => {
                            Debug.Log("click MoerefiHide");
                            MoerefiHide();
                        });
                    }
                }
            } 
            else { QuesGrp.GetComponent<Animator>().SetTrigger("QuShow"); }
        }
        else { QuesGrp.GetComponent<Animator>().SetTrigger("QuShow"); }
    }


    public void MoerefiHide() {
        quesSet = 1;
        // The clip plays only when sound equals 0.
        if (sound == 0) { audSource.clip = allaudio[13]; audSource.Play(); }
        QuesGrp.GetChild(8).gameObject.SetActive(false);
        QuesGrp.GetComponent<Animator>().SetTrigger("QuShow");
    }

    /// <summary>
    /// Split always returns at least one part, so UseKmIt(10) runs after 2 seconds whenever child
    /// 1's name starts with "Badbadak". Two or more parts add 2 to QuTimBase and reset QuTim and
    /// tmerQu to it. Three or more parts also raise multiChnc and add 2 to kmkCounter. Example:
    /// "a+b" shows indicator 1, hides indicator 2 and applies the first two steps.
    /// </summary>
    IEnumerator enableNiroHa(string niroHa) {
        Debug.Log("niroHa::: " + niroHa + "   " + niroHa.Split('+').Length);
        if (QuesGrp.GetChild(8).GetChild(1).name.StartsWith("Badbadak"))
        {
            QuesGrp.GetChild(8).GetChild(1).GetChild(1).GetChild(1).gameObject.SetActive(niroHa.Split('+').Length > 1);
            QuesGrp.GetChild(8).GetChild(1).GetChild(1).GetChild(2).gameObject.SetActive(niroHa.Split('+').Length > 2);

            yield return new WaitForSeconds(2);
            UseKmIt(10);

            if (niroHa.Split('+').Length > 1) 
            {
                yield return new WaitForSeconds(1.1f);
                Debug.Log("tmerQu::: " + tmerQu);

                QuTimBase += 2; QuTim = QuTimBase; tmerQu = QuTim;
                Debug.Log("tmerQu::: " + tmerQu);
                QuesGrp.GetChild(1).GetChild(1).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);
            }

            if (niroHa.Split('+').Length > 2) 
            {
                yield return new WaitForSeconds(0.5f);
                multiChnc++; 
                kmkCounter += 2; 
                QuesGrp.GetChild(2).GetChild(4).GetChild(2).gameObject.SetActive(true);
                QuesGrp.GetChild(2).GetChild(4).GetChild(2).GetChild(2).GetComponent<Text>().text = multiChnc + "";
            }
        }
        // Runs whether or not the name matched, so the panel always closes through MoerefiHide.
        yield return new WaitForSeconds(0.5f);
        MoerefiHide();
    }
}
