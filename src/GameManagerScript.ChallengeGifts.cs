/*
 * Decides whether a challenge event may start, applies challenge rewards to saved counters and
 * timers, and keeps the matching UI in step. For the "Mozuee" event, canActiveChallengOrNot walks
 * Famil.lebasIds in a circle from the last id it stored and picks the next one not yet achieved;
 * if none is left, it moves nextEventIndx on to the next event. enableChallengGift parses a
 * '+'-separated list of id@amount entries and can fill the gift dialog along the way. It then adds
 * the amounts to fields and PlayerPrefs, or stores an expiry time in milliseconds for "limited"
 * ids, and diableLimitGift resets the UI when one of those expiry keys is passed in.
 * ChekChlshReapeat runs a repeating timed win-count challenge whose deadline is stored under
 * "CHzmRem". The rest are accessors and a mode switch for event audio.
 */
using Google.Play.Review;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Linq;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms.GameCenter;

public partial class GameManagerScript : MonoBehaviour
{

    /// <summary>
    /// "Monasebati" and "DecorCafe" always return true. Any other name that is not "Mozuee" returns
    /// true only when no icon in challngList has a Challengs component with isRoutine set. "Mozuee"
    /// needs an empty list, or a first icon that is one of the two named icons with notify data
    /// below 38, and then also a free id from the search below.
    /// </summary>
    private bool canActiveChallengOrNot(string eventName)
    {
        if (eventName == "Mozuee")
        {
            // Because of the short-circuit ||, challngList[0] is only read when the list is not
            // empty.
            if (challngList.Count == 0 || ((challngList[0].name == "EmtiazTavali_Icon" || challngList[0].name == "EmtiazZaman_Icon") && challngList[0].GetComponent<Challengs>().Get_notifyData().Item2 < 38))
            {
                bool isFounded = false;
                // lastLebas is the id this search picked last time, and the search resumes after
                // its position in Famil.lebasIds.
                int lastLebas = PlayerPrefs.GetInt("LLLstLbsEvn", 0);

                // If the stored id is the final array entry, the search restarts from 0.
                // Array.IndexOf returns -1 for an id that is not in the array, so counter then
                // starts at -1 and the first check is index 0.
                if (Array.IndexOf(Famil.lebasIds, lastLebas) >= Famil.lebasIds.Length - 1)
                {
                    Debug.Log("lastLebas.Indx>>>");
                    lastLebas = 0;
                    PlayerPrefs.SetInt("LLLstLbsEvn", lastLebas);
                }
                Debug.Log("lastLebas.Indx: " + Array.IndexOf(Famil.lebasIds, lastLebas));
                int counter = Array.IndexOf(Famil.lebasIds, lastLebas);
                // The loop runs at most Length times and wraps counter, so each index is checked
                // once and the starting index comes last. Example: Length 5 and a stored index of
                // 2 check indices 3, 4, 0, 1, 2.
                for (int i = 0; i < Famil.lebasIds.Length; i++)
                {
                    counter++;
                    Debug.Log("i: " + i + "  counter: " + counter + "   lebasHaPrefSave: " + Famil.lebasIds[counter] + "  " + PlayerPrefs.GetInt("MMooLebsAchv" + Famil.lebasIds[counter]));

                    // A candidate qualifies when its position is at or after lastLebas's index and
                    // its "MMooLebsAchv" key reads 0 or less; an unset key reads 0. After the wrap
                    // sets lastLebas to 0, that index is -1 unless 0 is one of the ids, so earlier
                    // entries can also pass.
                    if (Array.IndexOf(Famil.lebasIds, Famil.lebasIds[counter]) >= Array.IndexOf(Famil.lebasIds, lastLebas) && PlayerPrefs.GetInt("MMooLebsAchv" + Famil.lebasIds[counter]) <= 0)
                    {
                        Debug.Log(" yea that is it: " + Famil.lebasIds[counter]);
                        lastLebas = Famil.lebasIds[counter];
                        PlayerPrefs.SetInt("LLLstLbsEvn", lastLebas);
                        isFounded = true;
                        break;
                    }
                    // On reaching the last index, counter is set to -1 so that the increment at
                    // the top of the next pass lands on index 0.
                    if (counter >= Famil.lebasIds.Length - 1)
                    {
                        Debug.Log(">>>");
                        lastLebas = 0;
                        counter = -1;
                    }
                }
                // When nothing qualifies, the event is skipped. nextEventIndx advances by one,
                // goes back to 0 once it passes eventMax, and is saved so the next event is tried
                // on a later check.
                if (!isFounded)
                {
                    nextEventIndx = nextEventIndx + 1;
                    if (nextEventIndx > eventMax) nextEventIndx = 0;
                    PlayerPrefs.SetInt("chllNxtInx", nextEventIndx);
                }
                return isFounded;
            }
        }
        else if (eventName == "Monasebati")
        {
            return true;
        }
        else if (eventName == "DecorCafe")
        {
            return true;
        } else  
        {
            Debug.Log(challngList.Count + " is there a routin challeng?     " + challngList.Where(x => x.GetComponent<Challengs>().isRoutine).ToList().Count);
            if (challngList.Count == 0 || challngList.Where(x => x.GetComponent<Challengs>().isRoutine).ToList().Count == 0) { return true; }
            else { return false; }
        }

        // Only reached for "Mozuee" when the condition on the first icon fails.
        return false;
    }

    /// <summary>
    /// "chllActv" holds active challenge names joined by '_'. When it holds at most one name (Split
    /// gives one element), the whole string is cleared whatever removeWhat is. Otherwise the
    /// separator next to the name is removed as well: "A_B_C" minus "A" replaces "A_" and gives
    /// "B_C", and minus "B" replaces "_B" and gives "A_C".
    /// </summary>
    public void updateChallengActive(string removeWhat, GameObject iconObj)
    {
        string[] lstActiv = PlayerPrefs.GetString("chllActv", "").Split('_');
        if (lstActiv.Length - 1 <= 0)
        {
            PlayerPrefs.SetString("chllActv", "");
        }
        else
        {
            if (Array.IndexOf(lstActiv, removeWhat) == 0)
            { PlayerPrefs.SetString("chllActv", PlayerPrefs.GetString("chllActv", "").Replace(removeWhat + "_", "")); }
            else { PlayerPrefs.SetString("chllActv", PlayerPrefs.GetString("chllActv", "").Replace("_" + removeWhat, "")); }
        }
        // Hides the removed challenge's task marker before its icon leaves challngList; for
        // "Mozuee", passing false changes nothing.
        EnableChallng_UiTask(false, removeWhat, null);
        challngList.Remove(iconObj);
    }
    /// <summary>
    /// Each known challenge name controls one fixed child under QuesGrp, so the hierarchy order
    /// must not change. For "Mozuee" only enabling has an effect, and it swaps in the icon sprite.
    /// Unknown names do nothing.
    /// </summary>
    public void EnableChallng_UiTask(bool enable, string challngName, Sprite imageIcn)
    {
        if (challngName == "Mozuee")
        {
            if (enable)
            {
                QuesGrp.GetChild(1).GetChild(2).GetComponent<Image>().sprite = imageIcn;

            }
        } else
        {
            if (challngName == "EmtiazZaman")
            {
                QuesGrp.GetChild(1).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(enable);
            }
            else if (challngName == "EmtiazTavali")
            {
                QuesGrp.GetChild(2).GetChild(3).GetChild(7).gameObject.SetActive(enable);
            }
            else if (challngName == "Reqabat1v1")
            {

                QuesGrp.GetChild(1).GetChild(6).gameObject.SetActive(enable);
            }
        }
    }

    
    /// <summary>
    /// giftId entries look like "id@amount" and are joined by '+', for example
    /// "coin@50+limited_gol@2h". Entries are handled from last to first, and entry i uses slot i
    /// under GiftEvnt's third child, so there must be at least as many slots as entries. The
    /// rewards are granted whether or not the dialog is shown.
    /// </summary>
    public void enableChallengGift(bool shwDialog, Sprite giftSprit, string giftId)
    {

        if (shwDialog)
        {
            // The top image is shown only when a sprite is given. Every slot is hidden first, so
            // slots left over from an earlier, longer gift list do not stay visible.
            GiftEvnt.gameObject.SetActive(true);
            GiftEvnt.GetChild(0).gameObject.SetActive(giftSprit != null);
            GiftEvnt.GetChild(0).GetComponent<Image>().sprite = giftSprit;
            for (int i = GiftEvnt.GetChild(2).childCount - 1; i >= 0; i--)
            {
                GiftEvnt.GetChild(2).GetChild(i).gameObject.SetActive(false);
            }
            PlaySound(allaudio[24]);
        }

        if (!string.IsNullOrEmpty(giftId))
        {
            string[] splitGifts = giftId.Split('+');
            string idPart, numbreAmuntPart;
            // constTime is the number of milliseconds per unit: 60000 for minutes and 3600000 for
            // hours. curTimeMil is read once from the local clock, so every timed entry in one
            // call starts from the same moment.
            int constTime = 60000;
            long curTimeMil = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            for (int i = splitGifts.Length - 1; i >= 0; i--)
            {
                // An entry without '@' gets an empty amount. That is enough for flag ids, but the
                // counted ids parse the amount as an integer.
                idPart = splitGifts[i].Split('@')[0];
                if (splitGifts[i].Split('@').Length > 1)
                {
                    numbreAmuntPart = splitGifts[i].Split('@')[1];
                }
                else
                {
                    numbreAmuntPart = "";
                }


                Debug.Log("gift" + i + ":  " + idPart + "  " + numbreAmuntPart);

                if (shwDialog)
                {
                    // Each id needs an ItemSprite asset at Resources path "Gift/" plus the id,
                    // because its sprite is used directly.
                    ItemSprite giftItem = Resources.Load<ItemSprite>("Gift/" + idPart);
                    GiftEvnt.GetChild(2).GetChild(i).gameObject.SetActive(true);
                    GiftEvnt.GetChild(2).GetChild(i).GetComponent<Image>().sprite = giftItem.itmSprite;
                    // Ids that start with "limited" show the time badge (child 0), and all other
                    // ids show the count badge (child 1).
                    GiftEvnt.GetChild(2).GetChild(i).GetChild(0).gameObject.SetActive(idPart.StartsWith("limited"));
                    GiftEvnt.GetChild(2).GetChild(i).GetChild(1).gameObject.SetActive(!idPart.StartsWith("limited"));
                    if (idPart.StartsWith("limited"))
                    {
                        // For limited entries the last character is the unit. "30m" shows "30"
                        // with the minutes label and uses 60000. Any amount with no 'm' in it,
                        // such as "2h", shows the hours label and uses 3600000.
                        GiftEvnt.GetChild(2).GetChild(i).GetChild(0).GetChild(0).GetComponent<Text>().text = "" + numbreAmuntPart.Remove(numbreAmuntPart.Length - 1);

                        if (numbreAmuntPart.Contains("m")) { constTime = 60000; GiftEvnt.GetChild(2).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "دقیقه"; }
                        else { constTime = 3600000; GiftEvnt.GetChild(2).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "ساعت"; }
                        // The timed grants below need a plain number, so the unit is trimmed.
                        numbreAmuntPart = numbreAmuntPart.Remove(numbreAmuntPart.Length - 1);

                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(numbreAmuntPart))
                        {
                            // Count badges read "X" plus the amount, for example "X50"; an entry
                            // with no amount shows an empty badge.
                            GiftEvnt.GetChild(2).GetChild(i).GetChild(1).GetComponent<Text>().text = "X" + numbreAmuntPart;
                        }
                        else
                        {
                            GiftEvnt.GetChild(2).GetChild(i).GetChild(1).GetComponent<Text>().text = "";
                        }
                    }
                }
                else if (idPart.StartsWith("limited"))
                {
                    // Without the dialog the unit is read and trimmed the same way.
                    constTime = numbreAmuntPart.Contains("m") ? 60000 : 3600000;
                    numbreAmuntPart = numbreAmuntPart.Remove(numbreAmuntPart.Length - 1);
                }


                // Each counted id adds int.Parse(amount) to its field, saves it under its own key,
                // and for most ids refreshes the on-screen count. Ids that match no branch grant
                // nothing.
                if (idPart == "coin")
                {
                    // Coins are saved in encoded form through encoood. The second key and the
                    // displayed text both hold xRvC minus 10: a balance of 110 plus 50 is stored
                    // as 160 and shows 150.
                    xRvC = xRvC + int.Parse(numbreAmuntPart);
                    PlayerPrefs.SetString("lxRvCl", encoood(xRvC.ToString()));
                    PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
                    GoalGrp.GetChild(3).GetComponentInChildren<Text>().text = "" + (xRvC - 10);
                }
                else if (idPart == "booster_Shans")
                {
                    itKm1 = itKm1 + int.Parse(numbreAmuntPart);
                    PlayerPrefs.SetInt("TUKmOn", itKm1);
                    // Hides the extra child of the booster slot before the new count is written
                    // into its text.
                    BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(false);
                    BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = "" + itKm1;
                }
                else if (idPart == "booster_Separ")
                {
                    itKm2 = itKm2 + int.Parse(numbreAmuntPart);
                    PlayerPrefs.SetInt("NTKmTw", itKm2);
                    BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(2).gameObject.SetActive(false);
                    BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(0).GetComponentInChildren<Text>().text = "" + itKm2;

                }

                else if (idPart == "kmk_Hazf")
                {
                    KmHzf = KmHzf + int.Parse(numbreAmuntPart);
                    PlayerPrefs.SetInt("PpKmHzz", KmHzf);

                    kmkHaa.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
                    kmkHaa.GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmHzf.ToString();
                }
                else if (idPart == "kmk_Zaman")
                {
                    KmTim = KmTim + int.Parse(numbreAmuntPart);
                    PlayerPrefs.SetInt("GgKmTmm", KmTim);

                    kmkHaa.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false);
                    kmkHaa.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmTim.ToString();
                }
                else if (idPart == "gol")
                {
                    // "gol" and "sharbat" only update the field and the saved value; this method
                    // refreshes no UI for them.
                    enrg = enrg + int.Parse(numbreAmuntPart);
                    PlayerPrefs.SetInt("DsHsEnn", enrg);
                }
                else if (idPart == "sharbat")
                {
                    shrbaat = shrbaat + int.Parse(numbreAmuntPart);
                    PlayerPrefs.SetInt("ZBvBshrbb", shrbaat);
                }
                else if (idPart == "kmk_Tartibi")
                {
                    KmTrtib = KmTrtib + int.Parse(numbreAmuntPart);
                    PlayerPrefs.SetInt("QqKmTrtb", KmTrtib);

                    QuesGrpTrtb.GetChild(6).GetChild(0).GetChild(1).gameObject.SetActive(false);
                    QuesGrpTrtb.GetChild(6).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = KmTrtib.ToString();
                }
                else if (idPart == "enabl_kmk_Hazf")
                {
                    // Each "enabl_" id is a flag: an amount of "dis" (after trimming) saves 0, and
                    // any other amount, even an empty one, saves 1.
                    if (numbreAmuntPart.Trim() == "dis") PlayerPrefs.SetInt("QqeeEnKmHzf", 0);
                    else PlayerPrefs.SetInt("QqeeEnKmHzf", 1);
                }
                else if (idPart == "enabl_kmk_Zaman")
                {
                    if (numbreAmuntPart.Trim() == "dis") PlayerPrefs.SetInt("QqeeEnKmZmn", 0);
                    else PlayerPrefs.SetInt("QqeeEnKmZmn", 1);
                }
                else if (idPart == "enabl_boster_Shans")
                {
                    if (numbreAmuntPart.Trim() == "dis") PlayerPrefs.SetInt("BheeEnbstrShn", 0);
                    else PlayerPrefs.SetInt("BheeEnbstrShn", 1);
                }
                else if (idPart == "enabl_Zaman_AllQu")
                {
                    if (numbreAmuntPart.Trim() == "dis") PlayerPrefs.SetInt("CheeEnZmnAl", 0);
                    else PlayerPrefs.SetInt("CheeEnZmnAl", 1);
                }
                else if (idPart == "enabl_plus_1Ques")
                {
                    if (numbreAmuntPart.Trim() == "dis") PlayerPrefs.SetInt("CheeEnPlsQu", 0);
                    else PlayerPrefs.SetInt("CheeEnPlsQu", 1);
                }
                else if (idPart == "enabl_gol_noMasraf")
                {
                    // Besides the flag, this id switches BoostrDlg between child 2 (disabled) and
                    // child 3 (enabled) and hides child 4 in both cases. diableLimitGift rebuilds
                    // the same layout from the saved flag.
                    if (numbreAmuntPart.Trim() == "dis")
                    {
                        PlayerPrefs.SetInt("CheeEnGlFre", 0);
                        BoostrDlg.transform.GetChild(2).gameObject.SetActive(true);
                        BoostrDlg.transform.GetChild(3).gameObject.SetActive(false);
                        BoostrDlg.transform.GetChild(4).gameObject.SetActive(false);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("CheeEnGlFre", 1);
                        BoostrDlg.transform.GetChild(2).gameObject.SetActive(false);
                        BoostrDlg.transform.GetChild(3).gameObject.SetActive(true);
                        BoostrDlg.transform.GetChild(4).gameObject.SetActive(false);
                    }

                }
                else if (idPart == "enabl_plus_ccWin")
                {
                    if (numbreAmuntPart.Trim() == "dis") PlayerPrefs.SetInt("CheeEnPlsCc", 0);
                    else PlayerPrefs.SetInt("CheeEnPlsCc", 1);
                }
                else if (idPart == "enabl_plus_ccWin_2")
                {
                    if (numbreAmuntPart.Trim() == "dis") PlayerPrefs.SetInt("CheeEnPlsCc_2", 0);
                    else PlayerPrefs.SetInt("CheeEnPlsCc_2", 1);
                }

                else if (idPart == "limited_gol")
                {
                    // Timed gifts store an absolute expiry in milliseconds as a string:
                    // "limited_gol@2h" gives now + 2 * 3600000 = now + 7,200,000. Any earlier
                    // expiry is overwritten, not extended.
                    time_gol = curTimeMil + constTime * (int.Parse(numbreAmuntPart));
                    PlayerPrefs.SetString("SstimttGll", time_gol.ToString());
                }
                else if (idPart == "limited_sharbat")
                {
                    time_sharbat = curTimeMil + constTime * (int.Parse(numbreAmuntPart));
                    PlayerPrefs.SetString("SstimttShhrr", time_sharbat.ToString());
                }
                else if (idPart == "limited_boster_Shans")
                {
                    time_boster_Shans = curTimeMil + constTime * (int.Parse(numbreAmuntPart));
                    PlayerPrefs.SetString("SstimttShns", time_boster_Shans.ToString());
                }
                else if (idPart == "limited_boster_Separ")
                {
                    time_boster_Separ = curTimeMil + constTime * (int.Parse(numbreAmuntPart));
                    PlayerPrefs.SetString("SstimttSppr", time_boster_Separ.ToString());
                }

            }
        }
    }

    /// <summary>
    /// key is one of the four expiry keys written by the limited gifts. This method only resets the
    /// UI and fields for that gift; it does not delete the stored key.
    /// </summary>
    public void diableLimitGift(string key)
    {
        if (key == "SstimttGll")
        {
            // Rebuilds the booster dialog from the saved free-"gol" flag, matching the layout that
            // enabl_gol_noMasraf sets.
            if (PlayerPrefs.GetInt("CheeEnGlFre") == 1)
            {
                BoostrDlg.transform.GetChild(2).gameObject.SetActive(false);
                BoostrDlg.transform.GetChild(3).gameObject.SetActive(true);
            }
            else
            {
                BoostrDlg.transform.GetChild(2).gameObject.SetActive(true);
                BoostrDlg.transform.GetChild(3).gameObject.SetActive(false);
            }
            BoostrDlg.transform.GetChild(4).gameObject.SetActive(false);
        }
        else if (key == "SstimttShhrr")
        {
            // Whether any "sharbat" remains decides which child of jooshDlg is shown once the
            // timed one ends.
            if (shrbaat > 0)
            {
                jooshDlg.GetChild(0).GetChild(2).GetChild(4).gameObject.SetActive(false);
                jooshDlg.GetChild(0).GetChild(2).GetChild(5).gameObject.SetActive(true);
                jooshDlg.GetChild(0).GetChild(2).GetChild(6).gameObject.SetActive(false);
            }
            else
            {
                jooshDlg.GetChild(0).GetChild(2).GetChild(4).gameObject.SetActive(true);
                jooshDlg.GetChild(0).GetChild(2).GetChild(5).gameObject.SetActive(false);
                jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).gameObject.SetActive(false);
            }
        }
        else if (key == "SstimttShns")
        {
            // hvIt1 and hvIt2 are cleared, and two children of the booster's slot are hidden when
            // its timer ends.
            hvIt1 = 0;
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(3).gameObject.SetActive(false);
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else if (key == "SstimttSppr")
        {
            hvIt2 = 0;
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(3).gameObject.SetActive(false);
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(1).gameObject.SetActive(false);
        }
    }

    public float Get_delayShwTik() { return delayShwTik; }

    /// <summary>
    /// Runs only when state is 0, HlpOvred is false, the fsl and lvl gate passes (fsl 1 from lvl 8
    /// on, or any fsl above 1), and AkrFnd is lower than the child count of the reward container.
    /// That child count therefore caps how many rewards can be won.
    /// </summary>
    private void ChekChlshReapeat()
    {
        if (state == 0 && !HlpOvred)
        {

            if ((fsl == 1 && lvl >= 8) || (fsl > 1))
            {
                if (AkrFnd < ItmGrp.GetChild(2).GetChild(1).GetChild(1).childCount)
                {
                    // 18000000 ms is 5 hours, the length of each challenge window.
                    long curTimeMil = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    chlshStrtTm = curTimeMil + (18000000);
                    if (PlayerPrefs.HasKey("CHzmRem"))
                    {

                        // The default value is never used here, because HasKey has already
                        // confirmed the key exists. differUnlk is the time left in milliseconds
                        // and is negative once the window has passed.
                        chlshStrtTm = System.Convert.ToInt64(PlayerPrefs.GetString("CHzmRem", curTimeMil.ToString()));
                        differUnlk = chlshStrtTm - curTimeMil;

                        // Failure requires both an expired window and fewer than 9 wins. The
                        // branch below grants the reward whenever 9 wins are reached, before or
                        // after the deadline. Before the deadline with fewer wins, nothing
                        // happens.
                        if (differUnlk <= 0 && winInTim < 9)
                        {
                            WnItDlog.gameObject.SetActive(true);
                            WnItDlog.GetChild(0).gameObject.SetActive(false);
                            // The dialog opens after delayShwTik seconds. delayShwTik is then set
                            // to 0, so later opens are immediate until something sets it again.
                            // state 100 blocks further checks until the button handler below puts
                            // it back to 0.
                            Invoke("OpnChallengDlog", delayShwTik);
                            StartCoroutine(setFill(delayShwTik, 0.8f, 2));
                            delayShwTik = 0;
                            state = 100;
                            WnItDlog.GetChild(0).GetChild(0).gameObject.SetActive(true);
                            WnItDlog.GetChild(0).GetChild(1).GetComponent<Text>().text = "ای واااای زمان رو از دست دادی\nباید از اول تلاش کنی".faConvert();
                            WnItDlog.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
                            WnItDlog.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
                            GoalGrp.GetChild(1).GetChild(5).gameObject.SetActive(false);
                            GoalGrp.GetChild(2).GetChild(7).gameObject.SetActive(false);
                            // Each win is 0.111 of the bar, so 4 wins start the fill at 0.444 and
                            // 9 wins give 0.999. The target of 0 and the negative step drive the
                            // fill down from there.
                            curValue = winInTim * 0.111f;
                            valueHadaf = 0;
                            AdderFill = -AdderFillConst;
                            TempObjectFillr = WnItDlog.GetChild(0).GetChild(5).GetChild(1).GetChild(1).GetComponent<Image>();
                            WnItDlog.GetChild(0).GetChild(5).GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = curValue;

                            WnItDlog.GetChild(0).GetChild(2).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(3).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(4).gameObject.SetActive(true);
                            WnItDlog.GetChild(0).GetChild(6).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(true);
                            WnItDlog.GetChild(0).GetChild(5).GetChild(2).gameObject.SetActive(false);



                            // A new 5-hour window and a zeroed win count are saved, so the
                            // challenge restarts right after a failure.
                            chlshStrtTm = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) + (18000000);
                            PlayerPrefs.SetString("CHzmRem", chlshStrtTm.ToString());
                            winInTim = 0;
                            PlayerPrefs.SetInt("CHwnTmm", winInTim);
                            // Existing listeners are removed first, so repeated failures do not
                            // stack handlers. Closing the dialog restores state 0 and calls
                            // chekChlsh.
                            WnItDlog.GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
                            WnItDlog.GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(delegate ()
                            {
                                WnItDlog.gameObject.SetActive(false);
                                state = 0;
                                akrm.gameObject.SetActive(false);
                                chekChlsh();
                            });
                            PlaySound(allaudio[8]);

                        }
                        else if (winInTim >= 9)
                        {
                            WnItDlog.gameObject.SetActive(true);
                            WnItDlog.GetChild(0).gameObject.SetActive(false);
                            Invoke("OpnChallengDlog", delayShwTik);
                            delayShwTik = 0;
                            state = 100;
                            // AkrFnd counts the rewards won. When AkrFnd - 1 is even (1, 3, 5...),
                            // AkrFndLeb grows and becomes the selected one; otherwise (2, 4...)
                            // AkrFndJahz grows. Example: going from 0 to 1 wins a Leb, and going
                            // from 1 to 2 wins a Jahz.
                            AkrFnd = AkrFnd + 1;
                            PlayerPrefs.SetInt("FnItAKR", AkrFnd);
                            if (((AkrFnd - 1) % 2) == 0)
                            {
                                AkrFndLeb = AkrFndLeb + 1;
                                PlayerPrefs.SetInt("FnAKRLeb", AkrFndLeb);
                                curLebasAkr = AkrFndLeb;
                                PlayerPrefs.SetInt("SlctAKRLebNw", curLebasAkr);
                            }
                            else
                            {
                                AkrFndJahz = AkrFndJahz + 1;
                                PlayerPrefs.SetInt("FnAKRJah", AkrFndJahz);
                            }
                            WnItDlog.GetChild(0).GetChild(0).gameObject.SetActive(true);
                            WnItDlog.GetChild(0).GetChild(1).GetComponent<Text>().text = "آفرین.. چالش 9 برد در زمان، رو بردی\nو جایزه اکرم رو گرفتی".faConvert();
                            WnItDlog.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
                            WnItDlog.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(5).GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = 1;

                            WnItDlog.GetChild(0).GetChild(2).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(3).gameObject.SetActive(true);
                            WnItDlog.GetChild(0).GetChild(4).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(6).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(false);
                            WnItDlog.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(true);
                            WnItDlog.GetChild(0).GetChild(5).GetChild(2).gameObject.SetActive(false);

                            // As with a failure, a success starts a new 5-hour window from zero
                            // wins.
                            chlshStrtTm = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) + (18000000);
                            PlayerPrefs.SetString("CHzmRem", chlshStrtTm.ToString());
                            winInTim = 0;
                            PlayerPrefs.SetInt("CHwnTmm", winInTim);
                            PlaySound(allaudio[9]);

                        }
                    }
                    else
                    {
                        // With no saved deadline, the first window starts 5 hours from now. The
                        // win count is not touched here.
                        PlayerPrefs.SetString("CHzmRem", (curTimeMil + (18000000)).ToString());
                    }
                }
            }
        }
    }

    public int Get_MozuAnsweredTmp() { return mozuAnsweredTmp; }
    public int Get_comboZamanTmp() { return comboZamanTmp; }
    public int Get_comboTavaliTmp() { return comboTavaliTmp; }
    public int Get_AllremainTimQues() { return allremainTimQues; }
    public int Get_challng_winStreak() { return challng_winStreak; }
    public int Get_challng_winStreakTmp() { return challng_winStreakTmp; }
    /// <summary>
    /// Returns false when the clock reads earlier than the time saved by the last successful check
    /// under "LstNowTimSve". Otherwise it saves the current time and returns true, so each check is
    /// compared with the latest time saved.
    /// </summary>
    public static bool checkUserBackTime()
    {
        if ((System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) >= System.Convert.ToInt64(PlayerPrefs.GetString("LstNowTimSve", (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString())))
        {

            PlayerPrefs.SetString("LstNowTimSve", (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString());
            return true;
        }
        else { return false; }
    }
    public bool Get_HlpOvred() { return HlpOvred; }

    public float Get_challng_EffDelay() { return challng_EffDelay; }
    public void Set_challng_EffDelay(float challng_EffDelay) { this.challng_EffDelay = challng_EffDelay; }
    /// <summary>
    /// The second item is the position of mozu in mozuat, or -1 when it is not found.
    /// </summary>
    public (string, int) Get_MozuData(string mozu)
    {

        Debug.Log("mozuChalsh " + mozuChalsh);
        return (mozuChalsh, Array.IndexOf(mozuat, mozu));

    }
    /// <summary>
    /// volumee selects the action. 1 plays the event music and 0 plays the normal music,
    /// both only when sound is 0. 2 pauses. 3 plays the event clip and 4 plays
    /// allaudio[oneShotAudioId], both through PlaySound.
    /// </summary>
    public void playEventSound(AudioClip EventAudio = null, int volumee = 0, int oneShotAudioId = 0)
    {
        // Modes 0 and 1 replace the clip and call Play, so the new clip starts from its beginning;
        // both only act while sound is 0.
        int EnterExitPause = volumee;
        Debug.Log("play Event Sound: " + EnterExitPause + "   ");
        if (EnterExitPause == 1)
        {
            if (sound == 0)
            {
                // When EventAudio is null in mode 1, whatever clip is already loaded keeps
                // playing.
                if (EventAudio != null)
                {
                    audSource.clip = EventAudio;
                    audSource.Play();
                }
            }
        }
        else if (EnterExitPause == 0)
        {
            if (sound == 0)
            {
                audSource.clip = allaudio[0];
                audSource.Play();
            }
        }
        else if (EnterExitPause == 2)
        {
            // Pause keeps the playback position, but a later mode 0 or 1 swaps the clip and starts
            // over rather than resuming.
            audSource.Pause();
        }
        else if (EnterExitPause == 3)
        {
            PlaySound(EventAudio);
        }
        else if (EnterExitPause == 4)
        {
            // oneShotAudioId must be a valid index into allaudio.
            PlaySound(allaudio[oneShotAudioId]);
        }
    }

    public void setMozuChalsh(string mozuChalsh) { this.mozuChalsh = mozuChalsh; }

}
