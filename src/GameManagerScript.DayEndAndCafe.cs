/*
 * Runs the end-of-round result dialog and the cafe ordering mini-game. For a win on the furthest
 * unlocked level, chkWnChhh starts EndDlogs to stage the result panel, then computes the coin
 * reward, saves progress to PlayerPrefs, advances the level or phase, and wires the continue
 * button to nextLvl. inBrdTartib opens the ordering game once the stored round count reaches 5; it
 * restores or builds a question set serialized as "name#answers#category" entries joined by '@'.
 * SlctQuTartibi lays out the current question, checkTartibValid scores answers against it, and
 * closing through openCloseTrtib returns to nextLvl. These steps share tartbAllData, AnsTartbNm,
 * quTrtbTdad, correct, state and EndDly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Google.Play.Review;
using Google.Play.Common;
using Application = UnityEngine.Application;
using System.Runtime.InteropServices;
using UnityEngine.SocialPlatforms;


public partial class GameManagerScript : MonoBehaviour
{

    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function
    //Main Function   برای کادر قرمز شادزدن های بعد از هر دور بازی
    IEnumerator EndDlogs(float delay, bool win, bool fail, bool forst, string triggrZoj, string triggrEnd) {
        //Hide
        wnPr.GetChild(0).gameObject.SetActive(true);
        // Both result panels start hidden, so only the ones chosen by the win and fail flags
        // appear after the wait below.
        wnPr.GetChild(0).GetChild(0).gameObject.SetActive(false);
        wnPr.GetChild(0).GetChild(1).gameObject.SetActive(false);
        FrstDlog.gameObject.SetActive(false);
        // A win adds a celebration stage before the dialog: wait delay, play the sounds, hide the
        // question UI, zoom the family group and play the effect. Delay is then overwritten with
        // 2.8, so with EndDly 0.5 the dialog appears at 3.3 s.
        if (win) {
            yield return new WaitForSeconds(delay);
            PlaySound(allaudio[23]);
            PlaySound(allaudio[15]);
            QuesGrp.GetChild(0).gameObject.SetActive(false);
            QuesGrp.GetChild(1).gameObject.SetActive(false);
            QuesGrp.GetChild(2).gameObject.SetActive(false);
            kmkHaa.gameObject.SetActive(false);
            familyGrp.GetComponent<Animator>().SetTrigger("ZoomIn");
            // Stores "Famil_norm" in the shared field while the current family animator gets the
            // other trigger.
            familTrigrTmp = "Famil_norm";

            FamilCurrnt.GetComponent<Animator>().SetTrigger("Famil_shad");
            Effcts.GetChild(0).gameObject.SetActive(true);
            Effcts.GetChild(0).GetComponent<ParticleSystem>().Play();
            delay = 2.8f;
        }

        // On a non-win this is the only wait, and it uses the caller's delay as given.
        yield return new WaitForSeconds(delay);
        //File
        wnPr.GetChild(0).GetChild(0).gameObject.SetActive(win);
        wnPr.GetChild(0).GetChild(1).gameObject.SetActive(fail);
        FrstDlog.gameObject.SetActive(forst);
        changePrnt(2);
        hooshi.gameObject.SetActive(true);
        // The same triggrZoj string drives both the hooshi and akrm animators, and triggrEnd
        // drives the dialog animator. These strings must match trigger names in those controllers.
        hooshi.GetComponent<Animator>().SetTrigger(triggrZoj);
        akrm.GetComponent<Animator>().SetTrigger(triggrZoj);
        wnPr.GetChild(0).GetComponent<Animator>().SetTrigger(triggrEnd);

        // The sound is chosen by the triggrEnd string, not by the win flag. For "Win", the family
        // zooms out and, one second later, StrtMvQlbs starts from a point offset (-0.1, +0.2) from
        // the reward label. Any other trigger plays allaudio[21] only when delay is non-zero.
        if (triggrEnd == "Win") {
            PlaySound(allaudio[15]);
            familyGrp.GetComponent<Animator>().SetTrigger("ZoomOut");
            yield return new WaitForSeconds(1f);
            StrtMvQlbs(3, 0f, 5, 20f, new Vector2(wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).position.x - .1f, wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).position.y + .2f), new Vector2(2.5f, 5.75f));
        }
        else if (triggrEnd == "Fail") {
            PlaySound(allaudio[16]);
        }
        else if (delay != 0) {
            PlaySound(allaudio[21]);
        }

        // Restores EndDly to 0.5 once the dialog is up. chkWnChhh reads EndDly before this point,
        // so the next round starts from 0.5.
        EndDly = 0.5f;



    }




    /// <summary>
    /// Closes the result dialog and characters and refreshes goals and challenges with
    /// challngUpdatePermitt cleared. The frstGr animator is disabled around the write that sets its
    /// first child's image to white, then re-enabled.
    /// </summary>
    public void nextLvl(bool opnKmkDlg) {

        wnPr.GetChild(0).gameObject.SetActive(false);
        hooshi.gameObject.SetActive(false);
        akrm.gameObject.SetActive(false);
        frstGr.GetComponent<Animator>().enabled = false;
        frstGr.GetChild(0).GetComponent<Image>().color = Color.white;
        frstGr.GetComponent<Animator>().enabled = true;
        challngUpdatePermitt = false;


        //টXXXXXXXXXX
        goalUiMng();
        //টXXXXXXXXXX    Challenge Reset
        ActivateChallenges();


        Debug.Log("state ??? " + state);
        // The kmk dialog opens with sound 11 only when it was asked for, HlpOvred is false and
        // hlpNm is outside 10–13 and 18–21. Even then, state 100, 500 or 501 suppresses both the
        // dialog and any sound. Every other case plays sound 10.
        if (opnKmkDlg && !HlpOvred && !((hlpNm >= 10 && hlpNm <= 13) || (hlpNm >= 18 && hlpNm <= 21))) {
            if (state != 100 && state != 500 && state != 501) {
                PlaySound(allaudio[11]);
                OpnKmk();
            }
        }
        else {
            PlaySound(allaudio[10]);
        }
    }



    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    void chkWnChhh() {
        // The coroutine hides the panels immediately and then waits at least EndDly, so the reward
        // text and button set up below are in place before the panel shows.
        StartCoroutine(EndDlogs(EndDly, true, false, false, "Happy", "Win"));
        QuesGrp.GetChild(3).gameObject.SetActive(false);

        // dama and thirdLvPlay reset on every call. The reward and progression below run only when
        // the furthest unlocked phase and level were played, so replaying an earlier level pays
        // nothing.
        dama = 0;
        PlayerPrefs.SetInt("HQOdmm", dama);
        thirdLvPlay = 0;
        if (fsl == lastfsl && lvl == lastlvl) {

            // Reward: base 45, minus 1 when SlctMashNw is 100 or unset, plus one per non-empty '_'
            // entry of AALL_AchvMash. Example: SlctMashNw unset and AALL_AchvMash "a_b_" give 44 +
            // 2 = 46.
            int tedadRvC = 45;

            if (PlayerPrefs.GetInt("SlctMashNw", 100) == 100) { tedadRvC = tedadRvC - 1; }
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(3).gameObject.SetActive(PlayerPrefs.GetInt("SlctMashNw", 100) == 100);

            // A missing key returns an empty string, which splits into zero entries and adds
            // nothing.
            tedadRvC = tedadRvC + PlayerPrefs.GetString("AALL_AchvMash").Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries).Length;
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = "+" + tedadRvC;
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(2).gameObject.SetActive(false);
            // With a gift, the label switches from "+N" to " N" and a separate badge shows the
            // bonus. When both gifts apply, the second block adds 10 more and rewrites the badge
            // to "+15".
            if (PlayerPrefs.GetInt("CheeEnPlsCc") > 0) { //gift
                tedadRvC = tedadRvC + 5;
                wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = " " + tedadRvC;
                wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(2).gameObject.SetActive(true);
                wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(2).GetChild(1).GetComponent<Text>().text = "+5";
            }

            if (PlayerPrefs.GetInt("CheeEnPlsCc_2") > 0) { //gift
                tedadRvC = tedadRvC + 10;
                wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = " " + tedadRvC;
                wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(2).gameObject.SetActive(true);
                wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(2).GetChild(1).GetComponent<Text>().text = "+15";
            }

            // mozu1 and mozu2 hold character codes, and subtracting 65 maps 'A' to index 0 of
            // mozuat. On a match, the surplus trueAns - goalAns is added, e.g. 12 correct against
            // a goal of 9 adds 3.
            if (niro_ItmToCoin == mozuat[mozu1 - 65] || niro_ItmToCoin == mozuat[mozu2 - 65]) {
                tedadRvC += trueAns - goalAns;
                wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(4).gameObject.SetActive(true);
            }
            else {
                wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(4).gameObject.SetActive(false);
            }

            // The balance is stored twice: encoded by encoood under lxRvCl, and as xRvC - 10 under
            // lxRvClFk. xRvC - 10 is also the amount displayed in the cafe.
            xRvC += tedadRvC;
            PlayerPrefs.SetString("lxRvCl", encoood(xRvC.ToString()));
            PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);

            PlayerPrefs.SetFloat("QooWvsP", 100);
            // From phase 1 level 2 onward, a win with hooFnd below the child count of that item
            // row sets win3 from the snapshot win3Tmp plus one, not from win3 itself.
            if ((fsl == 1 && lvl >= 2) || fsl > 1) {
                if (hooFnd < ItmGrp.GetChild(2).GetChild(0).GetChild(1).childCount) {
                    win3 = win3Tmp + 1;
                    PlayerPrefs.SetInt("CHwnMtvl", win3);


                }
            }
            // From phase 1 level 8 onward, the same kind of check against the second item row
            // increments winInTim directly.
            if ((fsl == 1 && lvl >= 8) || fsl > 1)
                if (AkrFnd < ItmGrp.GetChild(2).GetChild(1).GetChild(1).childCount) {
                    winInTim++;
                    PlayerPrefs.SetInt("CHwnTmm", winInTim);

                }



            // The streak is likewise rebuilt from the challng_winStreakTmp snapshot plus one.
            challng_winStreak = challng_winStreakTmp + 1;
            PlayerPrefs.SetInt("HllwnStrk", challng_winStreak);


            // UUConsumrF2 mirrors the balance only through phase 2 level 9.
            if (fsl <= 1 || (fsl == 2 && lvl <= 9)) {
                PlayerPrefs.SetInt("UUConsumrF2", xRvC - 10);
            }


            // Here lvl equals lastlvl. With numLvs 10: lvl 8 becomes 9 in the same phase; lvl 9
            // takes the else branch, lastfsl goes up by one, lvl becomes 10 and lastlvl resets to
            // 0.
            hvIt1 = 0; hvIt2 = 0; //rk new
            if (lvl < numLvs - 1) { //if its between start and next fos
                lastlvl += 1;
                lvl = lastlvl;
            }
            else {
                if (fsl == lastfsl) { //if hit last phase
                    lastfsl += 1;
                    PlayerPrefs.SetInt("qWhfs", lastfsl);
                    PlayerPrefs.SetInt("VHchtLast", 0);
                }

                lvl = lastlvl + 1;
                lastlvl = 0;
            }
            PlayerPrefs.SetInt("yWhlv", lastlvl);

            // Moves the reward block and shows the continue elements, swapping child 5 off and
            // child 6 on.
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-83, -14);
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(1).gameObject.SetActive(true);
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetChild(2).gameObject.SetActive(true);

            wnPr.GetChild(0).GetChild(0).GetChild(5).gameObject.SetActive(false);
            wnPr.GetChild(0).GetChild(0).GetChild(6).gameObject.SetActive(true);


            // Clearing the listeners first keeps repeated wins from stacking several nextLvl calls
            // on one tap.
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetComponent<Button>().onClick.RemoveAllListeners();
            wnPr.GetChild(0).GetChild(0).GetChild(7).GetComponent<Button>().onClick.AddListener(delegate { nextLvl(false); });

            // EndDly still holds its pre-dialog value here, so with 0.5 the challenge effect is
            // scheduled at 3.5.
            chlshEffctChallng(EndDly + 3, 1, true, wnPr.GetChild(0).GetChild(0).GetChild(9));

        }
    }



    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh
    //==============chhh

    public void inBrdTartib() {
        // Help steps 100 and 101 only point at the goal entry and do not open the game. Otherwise
        // the round count under DvvNmtartib must be at least 5, and DbVerTrtb must be positive.
        if (hlpNmTrtib == 100) {
            showHlp(100, true, new Vector2(GoalGrp.GetChild(0).GetChild(3).position.x - 1, GoalGrp.GetChild(0).GetChild(3).position.y), "کافه عشق:\nبرای ورود به این بخش باید 5 دور بازی کنی (مهم نیست اون 5 دور رو ببری یا ببازی)", true, true, new Vector2(GoalGrp.GetChild(0).GetChild(3).position.x - .3f, GoalGrp.GetChild(0).GetChild(3).position.y), 180, "FlashMv");
        }
        else if (hlpNmTrtib == 101) {
            showHlp(101, true, new Vector2(GoalGrp.GetChild(0).GetChild(3).position.x - 1, GoalGrp.GetChild(0).GetChild(3).position.y), "با برنده شدن مراحل کافه عشق، درجه عشق پر میشه و »صندوق جوایز عشق« باز میشه", true, true, new Vector2(GoalGrp.GetChild(0).GetChild(3).position.x - .3f, GoalGrp.GetChild(0).GetChild(3).position.y), 180, "FlashMv");
        }
        else if (PlayerPrefs.GetInt("DvvNmtartib", 0) >= 5) {
            if (PlayerPrefs.GetInt("DbVerTrtb", 0) > 0) {
                // Restores the saved question index and serialized set, so reopening resumes an
                // unfinished set.
                AnsTartbNm = PlayerPrefs.GetInt("YWYansNm", 0);
                tartbAllData = PlayerPrefs.GetString("YWYalltartib", "");
                state = 1;
                StartCoroutine(openCloseTrtib(true));
                //1- arayen  2- 2taii    3- 3taii    4- 4taii
                if (tartbAllData.Length < 5 || tartbAllData == null) {
                    string idTarbtAns;
                    int hrdMin = 4;
                    float nesbat = 2;
                    // On the first cafe level, topic "A" is used with hrdMin 3. Later, nesbat =
                    // levels played / easy questions seen. Levels 6 with 4 easy gives 1.5 and
                    // hrdMin 5; with 2 easy gives 3 and hrdMin 3; exactly 2 picks 3 or 5 at
                    // random.
                    if (PlayerPrefs.GetInt("DvvLvtartib", 0) == 0) {
                        quTrtbTdad = 1; idTarbtAns = "A"; hrdMin = 3;
                    }
                    else {

                        // At level 1 the ratio stays at its default 2. When Asan%tartib is 0, the
                        // float division yields infinity, which falls into the hrdMin 3 branch.
                        if (PlayerPrefs.GetInt("DvvLvtartib", 0) > 1) nesbat = (float)PlayerPrefs.GetInt("DvvLvtartib", 0) / (float)PlayerPrefs.GetInt("Asan%tartib", PlayerPrefs.GetInt("DvvLvtartib", 0) / 2);
                        if (nesbat < 2) { hrdMin = 5; Debug.Log("nesbat < 2"); }
                        else if (nesbat > 2) { hrdMin = 3; Debug.Log("nesbat >> 2"); }
                        else { Debug.Log("nesbat Random"); hrdMin = 3 + UnityEngine.Random.Range(0, 2) * 2; }  //0   ,2    get 3 or 5 if ==2

                        quTrtbTdad = 1;
                        // DbVerTrtb value 1 asks FindMozu for mode 6; any other positive value
                        // uses mode 7.
                        if (PlayerPrefs.GetInt("DbVerTrtb") == 1) { idTarbtAns = FindMozu(6, quTrtbTdad); } else { idTarbtAns = FindMozu(7, quTrtbTdad); }

                    }
                    if (quTrtbTdad == 2) { QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>().text = idTarbtAns + " خطای 600 "; }
                    else if (quTrtbTdad == 3) { QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>().text = idTarbtAns + " خطای 600 "; }



                    // Each letter of idTarbtAns selects a topic, with minus 65 mapping 'A' to
                    // mozuatTrtb[0]. This call fills the list that getQuesList returns below.
                    if (quTrtbTdad == 1) db.CreatListQuTrtib(QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>(), quTrtbTdad, hrdMin, mozuatTrtb[idTarbtAns[0] - 65], "", "", "");
                    else if (quTrtbTdad == 2) db.CreatListQuTrtib(QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>(), quTrtbTdad, hrdMin, mozuatTrtb[idTarbtAns[0] - 65], mozuatTrtb[idTarbtAns[1] - 65], "", "");
                    else if (quTrtbTdad == 3) db.CreatListQuTrtib(QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>(), quTrtbTdad, hrdMin, mozuatTrtb[idTarbtAns[0] - 65], mozuatTrtb[idTarbtAns[1] - 65], mozuatTrtb[idTarbtAns[2] - 65], "");
                    else if (quTrtbTdad == 4) db.CreatListQuTrtib(QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>(), quTrtbTdad, hrdMin, mozuatTrtb[idTarbtAns[0] - 65], mozuatTrtb[idTarbtAns[1] - 65], mozuatTrtb[idTarbtAns[2] - 65], mozuatTrtb[idTarbtAns[3] - 65]);

                    // Placeholder text, replaced once SlctQuTartibi shows the question.
                    QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>().text = idTarbtAns + " خطای 701 ";
                    for (int xh = 0; xh < quTrtbTdad; xh++) {
                        // Appends "name#answer#category" per question, with '@' between entries
                        // only. Two questions give "Q1#a_b_c#X@Q2#d_e_f#Y".
                        tartbAllData = tartbAllData + db.getQuesList()[xh].Name + "#" + db.getQuesList()[xh].Answer + "#" + db.getQuesList()[xh].daste;
                        if (xh != quTrtbTdad - 1) tartbAllData += "@";

                        // Each generated question with hard of 4 or less raises Asan%tartib, which
                        // feeds the next nesbat ratio.
                        if (db.getQuesList()[xh].hard <= 4) PlayerPrefs.SetInt("Asan%tartib", PlayerPrefs.GetInt("Asan%tartib") + 1);

                    }
                    PlayerPrefs.SetString("YWYalltartib", tartbAllData);
                }
                else {
                    Debug.Log("Date Exist" + Fa.faConvert(tartbAllData));
                    QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>().text = "خطای 702";
                }


                QuesGrpTrtb.GetChild(6).gameObject.SetActive(true);
                // The count is recomputed from the set itself, so a restored set gets its real
                // question count.
                quTrtbTdad = tartbAllData.Split('@').Length;
                // Shows the same xRvC - 10 balance that chkWnChhh stores.
                QuesGrpTrtb.GetChild(4).GetComponentInChildren<Text>().text = "" + (xRvC - 10);
                if (PlayerPrefs.GetInt("takhfff", 0) > 0) { QuesGrpTrtb.GetChild(4).GetChild(4).gameObject.SetActive(true); }
                else { QuesGrpTrtb.GetChild(4).GetChild(4).gameObject.SetActive(false); }


                // Child 1 is shown only when no KmTrtib uses remain, and the count is printed
                // beside it.
                if (KmTrtib > 0) { QuesGrpTrtb.GetChild(6).GetChild(0).GetChild(1).gameObject.SetActive(false); }
                else { QuesGrpTrtb.GetChild(6).GetChild(0).GetChild(1).gameObject.SetActive(true); }
                QuesGrpTrtb.GetChild(6).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = "" + KmTrtib;


                // Must run after tartbAllData and AnsTartbNm are final, since it indexes the set
                // by AnsTartbNm.
                SlctQuTartibi();
                PlaySound(allaudio[10]);




                // Help steps 102 and 103 explain dragging between the circles and point at the
                // help button.
                if (hlpNmTrtib == 102) showHlp(101, false, Vector2.zero, "در این بازی کافیه انگشتت رو روی صفحه بکشی و دایره ها رو بهم وصل کنی و ترتیب جوابها رو پیدا کنی", true, true, Vector2.zero, 0, "Hnd1Mv");
                else if (hlpNmTrtib == 103) showHlp(102, true, new Vector2(QuesGrpTrtb.GetChild(6).position.x, QuesGrpTrtb.GetChild(6).position.y + .2f), "اگر در پیدا کردن ترتیبها مشکل داشتی میتونی از این کمک استفاده کنی", true, true, new Vector2(QuesGrpTrtb.GetChild(6).position.x, QuesGrpTrtb.GetChild(6).position.y), 270, "FlashMv");


                audSource.clip = null;


            }
            else {
                // Reports the stored DbVerTrtb value when it is zero or negative.
                ErrorText($" خطای {PlayerPrefs.GetInt("DbVerTrtb")} : لطفا یکبار بازی را ببندید و دوباره امتحان کنید");
            }

        }
        else {
            ErrorText("5 دور بازی کن تا بتونی وارد کافه بشی!");

        }
    }


    public void closTartibGame() {
        StartCoroutine(openCloseTrtib(false));
    }
    /// <summary>
    /// Cvr covers the screen for a 0.5 s switch in either direction; the dialog parent is then
    /// hidden and the cover removed after another 0.5 s. Closing sets state to 0, hides the game
    /// and its effects, restarts allaudio[0] only when sound is 0, and calls nextLvl(false) without
    /// the kmk dialog.
    /// </summary>
    IEnumerator openCloseTrtib(bool open) {
        wnPr.GetChild(0).gameObject.SetActive(true);
        wnPr.GetChild(0).GetChild(0).gameObject.SetActive(false);
        wnPr.GetChild(0).GetChild(1).gameObject.SetActive(false);
        FrstDlog.gameObject.SetActive(false);
        Cvr.SetActive(true);
        yield return new WaitForSeconds(.5f);
        if (open) {
            QuesGrpTrtb.gameObject.SetActive(true);
            QuesGrpTrtb.GetChild(5).gameObject.SetActive(true);

            QuesGrpTrtb.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(0).GetChild(1).GetChild(3).gameObject.SetActive(true);
        }
        else {
            state = 0;
            QuesGrpTrtb.gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(5).GetChild(0).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(8).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(8).GetChild(0).gameObject.SetActive(false);
            Effcts.GetChild(9).gameObject.SetActive(false);
            Effcts.GetChild(2).gameObject.SetActive(false);
            if (sound == 0) {
                audSource.clip = allaudio[0];
                audSource.Play();
            }
            nextLvl(false);

        }
        wnPr.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(.5f);
        disableCvr();

    }


    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib  
    public void SlctQuTartibi() {
        // Hides every slot and number badge first, so slots left from a longer earlier question
        // don't stay visible.
        correct = "";
        for (int ij = 0; ij < QuesGrpTrtb.GetChild(2).childCount; ij++) {
            QuesGrpTrtb.GetChild(2).GetChild(ij).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(2).GetChild(ij).GetChild(2).gameObject.SetActive(false);
        }

        // AnsTartbNm must be below the number of '@' entries. The second field holds the answers
        // in their correct order, separated by '_'.
        tartbCurrent = tartbAllData.Split('@')[AnsTartbNm];
        QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>().text = tartbCurrent.Split('#')[0];
        string[] tmpAns = tartbCurrent.Split('#')[1].Split('_');
        for (int xh = 0; xh < tmpAns.Length; xh++) {
            // correct is built in the stored order before shuffling, so the target order does not
            // depend on the display order. There must be at least as many slot children as
            // answers.
            QuesGrpTrtb.GetChild(2).GetChild(xh).GetChild(1).GetComponent<Text>().text = tmpAns[xh];
            correct += QuesGrpTrtb.GetChild(2).GetChild(xh).GetChild(1).GetComponent<Text>().text;
            if (xh != tmpAns.Length - 1) { correct += "_"; }

        }

        //shafl
        shuffleList(tmpAns);

        // Ring positions are defined for 3 to 6 answers; any other count keeps the single-entry
        // default.
        Vector2[] tmpArr = { new Vector2(0, 0) };
        if (tmpAns.Length == 3) { tmpArr = new[] { new Vector2(0, 190f), new Vector2(190, -100f), new Vector2(-190, -100f) }; }
        else if (tmpAns.Length == 4) { tmpArr = new[] { new Vector2(170, 150f), new Vector2(170, -150f), new Vector2(-170, -150f), new Vector2(-170, 150f) }; }
        else if (tmpAns.Length == 5) { tmpArr = new[] { new Vector2(140, 200f), new Vector2(215, -60f), new Vector2(0, -240f), new Vector2(-215, -60f), new Vector2(-140, 200f) }; }
        else if (tmpAns.Length == 6) { tmpArr = new[] { new Vector2(0, 265f), new Vector2(225, 120f), new Vector2(225f, -120f), new Vector2(0, -265f), new Vector2(-225f, -120f), new Vector2(-225f, 120f) }; }

        // SrSKmtartib counts revealed hints. A slot whose text matches one of the first shrch
        // correct items shows its 1-based position, e.g. shrch 2 with correct "x_y_z" badges x as
        // 1 and y as 2.
        int shrch = PlayerPrefs.GetInt("SrSKmtartib");


        for (int ij = 0; ij < tmpAns.Length; ij++) {
            QuesGrpTrtb.GetChild(2).GetChild(ij).gameObject.SetActive(true);
            QuesGrpTrtb.GetChild(2).GetChild(ij).GetChild(1).GetComponent<Text>().text = tmpAns[ij];
            QuesGrpTrtb.GetChild(2).GetChild(ij).GetComponent<RectTransform>().anchoredPosition = tmpArr[ij];
            for (int ik = 0; ik < shrch; ik++) {
                if (QuesGrpTrtb.GetChild(2).GetChild(ij).GetChild(1).GetComponent<Text>().text == correct.Split('_')[ik]) {
                    QuesGrpTrtb.GetChild(2).GetChild(ij).GetChild(2).gameObject.SetActive(true);
                    QuesGrpTrtb.GetChild(2).GetChild(ij).GetChild(2).GetComponentInChildren<Text>().text = (ik + 1) + "";
                }
            }



        }



        Effcts.GetChild(9).gameObject.SetActive(false);
        // The third field is the category: its text is shown through Fa.faConvert, and its
        // position in mozuatTrtb indexes mozuColor for the badge color.
        QuesGrpTrtb.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = Fa.faConvert(tartbCurrent.Split('#')[2]);

        QuesGrpTrtb.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().color = mozuColor[Array.IndexOf(mozuatTrtb, tartbCurrent.Split('#')[2])];




    }


    public void touchsound() {
        PlaySound(allaudio[17]);


    }
    /// <summary>
    /// AnsType must equal correct exactly, with items joined by '_' in the correct order. When the
    /// set is finished, darajEshq rises; at 5 the result is 4, and the coroutine receives 5 before
    /// darajEshq is reset to 0.
    /// </summary>
    public int checkTartibValid(string AnsType) { //check answer
        // The return codes are: 1 wrong, 2 correct but not the last question, 3 level won, 4 level
        // won with the love meter full.
        int result = 0;
        if (AnsType == correct) {
            AnsTartbNm++;
            if (AnsTartbNm >= quTrtbTdad) { //win
                darajEshq++;
                if (darajEshq >= 5) { result = 4; StartCoroutine(CorrectAnsTartib(result, AnsTartbNm - 1, darajEshq)); darajEshq = 0; }
                else { result = 3; StartCoroutine(CorrectAnsTartib(result, AnsTartbNm - 1, darajEshq)); }
                // Finishing clears the saved set, raises DvvLvtartib and zeroes DvvNmtartib, so
                // five more rounds are needed before the cafe opens again.
                tartbAllData = "";
                PlayerPrefs.SetString("YWYalltartib", tartbAllData);
                PlayerPrefs.SetInt("DvvDRJtartib", darajEshq);
                AnsTartbNm = 0;

                PlayerPrefs.SetInt("DvvLvtartib", PlayerPrefs.GetInt("DvvLvtartib", 0) + 1);
                PlayerPrefs.SetInt("DvvNmtartib", 0);
                Debug.Log("Win...... darajEshq: " + darajEshq + "     lvl: " + PlayerPrefs.GetInt("DvvLvtartib", 0));
            }
            else { result = 2; StartCoroutine(CorrectAnsTartib(result, AnsTartbNm - 1, darajEshq)); }
            // After every correct answer, the position is saved and the hint reveal count is
            // cleared, so the next question starts with no hints.
            PlayerPrefs.SetInt("YWYansNm", AnsTartbNm);
            PlayerPrefs.SetInt("SrSKmtartib", 0);
            PlaySound(allaudio[33]);

        }
        else { PlaySound(allaudio[4]); result = 1; } //check failed



        return result;
    }

    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
    //>>>>>>>>>>>>> باز کردن جواب های tartib ------ باز کردن جواب های tartib 
}
