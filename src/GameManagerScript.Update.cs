/*
 * Drives the quiz's per-frame behaviour and a handful of helpers around it. Update runs the
 * question timers, the delayed answer reveal, the Escape key, progress-bar and dial animations,
 * and three wall-clock countdowns, all through fields shared with the rest of the partial class.
 * load0 and UpdateCc read persisted values from PlayerPrefs into those fields; the currency value
 * is stored Base64-encoded through encoood/decoood. OnApplicationPause records the time on pause,
 * then on resume charges the time away to the question timers and pays the one-time link-visit
 * bonus set up by TeleButton/InsButton.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;    
using System.Text;
using UnityEngine.Networking;

public partial class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// Each branch is gated by its own flag or state, so several can run in one frame. The three
    /// countdowns all use the same split of a millisecond span: days, then hours, minutes and
    /// seconds from the remainders.
    /// </summary>
    private void Update()
    {
        
        counter++;
        #region QuestionTime
        // quesSet == 1 marks a question as live. Setting it to 2 (see below) stops this block on
        // later frames.
        if (quesSet == 1)
        {
            // tmer is the overall timer and only counts down when fsl > 0. tmerQu is the
            // per-question timer, and it always counts down and drives the slider.
            if (fsl > 0)
            {
                tmer = tmer - Time.deltaTime;
            }
            tmerQu = tmerQu - Time.deltaTime;
            TmSlid.value = tmerQu;

            // The normal path runs while both timers are positive and the game has not ended. When
            // either reaches zero, the else branch below resolves the question once.
            if (tmer > 0 && tmerQu > 0 && !gmEnd)
            {
                tmrTx.text = tmer.ToString("00");

                // In the last five seconds the remaining overall time is also mirrored onto a
                // second label inside QuesGrp.
                if (tmer < 5)
                {
                    QuesGrp.GetChild(4).GetChild(3).GetChild(3).GetComponent<Text>().text = tmer.ToString("00");
                }
                // last5_Sec makes this warning fire once per question. It is cleared again in the
                // timeout branch.
                if (tmer < 5 && !last5_Sec)
                {
                    // The clip is only swapped and played when sound is 0 and it is not already
                    // the warning clip, so it is not restarted every frame.
                    if (audSource.clip != allaudio[14] && sound == 0)
                    {
                        audSource.clip = allaudio[14];
                        audSource.Play();
                    }
                    last5_Sec = true;
                    if (fsl > 0)
                    {
                        QuesGrp.GetChild(4).GetChild(3).GetChild(0).GetComponent<Image>().color = reddd;
                        QuesGrp.GetChild(4).GetChild(3).GetComponent<Animator>().enabled = true;
                    }
                }
                // Fires once when the per-question timer drops below half its full length. For
                // example, with QuTim = 20 it fires on the first frame tmerQu goes under 10.
                // middle_Sec guards it.
                if (tmerQu < QuTim / 2f && !middle_Sec)
                {
                    if (audSource.clip != allaudio[14] && sound == 0)
                    {
                        audSource.clip = allaudio[14];
                        audSource.Play();
                    }

                    middle_Sec = true;
                    QuesGrp.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(false);
                    QuesGrp.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(true);
                    // For hlpNm 16 or 17, the help flow starts when fsl is 1 at lvl 6 or more, or
                    // fsl is above 1 (&& binds tighter than ||). Setting quesSet to 2 freezes the
                    // question timers while HlpMngr runs.
                    if (hlpNm >= 16 && hlpNm <= 17)
                    {
                        if ((fsl == 1 && lvl >= 6 || fsl > 1))
                        {
                            quesSet = 2;
                            audSource.clip = null;
                            HlpMngr();
                        }
                    }
                    // Reminds about the time item when it was not used this question. ansredNum 4
                    // uses the "RemindKmk2" trigger, other even counts use "RemindKmk", and odd
                    // counts other than those get none.
                    if (hlpNm > 17 && !useTim)
                    {
                        if (ansredNum == 4)
                        {
                            kmkHaa.GetChild(1).GetChild(0).GetComponent<Animator>().SetTrigger("RemindKmk2");
                        }
                        else if (ansredNum % 2 == 0)
                        {
                            kmkHaa.GetChild(1).GetChild(0).GetComponent<Animator>().SetTrigger("RemindKmk");
                        }
                        // The pointer object is moved under kmkHaa and placed over the item's
                        // button. If the next block also qualifies in the same frame, its
                        // placement overrides this one.
                        if (fsl == 1 && ansredNum >= 3)
                        {
                            angosht.transform.SetParent(kmkHaa,false);
                            angosht.GetComponent<RectTransform>().anchoredPosition = new Vector2(80f,-31f);
                            angosht.SetActive(true);
                        }
                    }
                    // Reminder for the first item, with the parity flipped. ansredNum 3 or 7 gets
                    // "RemindKmk2", other odd counts get "RemindKmk", and even counts get nothing.
                    if (hlpNm > 15 && !useHzf1)
                    {
                        if (ansredNum == 3 || ansredNum == 7)
                        {
                            kmkHaa.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("RemindKmk2");
                        }
                        else if ((ansredNum + 1) % 2 == 0)
                        {                            
                            kmkHaa.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("RemindKmk");
                        }
                        if (fsl == 1 && (lvl <= 5 || lvl == 9) && ansredNum >= 3)
                        {
                            angosht.transform.SetParent(kmkHaa, false);
                            angosht.GetComponent<RectTransform>().anchoredPosition = new Vector2(220f, -31f);
                            angosht.SetActive(true);
                        }
                    }
                }
            }
            else if (!gmEnd)
            {
                // Clearing the clip and both one-shot flags lets the next question replay its
                // warnings.
                audSource.clip = null;
                last5_Sec = false; middle_Sec = false;
                // Case order matters. With useExtra under 2 and the overall time gone, falseSlc is
                // set before the answer screen.
                if (useExtra < 2 && tmer <= 0)
                {
                    falseSlc = 1;
                    shwAnsEnd();
                }
                else if (baadi == 0 && tmer > 0 && !useTim && hlpNm > 17 && chance > 1)
                {
                    // The per-question time ran out but overall time remains. With no pending
                    // reveal (baadi 0), the time item unused, hlpNm past 17 and more than one
                    // chance left, the player is offered another try instead of the result.
                    showTryMore();
                }
                else
                {
                    shwAnsEnd();
                }

                // Stops the last-five-seconds pulse and blanks its label whatever case was taken.
                QuesGrp.GetChild(4).GetChild(3).GetComponent<Animator>().enabled = false;
                QuesGrp.GetChild(4).GetChild(3).GetChild(3).GetComponent<Text>().text = "";
            }
        }
        #endregion
        // baadi == 1 is a pending reveal. timrbaadi accumulates frame time, and after 3 seconds
        // baadi becomes 2 so the block runs once.
        if (baadi == 1)
        {
            timrbaadi = timrbaadi + Time.deltaTime;
            if (timrbaadi > 3)
            {
                baadi = 2;
                // Child 4 goes to sibling index 1 when the question timed out and to index 0
                // otherwise. Then the first two item buttons are put back at fixed x positions.
                if (tmerQu <= 0)
                {
                    kmkHaa.GetChild(4).SetSiblingIndex(1);
                }
                else
                    kmkHaa.GetChild(4).SetSiblingIndex(0);
                kmkHaa.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(214.0f, 0f);
                kmkHaa.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(64.0f, 0f);
                kmkHaa.GetChild(4).gameObject.SetActive(false);
                shwAnsEnd();
            }
        }
        // Escape is ignored while help is over the screen or Ss is shown.
        if (Input.GetKeyDown(KeyCode.Escape) && !HlpOvred &&!Ss.activeSelf)
        {
            // In state 0 it opens the exit dialog, but only when neither the energy nor the joosh
            // dialog is up.
            if (state == 0 && !enrgDlg.activeSelf && !jooshDlg.gameObject.activeSelf)
            {
                PlaySound(allaudio[17]);
                ExitDialog.SetActive(true);
            }
            else if (state == 1 && !QuesGrpTrtb.GetChild(8).gameObject.activeSelf && QuesGrpTrtb.gameObject.activeSelf)
            {
                // In state 1 it closes the ordering game, provided that game's panel is active and
                // its child 8 overlay is not.
                closTartibGame();
            }
        }

        // startMvEff selects between the multi and single movement effects, which run every frame
        // while set.
        if (startMvEff == 1)
        {
            movQlbs();
        }
        if (startMvEff == 3)
        {
            movQlbsSingle();
        }
        // curValue steps by AdderFill each frame toward valueHadaf. AdderFill's sign gives the
        // direction, and the test stops it once it passes the target.
        if (startFill > 0)
        {
            if ((curValue > valueHadaf && AdderFill < 0) || (curValue < valueHadaf && AdderFill > 0))
            {
                curValue += AdderFill;
                // A tick sound plays when the value in hundredths is a multiple of 5. For example,
                // curValue 0.35 gives 35, which plays, while 0.36 gives 36, which does not.
                ChkPly = (int)(curValue * 100);
                if (ChkPly % 5 == 0)
                {
                    PlaySound(allaudio[11]);
                }
                TempObjectFillr.fillAmount = curValue;
            }
            else
            {
                // Snaps exactly to the target, since the last step may overshoot, then clears
                // startFill so the fill stops.
                curValue = valueHadaf;
                TempObjectFillr.fillAmount = curValue;
                if (gameType == "Saat_Shen" && startFill == 10)
                {
                    // Only after a fill started with code 10 in "Saat_Shen" mode. For example,
                    // kapsool 30 with (numQues / nesbtSaat) * QuTim equal to 60 gives 50. The
                    // value is capped at 100, and the dialog shows the complement, 50%.
                    int poorsent = (int)(kapsool * (1 / ((numQues / nesbtSaat) * QuTim)) * 100);
                    if (poorsent > 100)
                    {
                        poorsent = 100;
                    }
                    QuesGrp.GetChild(4).GetChild(4).GetChild(2).GetChild(1).GetComponent<Text>().text = poorsent + "%";
                    FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = (100 - poorsent) + "%";
                }
                startFill = 0;
            }
        }

        // Turns the dial down by 20 units per second of frame time until it reaches valueHadaf,
        // then snaps, stops and plays the finishing sound.
        if (strtRotat)
        {
            if (curValue > valueHadaf)
            {
                // The tick plays when the value in tenths is a multiple of 6. For example, 12.0
                // gives 120, which plays.
                curValue -= Time.deltaTime * 20;
                ChkPly = (int)(curValue * 10);
                if (ChkPly % 6 == 0)
                {
                    PlaySound(allaudio[11]);
                }
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<RectTransform>().localRotation=
                    Quaternion.Euler(0.0f, 0.0f, curValue);
            }
            else
            {
                curValue = valueHadaf;
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<RectTransform>().localRotation=
                Quaternion.Euler(0.0f, 0.0f, curValue);
                strtRotat = false;
                PlaySound(allaudio[23]);
            }
        }


        // countVd == 1 means a countdown to unlockStrtTm (milliseconds, Ticks / 10000) is running.
        // It is only recomputed while one of the three dialogs that show it is open.
        if (countVd == 1)
        {
            if (Ss.activeSelf || enrgDlg.activeSelf || jooshDlg.gameObject.activeSelf)
            {
                // Example: a remainder of 90,061,000 ms splits into 1 day, 1 hour, 1 minute and 1
                // second, which takes the days branch. A span already past zero truncates toward
                // zero in every field, so it also lands in the final else.
                differUnlk = unlockStrtTm - DateTime.Now.Ticks / 10000L;
                elapsedDays = differUnlk / 86400000L;
                differUnlk %= 86400000L;
                elapsedHours = differUnlk / 3600000L;
                differUnlk %= 3600000L;
                elapsedMinutes = differUnlk / 60000L;
                differUnlk %= 60000L;
                elapsedSeconds = differUnlk / 1000L;
                // Each label pairs the smaller unit before the larger one, using the unit strings
                // hrsStr, dyStr, minStr and secStr.
                if (elapsedDays > 0)
                {
                    timForm = hrsStr + elapsedHours + dyStr + elapsedDays;
                }
                else if (elapsedHours > 0)
                {
                    timForm = minStr + elapsedMinutes + hrsStr + elapsedHours;
                }
                else if (elapsedMinutes > 0 || elapsedSeconds > 0)
                {
                    timForm = secStr + elapsedSeconds + minStr + elapsedMinutes;
                }
                else
                {
                    // At zero, the three dialogs' buttons become clickable again and their
                    // countdown labels are hidden. countVd is reset and persisted so the countdown
                    // does not resume after a restart.
                    Ss.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable = true;
                    Ss.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);

                    enrgDlg.transform.GetChild(0).GetChild(4).GetComponent<Button>().interactable = true;
                    enrgDlg.transform.GetChild(0).GetChild(4).GetChild(1).gameObject.SetActive(false);

                    jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetComponent<Button>().interactable = true;
                    jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);

                    GoalGrp.GetChild(3).GetChild(3).gameObject.SetActive(false);
                    countVd = 0;
                    PlayerPrefs.SetInt("EFgnnCn", countVd);
                }
                Ss.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Text>().text = timForm;
                enrgDlg.transform.GetChild(0).GetChild(4).GetChild(1).GetComponent<Text>().text = timForm;
                jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetComponent<Text>().text = timForm;
            }
        }

        // The energy refill only runs in states 101 and 105, and only while enrg is below 7.
        if (state == 105 || state == 101)
        {
            if (enrg < 7)      //7 energy
            {
                // Elapsed milliseconds since enrStrtTm are subtracted from 2,100,000 ms (35
                // minutes) to give the time left for one unit.
                differUnlk = DateTime.Now.Ticks / 10000L - enrStrtTm;
                differUnlk = 2100000 - differUnlk;
                elapsedDays = differUnlk / 86400000L;
                differUnlk %= 86400000L;
                elapsedHours = differUnlk / 3600000L;
                differUnlk %= 3600000L;
                elapsedMinutes = differUnlk / 60000L;
                differUnlk %= 60000L;
                elapsedSeconds = differUnlk / 1000L;
                if (elapsedDays > 0)
                {
                    timForm = hrsStr + elapsedHours + dyStr + elapsedDays;
                }
                else if (elapsedHours > 0)
                {
                    timForm = minStr + elapsedMinutes + hrsStr + elapsedHours;
                }
                else if (elapsedMinutes > 0 || elapsedSeconds > 0)
                {
                    timForm = secStr + elapsedSeconds + minStr + elapsedMinutes;
                }
                else
                {
                    // When the time left is under a second or already negative, one unit is added
                    // and the clock restarts from now. A long wait here therefore yields a single
                    // unit.
                    enrg++;
                    PlayerPrefs.SetInt("DsHsEnn", enrg);
                    BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = enrg + "";
                    jooshDlg.GetChild(0).GetChild(3).GetChild(3).GetComponentInChildren<Text>().text = enrg + "";
                    enrgDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponentInChildren<Text>().text = enrg + "";
                    enrStrtTm = DateTime.Now.Ticks / 10000L;
                    PlayerPrefs.SetString("TmEnrSttt", enrStrtTm.ToString());
                    // On reaching 7 the timer text is blanked and its Boostr holder hidden.
                    if (enrg == 7)
                    {
                        timForm = "";
                        Debug.Log("Update: enrgy=7");
                        BoostrDlg.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
                        enrgDlg.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = System.Collections.Fa.faConvert("کامل شد");
                    }
                }
                BoostrDlg.transform.GetChild(2).GetChild(1).GetComponentInChildren<Text>().text = timForm;
                enrgDlg.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = timForm;
            }
        }

        // The offer countdown runs in states 0 and 120 while OfferShw is below OfferShwMx,
        // counting down to unlockOffer in milliseconds.
        if (state == 0 || state == 120)
        {
            if (OfferShw < OfferShwMx)
            {
                differUnlk = unlockOffer - DateTime.Now.Ticks / 10000L;
                elapsedDays = differUnlk / 86400000L;
                differUnlk %= 86400000L;
                elapsedHours = differUnlk / 3600000L;
                differUnlk %= 3600000L;
                elapsedMinutes = differUnlk / 60000L;
                differUnlk %= 60000L;
                elapsedSeconds = differUnlk / 1000L;
                if (elapsedDays > 0)
                {
                    timForm = hrsStr + elapsedHours + dyStr + elapsedDays;
                }
                else if (elapsedHours > 0)
                {
                    timForm = minStr + elapsedMinutes + hrsStr + elapsedHours;
                }
                else if (elapsedMinutes > 0 || elapsedSeconds > 0)
                {
                    timForm = secStr + elapsedSeconds + minStr + elapsedMinutes;
                }
                else
                {
                    // On expiry the offer badge is hidden and OfferShw is raised to the max and
                    // persisted, which stops this block. GoalGrp child 10 keeps its x and moves to
                    // y -240.
                    GoalGrp.GetChild(8).gameObject.SetActive(false);
                    OfferShw = OfferShwMx;
                    PlayerPrefs.SetInt("LHEoffrSh", OfferShw);
                    timForm = "";
                    GoalGrp.GetChild(10).GetComponent<RectTransform>().anchoredPosition = new Vector2(GoalGrp.GetChild(10).GetComponent<RectTransform>().anchoredPosition.x, -240f);
                    Debug.Log("Offer End");
                }
                GoalGrp.GetChild(8).GetChild(1).GetComponent<Text>().text = timForm;
                offerDlg.GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = timForm;
            }
        }
    }


    /// <summary>
    /// Returns -100 both when parsing fails and when the text really is "-100", so callers cannot
    /// tell the two apart.
    /// </summary>
    int stringToInt(string intString)
    {
        int maybeInt = -100;
        if (int.TryParse(intString, out maybeInt))
        {
            return maybeInt;
        }
        return -100;
    }

    /// <summary>
    /// Wipes every PlayerPrefs key, but only when running in the editor.
    /// </summary>
    public void deletAllKeyyy()
    {
        if (Application.isEditor)
        {
            PlayerPrefs.DeleteAll();
        }
    }

    /// <summary>
    /// Editor-only: advances the saved fsl by one, resets the level to 0 and sets hlpNm to 7,
    /// persisting all three.
    /// </summary>
    public void lvlUpp()
    {
        if (Application.isEditor)
        {
            lastfsl = lastfsl + 1;
            lastlvl = 0;
            hlpNm = 7;
            PlayerPrefs.SetInt("qWhfs", lastfsl);
            PlayerPrefs.SetInt("yWhlv", lastlvl);
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
        }
    }

    #region Encode Decode
    /// <summary>
    /// UTF-8 bytes turned into Base64 text, used to store the currency and claim flags as strings.
    /// </summary>
    public string encoood(string input)
    {
        var valueByte = System.Text.Encoding.UTF8.GetBytes(input);
        string valueString = System.Convert.ToBase64String(valueByte);
        return valueString;
    }

    /// <summary>
    /// Inverse of encoood. Convert.FromBase64String throws FormatException on text that is not
    /// valid Base64.
    /// </summary>
    public string decoood(string input)
    {
        var valueByte = System.Convert.FromBase64String(input);
        string valueString = System.Text.Encoding.UTF8.GetString(valueByte);
        return valueString;
    }
    #endregion
    /// <summary>
    /// Must run before the values are used. int.Parse throws if a stored string does not decode to
    /// a whole number.
    /// </summary>
    private void load0() {
        xRvC = int.Parse(decoood(PlayerPrefs.GetString("lxRvCl", "NjAw")));         //600
        xRvCFk = PlayerPrefs.GetInt("lxRvClFk", xRvC - 10);
        sound = PlayerPrefs.GetInt("sound");
        tlCC = int.Parse(decoood(PlayerPrefs.GetString("FGLtl", "MA==")));         //0
        insCC = int.Parse(decoood(PlayerPrefs.GetString("PVGLin", "MA==")));         //0
        hlpNm = PlayerPrefs.GetInt("GYOhpNm");
        hlpNmTrtib = PlayerPrefs.GetInt("GXQhpTrtb", 100);
        win3 = PlayerPrefs.GetInt("CHwnMtvl");
        winInTim = PlayerPrefs.GetInt("CHwnTmm");
        challng_winStreak = PlayerPrefs.GetInt("HllwnStrk");
        wnDste = PlayerPrefs.GetInt("CHwNds");
        wnDsteBfr = PlayerPrefs.GetInt("CHwndBf");
        enrg = PlayerPrefs.GetInt("DsHsEnn", 13);       //13
        dama = PlayerPrefs.GetInt("HQOdmm", 0);
        shrbaat = PlayerPrefs.GetInt("ZBvBshrbb", 1);
        hooFnd = PlayerPrefs.GetInt("FnItHOO");
        hooFndBef = PlayerPrefs.GetInt("FnItHOObfr");
        hooFndLeb = PlayerPrefs.GetInt("FnHOOLeb");
        curLebasHoo = PlayerPrefs.GetInt("SlctHOOLebNw", 200);
        hooFndMsh = PlayerPrefs.GetInt("FnHOOMsh");
        AkrFnd = PlayerPrefs.GetInt("FnItAKR");
        AkrFndBef = PlayerPrefs.GetInt("FnItAKRbfr");
        AkrFndLeb = PlayerPrefs.GetInt("FnAKRLeb");
        curLebasAkr = PlayerPrefs.GetInt("SlctAKRLebNw", 300);
        AkrFndJahz = PlayerPrefs.GetInt("FnAKRJah");
        plyAll = PlayerPrefs.GetInt("QPplAAA");
        // The default for the float read is the same key read as an int.
        plyFail = PlayerPrefs.GetFloat("SrvNmBkh", PlayerPrefs.GetInt("SrvNmBkh", 0));
        lastfsl = PlayerPrefs.GetInt("qWhfs");
        lastlvl = PlayerPrefs.GetInt("yWhlv");
        beforlv = PlayerPrefs.GetInt("yWhbefl");


        itKm1 = PlayerPrefs.GetInt("TUKmOn", 4);
        itKm2 = PlayerPrefs.GetInt("NTKmTw", 3);
        KmHzf = PlayerPrefs.GetInt("PpKmHzz", 3);
        KmTim = PlayerPrefs.GetInt("GgKmTmm", 3);
        KmTrtib = PlayerPrefs.GetInt("QqKmTrtb", 1);
        darajEshq = PlayerPrefs.GetInt("DvvDRJtartib");
        // The defaults depend on lastfsl and lastlvl, so those are read first. lastlvl / 2 is
        // integer division, so 7 gives 3.
        lastShwed = PlayerPrefs.GetString("FJFstryLast", lastfsl + "_0");
        lastSpeakShw = PlayerPrefs.GetInt("VHchtLast", lastlvl / 2);
        OfferShw = PlayerPrefs.GetInt("LHEoffrSh", 0);
        OfferShwMx = PlayerPrefs.GetInt("LHEoffrShMx", 0);
        // The offer end time is only loaded while the offer is still counting. Its default is the
        // current time in milliseconds.
        if (OfferShw != OfferShwMx)
        {
            unlockOffer = Convert.ToInt64(PlayerPrefs.GetString("FFendOfrTm", (DateTime.Now.Ticks / 10000L).ToString()));
        }
    }

    /// <summary>
    /// Re-reads currency and item counts from PlayerPrefs after a purchase has stored them, sets
    /// finshBy, and refreshes every label that shows them.
    /// </summary>
    public void UpdateCc(string ProductName)
    {
        finshBy = true;
        xRvC = int.Parse(decoood(PlayerPrefs.GetString("lxRvCl", "NjAw")));         //600
        xRvCFk = PlayerPrefs.GetInt("lxRvClFk", xRvC - 10);
        itKm1 = PlayerPrefs.GetInt("TUKmOn", 4);
        itKm2 = PlayerPrefs.GetInt("NTKmTw", 3);
        KmHzf = PlayerPrefs.GetInt("PpKmHzz", 3);
        KmTim = PlayerPrefs.GetInt("GgKmTmm", 3);
        shrbaat = PlayerPrefs.GetInt("ZBvBshrbb", 1);

        // Each label shows xRvC minus 10, not xRvC itself.
        GoalGrp.GetChild(3).GetComponentInChildren<Text>().text = (xRvC - 10) + "";
        FrstDlog.GetChild(1).GetComponentInChildren<Text>().text = (xRvC - 10) + "";
        Ss.transform.GetChild(1).GetChild(0).gameObject.GetComponentInChildren<Text>().text = (xRvC - 10) + "";
        KmkOvrDlg.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = System.Collections.Fa.faConvert((xRvC - 10) + "");
        enrgDlg.transform.GetChild(1).GetComponentInChildren<Text>().text = (xRvC - 10) + "";
        jooshDlg.GetChild(1).GetComponentInChildren<Text>().text = (xRvC - 10) + "";
        QuesGrpTrtb.GetChild(4).GetComponentInChildren<Text>().text = (xRvC - 10) + "";

        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = itKm1 + "";
        BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(0).GetComponentInChildren<Text>().text = itKm2 + "";
        kmkHaa.GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmHzf.ToString();
        kmkHaa.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmTim.ToString();
        jooshDlg.GetChild(0).GetChild(2).GetChild(3).GetComponentInChildren<Text>().text = (shrbaat + "");
        // Buying "6khas_Offer" ends the offer the same way the countdown expiry does, then plays
        // the change effect and two sounds.
        if (ProductName == "6khas_Offer")
        {
            hideOffer();
            GoalGrp.GetChild(8).gameObject.SetActive(false);
            OfferShw = OfferShwMx;
            PlayerPrefs.SetInt("LHEoffrSh", OfferShw);
            GoalGrp.GetChild(10).GetComponent<RectTransform>().anchoredPosition = new Vector2(GoalGrp.GetChild(10).GetComponent<RectTransform>().anchoredPosition.x, -240f);
            StartCoroutine(chngLebs(true, true, 2f));
            PlaySound(allaudio[9]);
            PlaySound(allaudio[23]);
        }
        // Runs after the fields and labels are refreshed, whatever the product.
        DvGftAndSndDt();
    }

    /// <summary>
    /// SetParent keeps the world position by default, so local scale and position are reset
    /// afterwards to sit exactly at the parent's origin.
    /// </summary>
    public void SetParentAndReset(RectTransform rect, Transform parent)
    {
        rect.SetParent(parent);
        rect.localScale = new Vector3(1f, 1f, 1f);
        rect.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Marks which link was opened, clearing the other flag, so OnApplicationPause can pay the
    /// bonus when the app loses focus.
    /// </summary>
    public void TeleButton()
    {
        insClicked = false;
        teleClicked = true;
        Application.OpenURL("tg://join?invite=INVITE_CODE_PLACEHOLDER");
    }
    public void InsButton()
    {
        teleClicked = false;
        insClicked = true;
        Application.OpenURL("instagram://user?username=example_quiz_app");
    }

    /// <summary>
    /// Pausing stores the time in seconds (Ticks / 10,000,000). Resuming uses it to charge the time
    /// away to the running question.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            end = DateTime.Now.Ticks / 10000000L;
            // The link bonus is paid once per link. The claim flag and the new xRvC (plus 50) are
            // persisted encoded, and the plain-int copy is kept at xRvC - 10.
            if (teleClicked && tlCC == 0)
            {
                tlCC = 1;
                PlayerPrefs.SetString("FGLtl", encoood(tlCC + ""));
                
                    xRvC = xRvC + 50;
                    PlayerPrefs.SetString("lxRvCl", encoood(xRvC + ""));//600+50
                    PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
                
            }
            else if (insClicked && insCC == 0)
            {
                insCC = 1;
                PlayerPrefs.SetString("PVGLin", encoood(insCC + ""));
                
                    xRvC = xRvC + 50;
                    PlayerPrefs.SetString("lxRvCl", encoood(xRvC + ""));
                    PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
                
            }
            // NotifManager is called on every pause, after any bonus.
            NotifManager();
        }
        else if(!pauseStatus)
        {
            // The energy check only runs when BoostrDlg is set.
            if (BoostrDlg != null)
            {
                chkEnrgy();
            }
            if (fsl > 0)
            {
                if (quesSet == 1)
                {
                    // different is end minus now, so it is negative. A 30-second pause takes 30
                    // off tmerQu, and off tmer in "Mamooli" mode without HrlLvl or SuprHrlLvl.
                    different = end - (DateTime.Now.Ticks / 10000000L);
                    if (gameType == "Mamooli" && !HrlLvl && !SuprHrlLvl)
                        tmer += different;
                    tmerQu += different;
                }
                // If a timer ends up above its ceiling (numQues / 2 * QuTim + 20 for tmer, QuTim
                // for tmerQu), it is zeroed. tmer is only zeroed under the same mode test as
                // above.
                if (tmer > numQues / 2f * QuTim + 20f || tmerQu > QuTim)
                {
                    if (gameType == "Mamooli" && !HrlLvl && !SuprHrlLvl)
                        tmer = 0;
                    tmerQu = 0;
                }
            }
            // A claimed link's label is set to "-".
            if (teleClicked && tlCC == 1)
            {
                Ss.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(0).GetComponent<Text>().text = "-";
            }
            if (insClicked && insCC == 1)
            {
                Ss.transform.GetChild(0).GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = "-";
            }
            teleClicked = false;
            insClicked = false;

            GoalGrp.GetChild(3).GetComponentInChildren<Text>().text = (xRvC - 10) + "";//600-10
            Ss.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = System.Collections.Fa.faConvert(((xRvC - 10)).ToString());

            // Points the static MultiStore at this object and resets its page on every resume.
            MultiStore.page = 0;
            MultiStore.gmmngr = gameObject;

            // Refreshes the currency labels under the "BaseUi" object found by name.
            GameObject.Find("BaseUi").transform.GetChild(5).GetChild(0).GetChild(3).GetChild(1).GetComponentInChildren<Text>().text = (xRvC - 10) + "";
            GameObject.Find("BaseUi").transform.GetChild(7).GetChild(1).GetComponentInChildren<Text>().text = (xRvC - 10) + "";
            GameObject.Find("BaseUi").transform.GetChild(3).GetChild(4).GetComponentInChildren<Text>().text = (xRvC - 10) + "";

            // Cancels notifications 1 to 7 and clears any shown ones, since the player is back in
            // the app.
            LocalNotification.CancelNotification(1);LocalNotification.CancelNotification(2);LocalNotification.CancelNotification(3);
            LocalNotification.CancelNotification(4);LocalNotification.CancelNotification(5);LocalNotification.CancelNotification(6);
            LocalNotification.CancelNotification(7);
            LocalNotification.ClearNotifications();
        }
    }
}
