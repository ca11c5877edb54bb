/*
 * Drives the between-rounds flow: it refreshes the goal progress bars, settles the consecutive-win
 * challenge, and otherwise moves on to the end-of-game screen, a timed offer or a story chat. The
 * field state is the shared gate: every check needs state == 0, and each branch that opens a
 * dialog sets it to 100 so the later checks in the same pass are skipped. A chat pack is a string
 * in AllSpeak whose lines are split by '#' and whose fields are split by '+'. speakShw shows one
 * line per call, and the dialog button re-enters it with countSpk advanced until the last line.
 * ClsChat then restores the scene, sets state back to 0 and moves lastSpeakShw on. Progress
 * counters are stored in PlayerPrefs as soon as they change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using ArabicSupport;
using UnityEngine.UI;
using System.Linq;

public partial class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// Runs the end-of-round checks in a fixed order (challenge reward, final level, offer, chat);
    /// each later one runs only if nothing before it set state to 100. The bar fills scale the raw
    /// counters, and Image.fillAmount clamps at 1: win3 = 3 gives 0.78 and win3 = 4 gives 1.04,
    /// which shows as full; winInTim = 9 gives 0.999; wnDste = 10 gives 1.
    /// </summary>
    void chekChlsh()
    {
        GoalGrp.GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = win3 * 0.26f;
        GoalGrp.GetChild(2).GetChild(1).GetComponent<Image>().fillAmount = winInTim * 0.111f;
        GoalGrp.GetChild(5).GetChild(1).GetComponent<Image>().fillAmount= wnDste* 0.1f;
        GoalGrp.GetChild(5).GetChild(3).GetComponent<Text>().text = mozuChalsh.faConvert() ;
        ChekChlshReapeat();
        // && binds tighter than ||, so the challenge runs for fsl 1 only from lvl 2 upward, and
        // for any fsl above 1 at every level.
        if (state==0 && !HlpOvred &&(fsl==1 && lvl>=2 ||  fsl>1 ))
        {
            // Once hooFnd reaches the number of reward children under the item group, the streak
            // challenge stops paying out.
            if (hooFnd< ItmGrp.GetChild(2).GetChild(0).GetChild(1).childCount)
            {
                
                // Four consecutive wins earn the reward. Both the streak and its temporary copy
                // are cleared, and the cleared streak is saved.
                if (win3 >= 4 )
                {
                    win3Tmp = 0;
                    win3 = 0;
                    PlayerPrefs.SetInt("CHwnMtvl", win3);
                    hooFnd++;
                    PlayerPrefs.SetInt("FnItHOO", hooFnd);
                    // Rewards alternate by count: hooFnd 1, 3, 5… give a hooFndLeb item, which
                    // also becomes the selected one, and hooFnd 2, 4… give a hooFndMsh item.
                    if ((hooFnd-1) % 2 ==0)
                    {                       
                        hooFndLeb++;
                        PlayerPrefs.SetInt("FnHOOLeb", hooFndLeb);
                        curLebasHoo = hooFndLeb;
                        PlayerPrefs.SetInt("SlctHOOLebNw", curLebasHoo);
                    }else
                    {
                        hooFndMsh++;
                        PlayerPrefs.SetInt("FnHOOMsh", hooFndMsh);
                    }

                    // The dialog root is activated at once but its panel stays hidden;
                    // OpnChallengDlog reveals it after delayShwTik. The delay is cleared so later
                    // waits in this flow do not reuse it.
                    WnItDlog.gameObject.SetActive(true);
                    WnItDlog.GetChild(0).gameObject.SetActive(false);

                    

                    // Invoke finds the method by its string name, so renaming OpnChallengDlog
                    // would silently stop the dialog from opening.
                    Invoke("OpnChallengDlog", delayShwTik);
                    delayShwTik = 0f;
                    state = 100;
                    WnItDlog.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    WnItDlog.GetChild(0).GetChild(1).GetComponent<Text>().text = "آفرین.. چالش 4 برد متوالی، رو بردی\nو جایزه هوشنگ رو گرفتی".faConvert();
                    WnItDlog.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
                    WnItDlog.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
                    WnItDlog.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
                    WnItDlog.GetChild(0).GetChild(2).gameObject.SetActive(true);
                    WnItDlog.GetChild(0).GetChild(3).gameObject.SetActive(false);
                    WnItDlog.GetChild(0).GetChild(4).gameObject.SetActive(false);
                    WnItDlog.GetChild(0).GetChild(6).gameObject.SetActive(false);
                    WnItDlog.GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(true);
                    WnItDlog.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
                    WnItDlog.GetChild(0).GetChild(5).GetChild(2).gameObject.SetActive(false);
                    // On a win the reward bar is shown full.
                    WnItDlog.GetChild(0).GetChild(5).GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = 1 ;
                    PlaySound(allaudio[9]);
                }
                else if(win3Tmp == 2 || win3Tmp == 3)
                {
                    if (win3 == 0)
                    {
                        WnItDlog.gameObject.SetActive(true);
                        WnItDlog.GetChild(0).gameObject.SetActive(false);
                        Invoke("OpnChallengDlog", delayShwTik);
                        // setFill waits delayShwTik and then 0.8 s more before setting startFill
                        // to 1. The bar values prepared below are set before that point.
                        StartCoroutine(setFill(delayShwTik, 0.8f, 1));
                        delayShwTik = 0f;
                        state = 100;
                        WnItDlog.GetChild(0).GetChild(0).gameObject.SetActive(true);
                        WnItDlog.GetChild(0).GetChild(1).GetComponent<Text>().text = "ای واااای نزدیک بود جایزه هوشنگ رو بگیری\nباید از اول تلاش کنی".faConvert();
                        WnItDlog.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
                        WnItDlog.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
                        WnItDlog.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
                        GoalGrp.GetChild(1).GetChild(5).gameObject.SetActive(false);
                        GoalGrp.GetChild(2).GetChild(7).gameObject.SetActive(false);
                        // The bar starts at the lost streak and runs toward valueHadaf 0 with a
                        // negative step; for example, win3Tmp = 3 starts it at 0.78.
                        curValue = win3Tmp * 0.26f;
                        valueHadaf = 0f;
                        AdderFill = -AdderFillConst;
                        TempObjectFillr = WnItDlog.GetChild(0).GetChild(5).GetChild(0).GetChild(1).GetComponent<Image>();
                        WnItDlog.GetChild(0).GetChild(5).GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = curValue;
                        // Clearing win3Tmp keeps this branch from firing again on the next pass.
                        win3Tmp = 0;
                        WnItDlog.GetChild(0).GetChild(2).gameObject.SetActive(false);
                        WnItDlog.GetChild(0).GetChild(3).gameObject.SetActive(false);
                        WnItDlog.GetChild(0).GetChild(4).gameObject.SetActive(true);
                        WnItDlog.GetChild(0).GetChild(6).gameObject.SetActive(false);
                        WnItDlog.GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(true);
                        WnItDlog.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
                        WnItDlog.GetChild(0).GetChild(5).GetChild(2).gameObject.SetActive(false);
                        // Listeners are removed first so repeated dialogs do not stack close
                        // handlers on the shared button.
                        WnItDlog.GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
                        WnItDlog.GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(delegate {
                            WnItDlog.gameObject.SetActive(false);
                            state = 0;
                            hooshi.gameObject.SetActive(false);
                            // Closing re-runs the checks with state back at 0, so the final-level,
                            // offer and chat checks still get their turn.
                            chekChlsh();
                        });
                        PlaySound(allaudio[6]);
                    }
                    
                }

            }            
        }
       

        // Reaching numLvs ends the game; state 100 blocks the offer and chat checks below in this
        // pass.
        if (lvl >= numLvs && state==0)
        {
            state = 100;
            wnPr.GetChild(0).gameObject.SetActive(true);
            wnPr.GetChild(0).GetChild(1).gameObject.SetActive(false);
            wnPr.GetChild(0).GetChild(0).gameObject.SetActive(false);
            wnPr.GetChild(0).GetChild(2).gameObject.SetActive(true);
            FrstDlog.gameObject.SetActive(false);

            hooshi.gameObject.SetActive(false);
            akrm.gameObject.SetActive(false);

            // The end animation waits for any pending delayShwTik so it does not overlap the
            // previous display.
            if (delayShwTik > 0f)
            {
                Invoke("shwEnd", delayShwTik);

            }
            else
            {
                shwEnd();
            }

            if (sound == 0)
            {
                audSource.clip = allaudio[22];
                audSource.Play();
            }
        }

        // The offer is considered only when the shown count equals its maximum and the help
        // overlay is not active.
        if (OfferShw == OfferShwMx && state == 0 && !HlpOvred)
        {
            // Ticks / 10000 gives milliseconds. A missing PLYdy defaults to now, which yields 0
            // elapsed days.
            dyPlay = System.Convert.ToInt64(PlayerPrefs.GetString("PLYdy", (System.DateTime.Now.Ticks/10000).ToString()));
            // Milliseconds are turned into whole days by integer division, so "> 0" needs at least
            // a full day since PLYdy. Beyond that clause, the offer also opens on the first pass
            // at fsl 2, or when fsl is 3 and OfferShwMx is 1.
            if ((System.DateTime.Now.Ticks/10000 - dyPlay) / 1000 / 3600/24 > 0 && fsl == 1 && lvl >= 6 && OfferShwMx == 0
                || fsl == 2 && OfferShwMx == 0 || fsl == 3 && OfferShwMx == 1)
            {
                // The offer unlock time is set 86,400,000 ms ahead, which is 24 hours, and stored
                // as a string.
                unlockOffer = System.DateTime.Now.Ticks/10000 + 86400000;
                PlayerPrefs.SetString("FFendOfrTm", unlockOffer.ToString());
                OfferShwMx++;
                PlayerPrefs.SetInt("LHEoffrShMx", OfferShwMx);
                enterOffer(0);
            }
            
            
        }

        // When no dialog claimed the pass, the chat check runs after any remaining delay.
        if (state == 0  && !HlpOvred)
        {
            StartCoroutine(speakShw(delayShwTik));
            delayShwTik = 0;
        }
        
    }

    /// <summary>
    /// Called only through Invoke by name; it reveals the dialog panel hidden earlier and starts
    /// its Show animation.
    /// </summary>
    void OpnChallengDlog()
    {
        WnItDlog.GetChild(0).gameObject.SetActive(true);
        WnItDlog.GetComponent<Animator>().SetTrigger("Show");
    }

    /// <summary>
    /// Hides both characters, waits delay1, shows one of them playing Depress (hooshi when ishoosh
    /// is 1, akrm otherwise), waits delay2, and then sets startFill to ishoosh.
    /// </summary>
    IEnumerator setFill(float delay1, float delay2, int ishoosh)
    {
        akrm.gameObject.SetActive(false);
        hooshi.gameObject.SetActive(false);
        yield return new WaitForSeconds(delay1);     
        changePrnt(2);
        if (ishoosh == 1)
        {
            hooshi.gameObject.SetActive(true);
            akrm.gameObject.SetActive(false);
            hooshi.GetComponent<Animator>().SetTrigger("Depress");
        }
        else
        {
            hooshi.gameObject.SetActive(false);
            akrm.gameObject.SetActive(true);
            akrm.GetComponent<Animator>().SetTrigger("Depress");
        }
        yield return new WaitForSeconds(delay2);
        startFill = ishoosh;
    }

    /// <summary>
    /// Plays the end-of-game feedback, then opens the chat after 3 s. Because lvl &gt;= numLvs,
    /// speakShw picks the last pack.
    /// </summary>
    void shwEnd()
    {
        PlaySound(allaudio[3]);
        PlaySound(allaudio[23]);
        GoalGrp.gameObject.SetActive(false);
        wnPr.GetChild(0).GetComponent<Animator>().SetTrigger("End");

        // familTrigrTmp is the trigger ClsChat later replays on the family character when the chat
        // closes.
        familTrigrTmp = "Famil_norm"; 
        FamilCurrnt.GetComponent<Animator>().SetTrigger("Famil_End");
        Effcts.GetChild(8).gameObject.SetActive(true);
        Effcts.GetChild(8).GetComponent<ParticleSystem>().Play();
        StartCoroutine(speakShw(3));
    }

    

    /// <summary>
    /// Forces a debug state: fsl is set to 2 and saved, so the level chain resolves to lastlvl 20
    /// and then 19 after the decrement. The chat data is reloaded and the chat index is set to
    /// speakShwNum.
    /// </summary>
    public void A_testChat(int speakShwNum)
    {
        lastfsl = 2;
        fsl = lastfsl;
        PlayerPrefs.SetInt("qWhfs", lastfsl);
        PlayerPrefs.SetInt("qWhbeffs", lastfsl);
        if (fsl == 0) { lastlvl = 5; }
        else if (fsl == 1) { lastlvl = 10; }
        else if (fsl == 2) { lastlvl = 20; }
        else if (fsl >=7) { lastlvl = 40; }
        else if (fsl > 2) { lastlvl = 30; }

        lastlvl--;
        lvl = lastlvl;
        beforlv = lvl;
        PlayerPrefs.SetInt("yWhlv", lvl);
        PlayerPrefs.SetInt("yWhbefl", beforlv);


        // Packs for the current fsl are separated by '@'; lastSpeakShw indexes into the resulting
        // array.
        AllSpeak = Famil.GetChatDataFsl(fsl).Split('@');
        lastSpeakShw = speakShwNum;

       PlayerPrefs.SetInt("VHchtLast", lastSpeakShw);
        hlpNm = 25;
        PlayerPrefs.SetInt("GYOhpNm", hlpNm);
    }
    /// <summary>
    /// Shows one chat line per call. When countSpk is 0 it first decides whether the pack at
    /// lastSpeakShw may start and sets up the dialog. It then lays out characters, text and images
    /// for line countSpk and wires the next button. Field 3 of each line is the speaker's slot
    /// ("0", "1" or "2"). Field 13 is the text, 8 a story image, 9 a location, 10 an animator
    /// trigger and 14 a follow-up caption.
    /// </summary>
    IEnumerator speakShw(float delay)
    {
        Debug.Log("lastSpeakShw " + lastSpeakShw + "   AllSpeak.Length " + AllSpeak.Length + "   countSpk " + countSpk);
        // The setup runs only at the start of a pack, and only while unread packs remain.
        if (countSpk == 0 && lastSpeakShw< AllSpeak.Length)
        {
            if (lvl >= numLvs)
            {

                whatSpeakPack = AllSpeak[AllSpeak.Length-1];
                PlaySound(allaudio[9]);
            }
            else
            {
                whatSpeakPack = AllSpeak[lastSpeakShw];
            }


            string[] currentchats = whatSpeakPack.Split('#');
            NumchatInPck = currentchats.Length;
            // Field 12 of a pack's first line is the lowest lvl at which it may play; the final
            // level skips that check. If the level is too low, showChat stays false and nothing
            // opens.
            if (int.Parse(currentchats[0].Split('+')[12].Trim()) <= lvl|| lvl >= numLvs)
            {

                showChat = true;
                // Both characters are parked under the holding child 5 until a line places them in
                // a slot.
                akrm.SetParent( speakDlg.GetChild(5), false);
                hooshi.SetParent(speakDlg.GetChild(5), false);
                state = 100;
                speakDlg.gameObject.SetActive(true);
                speakDlg.GetChild(0).gameObject.SetActive(false);
                // A zero delay is raised to 1 s, so the dialog never opens in the same frame.
                if (delay==0)
                {
                    delay = 1f;
                }
                speakDlg.GetChild(2).GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
                speakDlg.GetChild(2).GetChild(0).GetComponent<Button>().onClick.AddListener(delegate {
                   StartCoroutine( ClsChat("LaterEnd","خالی"));
                });
                yield return new WaitForSeconds(delay);
                PlaySound(allaudio[38]);
                familyGrp.GetComponent<Animator>().ResetTrigger("ZoomIn");
                familyGrp.GetComponent<Animator>().SetTrigger("ZoomOut");
                yield return new WaitForSeconds(0.42f);
                speakDlg.GetComponent<Animator>().SetTrigger("StartChat");
                GoalGrp.gameObject.SetActive(false);
                changePrnt (10);

                // The family character's position is saved so ClsChat can put it back. Disabling
                // the group animator keeps it from overriding the manual position and scale.
                FamilPosTmp = FamilCurrnt.GetComponent<RectTransform>().anchoredPosition;

                FamilCurrnt.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 120);
                FamilCurrnt.GetComponent<Animator>().SetTrigger("Famil_norm");
                familyGrp.GetComponent<Animator>().enabled = false;
                familyGrp.GetChild(0).localScale = new Vector2(0.9f, 0.9f);
                if (sound == 0 && lvl<numLvs)
                {
                    audSource.clip = allaudio[39];
                    audSource.Play();
                }

            }
        }
        if (showChat)
        {
            // Slot order resets to 1, 0, 2 with the cover on top, so every slot starts behind the
            // cover at 0.9 scale. Slot 2 is mirrored.
            speakDlg.GetChild(1).Find("1").SetAsLastSibling();
            speakDlg.GetChild(1).Find("0").SetAsLastSibling();
            speakDlg.GetChild(1).Find("2").SetAsLastSibling();
            speakDlg.GetChild(1).Find("1").localScale = new Vector2(0.9f, 0.9f);
            speakDlg.GetChild(1).Find("0").localScale = new Vector2(0.9f, 0.9f);
            speakDlg.GetChild(1).Find("2").localScale = new Vector2(-0.9f, 0.9f);
            speakDlg.GetChild(1).Find("CovrCharactr").SetAsLastSibling();

            speakDlg.GetChild(2).GetChild(0).gameObject.SetActive(true);
            speakDlg.GetChild(2).GetChild(1).gameObject.SetActive(false);
            speakDlg.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 200.0f);

            string[] currentchats = whatSpeakPack.Split('#');
            currentChatStr = currentchats[countSpk];
            // Fields are trimmed so token matches such as "Akrm" and comparisons with field 3 are
            // not spoiled by stray spaces.
            currentchats = currentChatStr.Split('+').Select(field => field.Trim()).ToArray();

            // A character's field index names its slot: "Akrm" at field 1 goes under slot child
            // "1". If that index equals field 3, the character is the speaker.
            if (Array.IndexOf(currentchats, "Akrm")>-1)
            {
                akrm.gameObject.SetActive(true);
                akrm.SetParent(speakDlg.GetChild(1).Find(Array.IndexOf(currentchats, "Akrm") + ""),false);
                if(Array.IndexOf(currentchats, "Akrm").ToString() == currentchats[3])
                {
                    speaker = "اکرم";
                }
            }
            else
            {
                akrm.SetParent(speakDlg.GetChild(5),false);
            }

            if (Array.IndexOf(currentchats, "Hoosh")>-1)
            {
                hooshi.gameObject.SetActive(true);
                hooshi.SetParent(speakDlg.GetChild(1).Find(Array.IndexOf(currentchats, "Hoosh") + ""),false);
                if (Array.IndexOf(currentchats, "Hoosh").ToString() == currentchats[3])
                {
                    speaker = "هوشنگ";
                }
            }
            else
            {
                hooshi.SetParent(speakDlg.GetChild(5),false);
            }

            // A token "Famil" plus a number equal to fsl refers to the current family character.
            // Its scale takes the sign of FamilData Item2 on x, so a negative value faces it the
            // other way.
            if (Array.FindIndex(currentchats, x => x.StartsWith("Famil") && x.Substring(5) == fsl.ToString())>-1)
            {
                FamilCurrnt.gameObject.SetActive(true);
                FamilCurrnt.SetParent(speakDlg.GetChild(1).Find(Array.FindIndex(currentchats, x => x.StartsWith("Famil") && x.Substring(5) == fsl.ToString()) + ""),false);
                FamilCurrnt.localScale = new Vector2(Famil.FamilData(fsl).Item2,Math.Abs(Famil.FamilData(fsl).Item2));
                if (Array.FindIndex(currentchats, x => x.StartsWith("Famil") && x.Substring(5) == fsl.ToString()).ToString() == currentchats[3])
                {
                    speaker = Famil.getName(fsl);
                }                
            }
            else
            {
                FamilCurrnt.SetParent(speakDlg.GetChild(5),false);
            }
            
            // Any other "FamilN" token is a guest. The guest is built once from child 1 of the
            // Rooms/Otagh prefab for that N and reused for the rest of the pack.
            int chklas = Array.FindIndex(currentchats, x => x.StartsWith("Famil") && x.Substring(5) != fsl.ToString());
            if (chklas>-1)
            {
                // ClsChat destroys the guest, and Unity's null check then reports it as null, so
                // the next pack instantiates it again.
                if (Mehman==null)
                {
                    Mehman = Instantiate((Resources.Load("Rooms/Otagh"+ currentchats[chklas].Substring(5))as GameObject).transform.GetChild(1));
                    Mehman.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,120);
                    Mehman.GetComponent<RectTransform>().localScale = new Vector2( Famil.FamilData(int.Parse( currentchats[chklas].Substring(5))).Item2, Math.Abs(Famil.FamilData(int.Parse(currentchats[chklas].Substring(5))).Item2));
                }
                
                Mehman.gameObject.SetActive(true);
                Mehman.SetParent(speakDlg.GetChild(1).Find(chklas+""),false);
                if (chklas.ToString() == currentchats[3])
                {
                    speaker = Famil.getName(int.Parse(currentchats[chklas].Substring(5)));
                }
            }else if (Mehman!=null)
            {
                Mehman.SetParent(speakDlg.GetChild(5),false);
            }
            // The cover goes above all slots, and then the speaker's slot goes above the cover.
            speakDlg.GetChild(1).Find("CovrCharactr").SetAsLastSibling();
            speakDlg.GetChild(1).Find(currentchats[3]).SetAsLastSibling();

            // Speaker in slot 0: slot 0 at full size, slot 1 turned to face it. Speaker in slot 2:
            // slot 2 at full size (mirrored), slot 1 facing right. Speaker in slot 1: field 4
            // "seeLeft" decides which way it faces.
            if (currentchats[3] == "0") { speakDlg.GetChild(1).Find("0").localScale = new Vector2(1f, 1f); speakDlg.GetChild(1).Find("1").localScale = new Vector2(-0.9f, 0.9f); }
            else if (currentchats[3] == "2") { speakDlg.GetChild(1).Find("2").localScale = new Vector2(-1f, 1f); speakDlg.GetChild(1).Find("1").localScale = new Vector2(0.9f, 0.9f); }
            else
            {
                if (currentchats[4] == "seeLeft") { speakDlg.GetChild(1).Find("1").localScale = new Vector2(-1f, 1f); }
                else { speakDlg.GetChild(1).Find("1").localScale = new Vector2(1f, 1f); }
            }


            speakDlg.GetChild(4).GetChild(0).GetComponent<Text>().text = currentchats[13];
            speakDlg.GetChild(4).GetChild(1).GetChild(1).GetComponent<Text>().text = speaker;
            // The name tag follows the speaker: slot 0 gives x -220, slot 1 gives 0, slot 2 gives
            // 220.
            speakDlg.GetChild(4).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(int.Parse (currentchats[3]) * 220 - 220, speakDlg.GetChild(4).GetChild(1).GetComponent<RectTransform>().anchoredPosition.y);
            // Field 8 has the form "pack*k". k from 0 to 5 selects the story sprite; the panel
            // grows to 1200 height and hides its button.
            if (currentchats[8] != "NoImage")
            {
                speakDlg.GetChild(2).GetChild(0).gameObject.SetActive(false);
                speakDlg.GetChild(2).GetChild(1).gameObject.SetActive(true);
                speakDlg.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 1200.0f);
                ItemStory informItem;
                informItem = Resources.Load<ItemStory>("Story/pack" + currentchats[8].Split('*')[0]);                
                if (currentchats[8].Split('*')[1] == "0")
                {
                    speakDlg.GetChild(2).GetChild(1).GetComponent<Image>().sprite = informItem.story0;
                }
                else if (currentchats[8].Split('*')[1] == "1")
                {
                    speakDlg.GetChild(2).GetChild(1).GetComponent<Image>().sprite = informItem.story1;
                }
                else if (currentchats[8].Split('*')[1] == "2")
                {
                    speakDlg.GetChild(2).GetChild(1).GetComponent<Image>().sprite = informItem.story2;
                }
                else if (currentchats[8].Split('*')[1] == "3")
                {
                    speakDlg.GetChild(2).GetChild(1).GetComponent<Image>().sprite = informItem.story3;
                }
                else if (currentchats[8].Split('*')[1] == "4")
                {
                    speakDlg.GetChild(2).GetChild(1).GetComponent<Image>().sprite = informItem.story4;
                }
                else if (currentchats[8].Split('*')[1] == "5")
                {
                    speakDlg.GetChild(2).GetChild(1).GetComponent<Image>().sprite = informItem.story5;
                }

                // Dropping the reference lets the Resources.UnloadUnusedAssets call in ClsChat
                // free the asset.
                informItem = null;
            }

            if (currentchats[9] != "NoImage")
            {
                Debug.Log("enabled " +speakDlg.GetChild(0).gameObject.activeSelf);
                // A location image is loaded only when none is showing, so it stays until a
                // "NewLocation" trigger hides it.
                if (!speakDlg.GetChild(0).gameObject.activeSelf)
                {
                    Item informItem = Resources.Load<Item>("Locations/" + currentchats[9]);
                    speakDlg.GetChild(0).GetChild(0).GetComponent<Image>().sprite = informItem.itmSprite0;
                    informItem = null;
                    speakDlg.GetChild(0).gameObject.SetActive(true);
                }
            }
            else
            {
                speakDlg.GetChild(0).gameObject.SetActive(false);
            }

            speakDlg.GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
            // The handler captures this call's currentchats. Before the last line it advances
            // countSpk and re-enters speakShw; the start block is then skipped because countSpk is
            // no longer 0. On the last line it closes with that line's trigger and caption.
            speakDlg.GetChild(4).GetComponent<Button>().onClick.AddListener(delegate {
                if (countSpk < NumchatInPck - 1)
                {
                    countSpk++;
                    if (currentchats[10] == "NewLocation")
                    {
                        speakDlg.GetChild(0).gameObject.SetActive(false);
                    }
                    StartCoroutine(speakShw(0f));
                    PlaySound(allaudio[20]);
                    if (currentchats[10] != "NoTrigger")
                    {
                        speakDlg.GetComponent<Animator>().SetTrigger(currentchats[10]);
                        // The sentinel value in field 14 means no caption, so the text is cleared.
                        if (currentchats[14] != "خالی")
                        {
                            speakDlg.GetChild(6).GetComponentInChildren<Text>().text = currentchats[14];
                        }
                        else
                        {
                            speakDlg.GetChild(6).GetComponentInChildren<Text>().text = "";
                        }
                    }
                }
                else
                {
                    StartCoroutine(ClsChat(currentchats[10], currentchats[14]));
                }

            });
        }
    }

    /// <summary>
    /// Closes a chat. At the final level it disables the next button and calls back(false).
    /// Otherwise it plays the closing trigger, returns the characters to their places, reopens the
    /// goals and sets state to 0. It then either starts the help flow or moves lastSpeakShw to the
    /// next pack.
    /// </summary>
    IEnumerator ClsChat(string trigger, string NextTx)
    {
        if (lvl >= numLvs)
        {
            speakDlg.GetChild(4).GetComponent<Button>().interactable = false;
            back(false);
        }
        else
        {
            float delay = 0f;
            // countSpk and showChat are reset so the next speakShw call treats the next pack as a
            // fresh start.
            countSpk = 0;
            showChat = false;
            if (Mehman!=null)
            {
                Destroy(Mehman.gameObject);
            }
            if (trigger != "NoTrigger")
            {
                // With a trigger, the code waits 0.5 s and then 1 s more before zooming in, so the
                // animation can play first.
                delay = 1f;
                speakDlg.GetComponent<Animator>().SetTrigger(trigger);
                if (NextTx != "خالی")
                {
                    speakDlg.GetChild(6).GetComponentInChildren<Text>().text = NextTx;
                }
                else
                {
                    speakDlg.GetChild(6).GetComponentInChildren<Text>().text = "";
                }
                yield return new WaitForSeconds(0.5f);
            }

            akrm.SetParent(speakDlg.GetChild(5), false );
            hooshi.SetParent(speakDlg.GetChild(5), false);

            // The family character goes back under familyGrp at its saved position and 0.75 scale,
            // and replays familTrigrTmp.
            FamilCurrnt.SetParent(familyGrp, false);
            FamilCurrnt.GetComponent<RectTransform>().anchoredPosition = FamilPosTmp;
            FamilCurrnt.localScale = new Vector2(0.75f, 0.75f);
            FamilCurrnt.GetComponent<Animator>().SetTrigger(familTrigrTmp);
            familyGrp.GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(delay);
            familyGrp.GetComponent<Animator>().SetTrigger("ZoomIn");
            state = 0;
            speakDlg.gameObject.SetActive(false);
            GoalGrp.gameObject.SetActive(true);
            if (sound == 0)
            {
                audSource.clip = allaudio[0];
                audSource.Play();
            }
            // The help flow runs for hlpNm below 2, for hlpNm 10 after pack 2, and for hlpNm 18
            // after pack 5. In those cases lastSpeakShw is not advanced here.
            if (hlpNm < 2 || (hlpNm == 10 &&lastSpeakShw==2 || hlpNm == 18 && lastSpeakShw== 5))
            {
                Debug.Log("lastSpeakShw:" + lastSpeakShw);
                HlpMngr();
                if (hlpNm < 2) { GoalGrp.GetChild(3).gameObject.SetActive(false); }
            }else
            {
                lastSpeakShw++;
                PlayerPrefs.SetInt("VHchtLast", lastSpeakShw);
            }
           
            



        }
        // Runs on both paths and frees the story and location assets whose references were
        // dropped.
        Resources.UnloadUnusedAssets();
    }



    /// <summary>
    /// Closes the booster dialog, clears hvIt1 and hvIt2, restores the goal view with state 0, and
    /// re-enables the challenges.
    /// </summary>
    public void ClsKmk()
    {
        state = 0;
        BoostrDlg.SetActive(false);
        familyGrp.GetComponent<Animator>().SetTrigger("ZoomIn");
        GoalGrp.gameObject.SetActive(true);
        hvIt1 = 0;
        hvIt2 = 0;
        PlaySound(allaudio[10]);
        ActivateChallenges();
    }
}
