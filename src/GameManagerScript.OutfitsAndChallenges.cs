/*
 * Runs the item screens and the recurring challenge, end-screen, offer and chat checks for the
 * game manager. opnItems swaps the goal view for ItmGrp and picks one of two item carousels by id.
 * It marks each item against a stored found count. When that count has passed its saved "before"
 * value, it plays a reveal, saves the new value and later starts changDay through chngLebs.
 * clsItems undoes the view swap and sets state back to 0, which ActivateChallenges needs: its
 * challenge, offer and chat steps run only while state is 0 and HlpOvred is false, so the item
 * screen (102) and the end screen (100) hold them off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using Google.Play.Review;

using UnityEngine.SocialPlatforms;
using System.Linq;

public partial class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// Opens the item view for one of two sets: id 0 uses hooFnd/hooFndBef and the first carousel,
    /// and any other id uses AkrFnd/AkrFndBef and the second. Both paths set state to 102 first.
    /// </summary>
    public void opnItems(int id)
    {
        PlaySound(allaudio[11]);

        // Only tutorial steps 11 and 19 advance when this view opens, and the new step is saved to
        // PlayerPrefs; clsItems advances the matching steps 13 and 21.
        if (hlpNm==11 || hlpNm == 19)
        {
            hlpNm++;
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
            HlpMngr();
        }
        // Hides fixed badge children of the goal panel by index, so these paths must match the
        // scene hierarchy.
        GoalGrp.GetChild(11).GetChild(0).gameObject.SetActive(false);
        GoalGrp.GetChild(0).GetChild(1).GetChild(60).gameObject.SetActive(false);
        GoalGrp.GetChild(1).GetChild(5).gameObject.SetActive(false);
        GoalGrp.GetChild(2).GetChild(7).gameObject.SetActive(false);
        GoalGrp.GetChild(5).GetChild(7).gameObject.SetActive(false);

        familyGrp.GetComponent<Animator>().SetTrigger("ZoomOut");





        GoalGrp.gameObject.SetActive(false);
        ItmGrp.gameObject.SetActive(true);
        
        WnItDlog.gameObject.SetActive(false);
        state = 102;
        if (id == 0)
        {
            changePrnt(4);
            ItmGrp.GetChild(0).GetChild(4).GetChild(0).GetComponentInChildren<Text>().text = Fa.faConvert("پارکینگ");
            // ItmGrp/1/3 is turned on here only when hooFndMsh is positive; the other branch
            // always hides it.
            if (hooFndMsh > 0)
            {
                ItmGrp.GetChild(1).GetChild(3).gameObject.SetActive(true);
            }
            ItmGrp.GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(true);
            ItmGrp.GetChild(1).GetChild(4).gameObject.SetActive(false);
            ItmGrp.GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = Fa.faConvert("4 مرحله رو پشت سر هم ببر و\nکمک کن هوشنگ شیک بشه و\nبا ماشین بهتری بره خواستگاری");
            ItmGrp.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(true);
            ItmGrp.GetChild(3).GetChild(1).GetChild(1).gameObject.SetActive(false);
            // Each win adds 0.26 to the bar: 3 wins give 0.78, and 4 give 1.04, which
            // Image.fillAmount clamps to a full bar.
            ItmGrp.GetChild(3).GetChild(1).GetChild(0).GetChild(2).GetComponent<Image>().fillAmount = (win3 )*0.26f;
            ItmGrp.GetChild(3).GetChild(1).GetChild(0).GetChild(3).GetComponent<Text>().text =Fa.faConvert(" "+win3 + "از4  ");

            ItmGrp.GetChild(2).GetChild(0).gameObject.SetActive(true);
            ItmGrp.GetChild(2).GetChild(1).gameObject.SetActive(false);
            // The carousel opens on the last item already shown to the player (hooFndBef), not on
            // the newest one, so a newly found item can be revealed from there.
            ItmGrp.GetChild(2).GetChild(0).GetComponent<ScrollSnapRect>().startingPage = hooFndBef;
            ItmGrp.GetChild(2).GetChild(0).GetComponent<ScrollSnapRect>().RunOnStart();
            // With hooFndBef at 0 or 1 this carousel control is hidden, and nothing later in this
            // method shows it again.
            if (hooFndBef <= 1)
            {
                ItmGrp.GetChild(2).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
            }
            // Items at the saved index get full scale and all others 0.8.
            for (int j = 0; j < ItmGrp.GetChild(2).GetChild(0).GetChild(1).childCount; j++)
            {
                
                if (j == hooFndBef)
                {
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                }
                else
                {
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetComponent<RectTransform>().localScale = new Vector2(.8f, .8f);
                }
                // The first two branches together cover every j and leave children 1 and 2 shown
                // and 3 hidden. Items below hooFnd then swap child 2 for child 3. For example,
                // with hooFnd 3, items 0 to 2 show child 3 and items from 3 up show child 2.
                if (j <= 1 || j <= hooFnd)
                {
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(1).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(2).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(3).gameObject.SetActive(false);
                }else if (j > hooFnd)
                {
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(1).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(2).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(3).gameObject.SetActive(false);
                }
                if (j < hooFnd)
                {
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(1).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(2).gameObject.SetActive(false);
                    ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(j).GetChild(3).gameObject.SetActive(true);
                }

            }
            // A found count above the saved one means at least one new item since the view was
            // last opened, so the reveal runs once and the saved value catches up.
            if (hooFndBef < hooFnd)
            {
                ItmGrp.GetComponent<Animator>().SetTrigger("NewItem");
                // The sprite and effect position are read from item hooFndBef before hooFndBef is
                // overwritten below, so the reveal uses the previously saved index.
                ItmGrp.GetChild(2).GetChild(2).GetChild(0).GetComponent<Image>().sprite = ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(hooFndBef).GetChild(1).GetComponent<Image>().sprite;
                // Only the first flag can be true on this path. The longer 2 second delay lets the
                // reveal play before changDay starts.
                StartCoroutine(chngLebs(hooFndBef < hooFnd, false, 2f));
                GameObject.Find("Effect").GetComponent<ParticleSystem>().transform.position = ItmGrp.GetChild(2).GetChild(0).GetChild(1).GetChild(hooFndBef).transform.position;
                GameObject.Find("Effect").GetComponent<ParticleSystem>().Play();
                hooFndBef = hooFnd;
                PlayerPrefs.SetInt("FnItHOObfr", hooFndBef);
                // An odd hooFnd shows panel 0 and the reveal image, and an even one shows panel 1
                // instead. For example, hooFnd 3 gives (3-1)%2 = 0, so panel 0; hooFnd 4 gives 1,
                // so panel 1.
                if ((hooFnd - 1) % 2 == 0)
                {
                    ItmGrp.GetChild(0).gameObject.SetActive(true);
                    ItmGrp.GetChild(1).gameObject.SetActive(false);
                    ItmGrp.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    ItmGrp.GetChild(0).gameObject.SetActive(false);
                    ItmGrp.GetChild(1).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(false);
                }
                PlaySound(allaudio[24]);
                // Returning here skips the default panel layout below, which would override the
                // parity choice just made.
                return;
            }
            // With no new item, the default layout always shows panel 0 and starts chngLebs with
            // both flags false after 1.5 seconds.
            ItmGrp.GetChild(0).gameObject.SetActive(true);
            ItmGrp.GetChild(1).gameObject.SetActive(false);
            StartCoroutine(chngLebs(false, false, 1.5f));
        }
        else
        {
            // Any nonzero id lands here. It mirrors the id 0 path with the AkrFnd counters, the
            // second carousel and a timed-goal bar.
            changePrnt(3);
	        ItmGrp.GetChild(0).GetChild(4).GetChild(0).GetComponentInChildren<Text>().text = Fa.faConvert("انباری");
            ItmGrp.GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(false);
            ItmGrp.GetChild(1).GetChild(3).gameObject.SetActive(false);
            ItmGrp.GetChild(1).GetChild(4).gameObject.SetActive(true);
            ItmGrp.GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = Fa.faConvert("9 مرحله رو در زمان مشخص شده\nببر و کمک کن اکرم شیک بشه و\nجهیزیه اش کامل بشه");
            ItmGrp.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(false);
            ItmGrp.GetChild(3).GetChild(1).GetChild(1).gameObject.SetActive(true);
            // Each timed win adds 0.111, so 9 wins give 0.999, which is just short of a full bar.
            ItmGrp.GetChild(3).GetChild(1).GetChild(1).GetChild(4).GetComponent<Image>().fillAmount = (winInTim )*(0.111f);
            ItmGrp.GetChild(3).GetChild(1).GetChild(1).GetChild(5).GetComponent<Text>().text = Fa.faConvert(" " + winInTim + "از9  ");

            ItmGrp.GetChild(2).GetChild(0).gameObject.SetActive(false);
            ItmGrp.GetChild(2).GetChild(1).gameObject.SetActive(true);
            ItmGrp.GetChild(2).GetChild(1).GetComponent<ScrollSnapRect>().startingPage = AkrFndBef;
            ItmGrp.GetChild(2).GetChild(1).GetComponent<ScrollSnapRect>().RunOnStart();
            if (AkrFndBef <= 1)
            {
                ItmGrp.GetChild(2).GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(false);
            }
            for (int j = 0; j < ItmGrp.GetChild(2).GetChild(1).GetChild(1).childCount; j++)
            {
               
                if (j == AkrFndBef)
                {
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
                }
                else
                {
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetComponent<RectTransform>().localScale = new Vector2(.8f, .8f);
                }
                if (j <= 1 || j <= AkrFnd)
                {
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(1).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(2).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(3).gameObject.SetActive(false);
                }else if (j > AkrFnd )
                {
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(1).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(2).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(3).gameObject.SetActive(false);
                }
                if (j < AkrFnd)
                {
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(1).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(2).gameObject.SetActive(false);
                    ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(j).GetChild(3).gameObject.SetActive(true);
                }
                
            }
            // Same reveal as in the first branch but without an early return; the else below
            // supplies the default layout instead.
            if (AkrFndBef < AkrFnd)
            {
                ItmGrp.GetComponent<Animator>().SetTrigger("NewItem");
                ItmGrp.GetChild(2).GetChild(2).GetChild(0).GetComponent<Image>().sprite = ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(AkrFndBef).GetChild(1).GetComponent<Image>().sprite;
                StartCoroutine(chngLebs(false, AkrFndBef < AkrFnd, 2f));
                GameObject.Find("Effect").GetComponent<ParticleSystem>().transform.position = ItmGrp.GetChild(2).GetChild(1).GetChild(1).GetChild(AkrFndBef).transform.position;
                GameObject.Find("Effect").GetComponent<ParticleSystem>().Play();
                AkrFndBef = AkrFnd;
                PlayerPrefs.SetInt("FnItAKRbfr", AkrFndBef);
                // Same parity rule as the first branch: an odd AkrFnd shows panel 0 and the reveal
                // image.
                if ((AkrFnd - 1) % 2 == 0)
                {
                    ItmGrp.GetChild(0).gameObject.SetActive(true);
                    ItmGrp.GetChild(1).gameObject.SetActive(false);
                    ItmGrp.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    ItmGrp.GetChild(0).gameObject.SetActive(false);
                    ItmGrp.GetChild(1).gameObject.SetActive(true);
                    ItmGrp.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(false);
                }
                PlaySound(allaudio[24]);
            }
            else
            {
                ItmGrp.GetChild(0).gameObject.SetActive(true);
                ItmGrp.GetChild(1).gameObject.SetActive(false);
                StartCoroutine(chngLebs(false, false, 1.5f));
            }
            // Turns on the first AkrFndJahz children of ItmGrp/1/4. The bound check means a count
            // larger than the child count enables all children instead of throwing.
            for (int ak = 0; ak < AkrFndJahz; ak++)
            {
                if (ak < ItmGrp.GetChild(1).GetChild(4).childCount)
                    ItmGrp.GetChild(1).GetChild(4).GetChild(ak).gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Reverses opnItems: hides ItmGrp, zooms the family group back in and shows the goal panel.
    /// </summary>
    public void clsItems()
    {

        // Steps 13 and 21 advance on close and also hide the help dialog, and clearing HlpOvred
        // lets the HlpOvred-gated checks in ActivateChallenges run again.
        if(hlpNm==13 || hlpNm == 21)
        {
            hlpNm++;
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
            HlpDlog.SetActive(false);
            HlpOvred = false;
        }



        ItmGrp.gameObject.SetActive(false);
        familyGrp.GetComponent<Animator>().SetTrigger("ZoomIn");
        GoalGrp.gameObject.SetActive(true);

        // Resetting state to 0 before chekChlsh re-enables the state-0 branches elsewhere in this
        // class.
        state = 0;
        chekChlsh();
        
        PlaySound(allaudio[10]);

    }
    /// <summary>
    /// Waits delay seconds, then starts changDay with the two flags unchanged.
    /// </summary>
    IEnumerator chngLebs(bool permisHoo,bool permisAkr,float delay)
    {
        yield return new WaitForSeconds(delay);
        StartCoroutine(changDay(permisHoo, permisAkr));
    }
    /// <summary>
    /// Copies the mozuName of known nirooName entries into niro_ fields and removes each matched
    /// entry from the caller's list. Only the first match per name is taken, and unknown names stay
    /// in the list.
    /// </summary>
    private void enableNirooLebas(List<Niroo> nirooHa )
    {
        int indexx = nirooHa.FindIndex(a => a.nirooName == "توالی");
        if (indexx >= 0)
        {
            Debug.Log("index: " + indexx + "  " + nirooHa[indexx].mozuName);
            niro_ComboTavali = nirooHa[indexx].mozuName;
            nirooHa.RemoveAt(indexx);
        }
        indexx = nirooHa.FindIndex(a => a.nirooName == "سرعت");
        if (indexx >= 0)
        {
            Debug.Log("index: " + indexx + "  " + nirooHa[indexx].mozuName);
            niro_ComboTim = nirooHa[indexx].mozuName;
            nirooHa.RemoveAt(indexx);
        }
        // There are two answer slots: a matching entry fills niro_QuAns1 when it is empty,
        // otherwise niro_QuAns2. One call fills at most one slot.
        if (!string.IsNullOrEmpty(niro_QuAns1))
        {
            indexx = nirooHa.FindIndex(a => a.nirooName == "پاسخ");
            if (indexx >= 0)
            {
                Debug.Log("index: " + indexx + "  " + nirooHa[indexx].mozuName);
                niro_QuAns2 = nirooHa[indexx].mozuName;
                nirooHa.RemoveAt(indexx);
            }
        }
        else
        {
            indexx = nirooHa.FindIndex(a => a.nirooName == "پاسخ");
            if (indexx >= 0)
            {
                Debug.Log("index: " + indexx + "  " + nirooHa[indexx].mozuName);
                niro_QuAns1 = nirooHa[indexx].mozuName;
                nirooHa.RemoveAt(indexx);
            }
        }
        indexx = nirooHa.FindIndex(a => a.nirooName == "زمان_سوال");
        if (indexx >= 0)
        {
            niro_QuTim = nirooHa[indexx].mozuName;
            nirooHa.RemoveAt(indexx);
        }
        indexx = nirooHa.FindIndex(a => a.nirooName == "ساعت_شنی");
        if (indexx >= 0)
        {
            niro_saatSheni = nirooHa[indexx].mozuName;
            nirooHa.RemoveAt(indexx);
        }
        indexx = nirooHa.FindIndex(a => a.nirooName == "آیتم_برد");
        if (indexx >= 0)
        {
            niro_ItmToCoin = nirooHa[indexx].mozuName;
            nirooHa.RemoveAt(indexx);
        }
        indexx = nirooHa.FindIndex(a => a.nirooName == "موشک_یک_خانه");
        if (indexx >= 0)
        {
            niro_moshk_1 = nirooHa[indexx].mozuName;
            nirooHa.RemoveAt(indexx);
        }

    }

    /// <summary>
    /// Shows tex in the error label, restarts its scale-fade animation and moves it to vecTxErDn.
    /// </summary>
    public void ErrorText(string tex )
    {
        txError.GetComponentInChildren<Text>().text = tex;
        txError.gameObject.GetComponent<Animator>().SetTrigger("RunScaleFade");
        txError.GetComponent<RectTransform>().anchoredPosition = vecTxErDn;
        PlaySound(allaudio[4]);
    }
    /// <summary>
    /// Clears the stored active-challenge string and zeroes several related PlayerPrefs flags.
    /// chllNxtInx is left as is, so the rotation continues from the same index.
    /// </summary>
    public void a_testNextChallenge()
    {
        PlayerPrefs.SetString("chllActv", "");
        PlayerPrefs.SetInt("QqeeEnKmHzf", 0);
        PlayerPrefs.SetInt("QqeeEnKmZmn", 0);
        PlayerPrefs.SetInt("BheeEnbstrShn", 0);
        PlayerPrefs.SetInt("CheeEnZmnAl", 0);
        PlayerPrefs.SetInt("CheeEnPlsQu", 0);
        PlayerPrefs.SetInt("CheeEnGlFre", 0);
        PlayerPrefs.SetInt("CheeEnPlsCc", 0);
        PlayerPrefs.SetInt("CheeEnPlsCc_2", 0);
        Debug.Log("nextEventIndx:    " + nextEventIndx);
    }

    /// <summary>
    /// Builds and refreshes challenge icons, then runs the end-screen, offer and chat checks. At
    /// the end it always sets challngUpdatePermitt to true, even when the first gate fails.
    /// </summary>
    public void ActivateChallenges()
    {
        // The challenge block runs only when the two pairs of stored values match; the check
        // further below handles the case where they differ.
        if (checkUserBackTime() && fsl>1 && PlayerPrefs.GetInt("AAchvLbbb") == PlayerPrefs.GetInt("AAchvLbbbBfr") && PlayerPrefs.GetInt("AAchvMash") == PlayerPrefs.GetInt("AAchvMashBfr"))
        {
            // eventMax is the last valid index of challengsName and is used to wrap nextEventIndx.
            eventMax = challengsName.Length - 1;
            // eventActive holds the active challenge names joined with '_', for example "A_B".
            // Each name must therefore contain no '_', or the split below would yield wrong prefab
            // names.
            eventActive = PlayerPrefs.GetString("chllActv", "");
            nextEventIndx = PlayerPrefs.GetInt("chllNxtInx", 0);
            Debug.Log("activeChallng:  " +eventActive + "    nextEventIndx: " +nextEventIndx + "    challngList.Count:" +challngList.Count);

            if (!string.IsNullOrEmpty(eventActive))
            {
                // An empty in-memory list with stored names means the icons are not built yet, so
                // each stored name is rebuilt from Resources "Challengs/<name>".
                if (challngList.Count == 0)
                {
                    for (int ch_indx = 0; ch_indx < eventActive.Split('_').Length; ch_indx++)
                    {
                        Debug.Log("Add last challeng to list");
                        GameObject chl = Instantiate(Resources.Load<ItemObjectHoldr>("Challengs/" + eventActive.Split('_')[ch_indx]).prefab);
                        chl.name = eventActive.Split('_')[ch_indx] + "_Icon";
                        chl.GetComponent<Challengs>().GameMngr = GetComponent<GameManagerScript>();
                        chl.GetComponent<Challengs>().EventDlg = EventDlg;
                        chl.GetComponent<Challengs>().MoarefiDlg = QuesGrp.GetChild(8);
                        // iconParentChllng 0 places the icon under GoalGrp child 10; any other
                        // value places it in the booster dialog.
                        if (chl.GetComponent<Challengs>().iconParentChllng == 0)
                        {
                            chl.transform.SetParent(GoalGrp.GetChild(10), false);
                            // Rebuilt icons pass false to LoadOnceAtStart, while newly added ones
                            // below pass true.
                            StartCoroutine(chl.GetComponent<Challengs>().LoadOnceAtStart(false, GoalGrp.GetChild(10), chl.transform.GetSiblingIndex()));
                        }
                        else
                        {
                            chl.transform.SetParent(BoostrDlg.transform.GetChild(1), false);
                            StartCoroutine(chl.GetComponent<Challengs>().LoadOnceAtStart(false, BoostrDlg.transform.GetChild(1), chl.transform.GetSiblingIndex()));
                        }
                        
                        // Rebuilt icons get checkChalleng_Steps right away, like existing ones in
                        // the else branch.
                        chl.GetComponent<Challengs>().checkChalleng_Steps();
                        challngList.Add(chl);
                    }
                }
                else
                {
                    // Existing icons are refreshed from the last to the first.
                    for (int j = challngList.Count-1; j >= 0; j--)
                    {
                        Debug.Log("c:  " +j);
                        challngList[j].GetComponent<Challengs>().checkChalleng_Steps();
                    }
                }
            }

            // New challenges are considered only when lastSpeakShw is nonzero and fsl equals
            // lastfsl.
            if (lastSpeakShw != 0 && fsl == lastfsl)
            {
                if (state == 0 && !HlpOvred)
                {
                    // Only the challenge at nextEventIndx is offered; if canActiveChallengOrNot
                    // rejects it, the index does not advance.
                    if (canActiveChallengOrNot(challengsName[nextEventIndx]))
                    {
                        if (string.IsNullOrEmpty(eventActive))
                        {
                            eventActive += challengsName[nextEventIndx];
                        }
                        else
                        {
                            eventActive += "_" + challengsName[nextEventIndx];
                        }

                        GameObject chl = Instantiate(Resources.Load<ItemObjectHoldr>("Challengs/" + challengsName[nextEventIndx]).prefab);
                        chl.name = challengsName[nextEventIndx] + "_Icon";
                        chl.GetComponent<Challengs>().GameMngr = GetComponent<GameManagerScript>();
                        chl.GetComponent<Challengs>().EventDlg = EventDlg;
                        chl.GetComponent<Challengs>().MoarefiDlg = QuesGrp.GetChild(8);
                        if (chl.GetComponent<Challengs>().iconParentChllng == 0)
                        {
                            chl.transform.SetParent(GoalGrp.GetChild(10), false);
                            StartCoroutine(chl.GetComponent<Challengs>().LoadOnceAtStart(true, GoalGrp.GetChild(10), chl.transform.GetSiblingIndex()));
                        }
                        else
                        {
                            chl.transform.SetParent(BoostrDlg.transform.GetChild(1), false);
                            StartCoroutine(chl.GetComponent<Challengs>().LoadOnceAtStart(true, BoostrDlg.transform.GetChild(1), chl.transform.GetSiblingIndex()));
                        }

                        challngList.Add(chl);
                        // The index wraps after the last name: with 5 names, eventMax is 4, so
                        // index 4 goes to 5 and then back to 0.
                        nextEventIndx++;

                        if (nextEventIndx > eventMax)
                        {
                            nextEventIndx = 0;
                        }
                    }

                    // Both values are saved even when nothing was added.
                    PlayerPrefs.SetInt("chllNxtInx", nextEventIndx);
                    PlayerPrefs.SetString("chllActv", eventActive);
                }

                // Each block checks state and HlpOvred again before its call. The return value of
                // canActiveChallengOrNot is not used, and eventActive is saved after each call.
                if (state == 0 && !HlpOvred)
                {
                    canActiveChallengOrNot("Monasebati");
                    PlayerPrefs.SetString("chllActv", eventActive);
                }

                if (state == 0 && !HlpOvred)
                {
                    canActiveChallengOrNot("DecorCafe");
                    PlayerPrefs.SetString("chllActv", eventActive);
                }
            }

        }

        // Having reached numLvs while idle shows the end screen and sets state to 100. Because of
        // that, the offer and chat blocks below are skipped on this call.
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
            // delayShwTik is 0 after the first call has finished (see the end of this method), so
            // shwEnd runs at once only when it is set to 0 or less in some other way.
            if (delayShwTik>0)
            {
                Invoke("shwEnd", delayShwTik);
            }
            else
            {
                shwEnd();
            }
            // sound 0 is treated as sound on, and the end clip plays through audSource.
            if (sound == 0)
            {
                audSource.clip = allaudio[22];
                audSource.Play();
            }
        }
        // When either stored pair differs and the game is idle, back(false) is called; this is the
        // exact complement of the pair check in the first gate.
        if (PlayerPrefs.GetInt("AAchvLbbb") != PlayerPrefs.GetInt("AAchvLbbbBfr") || PlayerPrefs.GetInt("AAchvMash") != PlayerPrefs.GetInt("AAchvMashBfr"))
        {
            if (state == 0)
            {
                back(false);
            }
        }
        if (OfferShw == OfferShwMx && state == 0 && !HlpOvred)
            {
                // A missing PLYdy value defaults to the current time, so the elapsed-days part of
                // the test below is then 0.
                dyPlay = Convert.ToInt64(PlayerPrefs.GetString("PLYdy", (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString()));

                // && binds tighter than ||, so this reads (over 1 day && fsl 2 && lvl 10+ &&
                // OfferShwMx 0) || (fsl 3 && OfferShwMx 0). Whole days come from integer division,
                // so 1.5 days gives 1 and fails, while 2 days passes.
                if ( ((DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - dyPlay) / 86400000 > 1 && fsl == 2 && lvl>=10 && OfferShwMx == 0 || fsl == 3 && OfferShwMx == 0)
                {
                    // The offer end time is set to one day from now in milliseconds. Raising
                    // OfferShwMx to 1 fails the OfferShwMx == 0 test, so this block cannot trigger
                    // again.
                    unlockOffer = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) + 86400000;
                    PlayerPrefs.SetString("FFendOfrTm", unlockOffer.ToString());
                    OfferShwMx++;
                    PlayerPrefs.SetInt("LHEoffrShMx", OfferShwMx);
                    enterOffer(0);
                }
            }
        if (state == 0 && !HlpOvred)
            {
            Debug.Log("delayShwTik befor chat: "+ delayShwTik);
            // speakShw starts with the current delay, and the value is then reset.
            StartCoroutine(speakShw(delayShwTik));
            delayShwTik = 0;
            }
        // Whatever path ran, delayShwTik leaves this method as 0.5, and the next call uses that
        // value for the shwEnd and speakShw delays.
        delayShwTik = .5f;

        challngUpdatePermitt = true;
    }
    /// <summary>
    /// Returns the flag that ActivateChallenges sets to true at its end.
    /// </summary>
    public bool get_challngUpdatePermitt()
    {
        return challngUpdatePermitt;
    }
}
