/*
 * Drives the drink and energy dialogs of the main game manager: opening and closing them, spending
 * or refilling the balances behind them, and the delayed goal and challenge indicator updates.
 * Each dialog opener first checks that `state` equals the caller's `fromState`, saves it in
 * `tempState` and sets `state` to 101. Nested opens are passed 101 so that they pass that same
 * check. Balances are kept in fields and written straight to PlayerPrefs on every change, so
 * progress survives a restart. Time values are whole milliseconds taken as `DateTime.Now.Ticks /
 * 10000`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public partial class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// Coroutine that waits `delay` seconds, then shows goal progress markers. The `&amp;&amp;`
    /// binds tighter than `||`, so each block runs when `fsl` is 1 and `lvl` has reached the
    /// threshold (3 or 9), or whenever `fsl` is above 1. A marker's x position is a fixed offset
    /// plus a per-step width. For example, `winnn3` = 2 gives -82.5 + 66 = -16.5, and `winInTimmm`
    /// = 5 gives -88 + 88 = 0.
    /// </summary>
    IEnumerator chlshEffct(int winnn3, int winInTimmm, int winDstt, int winDsttBef, float delay)
    {
        yield return new WaitForSeconds(delay);
        if (fsl == 1 && lvl >= 3 || fsl > 1)
        {
            // The marker appears only while fewer items are found than the container has children.
            if (hooFnd < ItmGrp.GetChild(2).GetChild(0).GetChild(1).childCount)
            {
                GoalGrp.GetChild(1).GetChild(5).gameObject.SetActive(true);
                GoalGrp.GetChild(1).GetChild(5).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-82.5f + winnn3 * 33, GoalGrp.GetChild(1).GetChild(5).GetChild(1).GetComponent<RectTransform>().anchoredPosition.y);
            }
        }
        if (fsl == 1 && lvl >= 9 || fsl > 1)
        {
            if (AkrFnd < ItmGrp.GetChild(2).GetChild(1).GetChild(1).childCount)
            {
                GoalGrp.GetChild(2).GetChild(7).gameObject.SetActive(true);
                GoalGrp.GetChild(2).GetChild(7).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-88f + winInTimmm * 17.6f, GoalGrp.GetChild(2).GetChild(7).GetChild(1).GetComponent<RectTransform>().anchoredPosition.y);
            }
        }
        // The copy below uses the fields `wnDste` and `wnDsteBfr`, not the parameters, and
        // persists the result under "CHwndBf". For example, `winDstt` = 3 places the marker at
        // -82.5 + 45 = -37.5.
        if (winDsttBef < winDstt)
        {
            wnDsteBfr = wnDste;
            PlayerPrefs.SetInt("CHwndBf", wnDsteBfr);
            GoalGrp.GetChild(5).GetChild(7).gameObject.SetActive(true);
            GoalGrp.GetChild(5).GetChild(7).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-82.5f + winDstt * 15, GoalGrp.GetChild(5).GetChild(7).GetChild(1).GetComponent<RectTransform>().anchoredPosition.y);
        }
        // `lvl` is 1-based here, so level 1 activates child 0. The guard keeps level 0 from
        // indexing child -1.
        if (lvl > 0)
        {
            GoalGrp.GetChild(0).GetChild(1).GetChild(lvl - 1).GetChild(1).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Starts the after-win icon update on every challenge, walking the list from last to first.
    /// The canvas stays non-interactive until `enableCanvas` runs. `Invoke` reads
    /// `challng_EffDelay` after the loop, not the argument itself, so it uses whatever value the
    /// field holds at that point. With an empty list the canvas is never disabled, but
    /// `enableCanvas` is still scheduled.
    /// </summary>
    private void chlshEffctChallng(float delay, int situation = 0, bool plus = false, Transform parent = null)
    {
        challng_EffDelay = delay;
        Debug.Log("chlshEffctChallng0 :::::::: " + challng_EffDelay);
        for (int i = challngList.Count - 1; i >= 0; i--)
        {
            cnvs.GetComponent<CanvasGroup>().interactable = false;
            if (plus)
                challngList[i].GetComponent<Challengs>().plusChallngItem();
            Debug.Log("chlshEffctChallng1 :::::::: " + challng_EffDelay);
            if (parent != null)
                challngList[i].GetComponent<Challengs>().ChengeParent_Icon(parent, situation);
            Debug.Log("chlshEffctChallng2 :::::::: " + challng_EffDelay);
            StartCoroutine(challngList[i].GetComponent<Challengs>().UpdateChallengIcon_AftrWin(situation));
        }

        Debug.Log("chlshEffctChallng3 :::::::: " + challng_EffDelay);
        // Only situation 0 passes the delay on to `delayShwTik`.
        if (situation == 0)
        {
            delayShwTik = challng_EffDelay;
        }
        Invoke("enableCanvas", challng_EffDelay);
    }
    private void enableCanvas()
    {
        cnvs.GetComponent<CanvasGroup>().interactable = true;
    }
    /// <summary>
    /// Opens the drink dialog only when the current `state` matches `fromState`. The displayed
    /// balance is always `xRvC - 10`, and the drink cost is shown as a fixed "-2".
    /// </summary>
    public void opnJoosh(int fromState)
    {
        GoalGrp.GetChild(11).GetChild(0).gameObject.SetActive(false);
        if (state == fromState)
        {
            PlaySound(allaudio[11]);
            tempState = state;
            state = 101;
            jooshDlg.gameObject.SetActive(true);
            jooshDlg.GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text = (xRvC - 10).ToString();
            jooshDlg.GetChild(0).GetChild(3).GetChild(3).GetComponentInChildren<UnityEngine.UI.Text>().text = enrg.ToString();
            jooshDlg.GetChild(0).GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = Fa.faConvert("" + Famil.getName(fsl) + " حسابی ازت عصبانی شده");
            jooshDlg.GetChild(0).GetChild(2).GetChild(3).GetComponentInChildren<UnityEngine.UI.Text>().text = shrbaat.ToString();
            jooshDlg.GetChild(0).GetChild(3).GetChild(2).GetComponentInChildren<UnityEngine.UI.Text>().text = "-2";
            Debug.Log("unlimi time shrbt: " + (Convert.ToInt64(PlayerPrefs.GetString("SstimttShhrr", ((System.DateTime.Now.Ticks) / 10000).ToString())) - ((System.DateTime.Now.Ticks) / 10000)));
            // "SstimttShhrr" holds an end time in milliseconds. When the key is absent it defaults
            // to now, so the comparison is false. Only a future end time that also passes
            // `checkUserBackTime()` swaps in child 6 in place of children 4 and 5.
            if (Convert.ToInt64(PlayerPrefs.GetString("SstimttShhrr", ((System.DateTime.Now.Ticks) / 10000).ToString())) > ((System.DateTime.Now.Ticks) / 10000) && checkUserBackTime())
            {
                jooshDlg.GetChild(0).GetChild(2).GetChild(4).gameObject.SetActive(false);
                jooshDlg.GetChild(0).GetChild(2).GetChild(5).gameObject.SetActive(false);
                jooshDlg.GetChild(0).GetChild(2).GetChild(6).gameObject.SetActive(true);
            }
            else//limitGife
            {
                diableLimitGift("SstimttShhrr");
            }
        }
    }
    /// <summary>
    /// Sets `state` to 105 instead of restoring `tempState`.
    /// </summary>
    public void hidJoosh()
    {
        state = 105;
        jooshDlg.gameObject.SetActive(false);
        PlaySound(allaudio[10]);
    }
    /// <summary>
    /// Handles the drink dialog buttons by id. Id 3 needs `enrg` of at least 2 and opens
    /// `ShwMozu(2, "")`, but does not deduct `enrg` here. Id 2 spends one `shrbaat`. Id 4 succeeds
    /// at no cost. Id 1 spends 100 from `xRvC`. Id 0 calls `inV(2)`. Ids 2, 4 and 1 (when
    /// affordable) run the shared success block.
    /// </summary>
    public void BuyYakh(int buttunID)
    {
        bool succes = false;
        if (buttunID == 3)
        {
            if (enrg >= 2)
            {
                hidJoosh();
                ShwMozu(2, "");
            }
            else
            {
                ErrorText("شاخه گل کافی ندارید!");
                // `state` is still 101 from `opnJoosh` on this path, so `opnEnergy(101)` passes
                // its state check. It opens only if `enrg` is below 7.
                opnEnergy(101);
            }
        }
        if (buttunID == 2)
        {
            shrbaat--;
            PlayerPrefs.SetInt("ZBvBshrbb", shrbaat);
            succes = true;
        }
        if (buttunID == 4)
        {
            succes = true;
        }
        if (buttunID == 1)
        {
            // A threshold of 110 for a cost of 100 means the shown balance (`xRvC - 10`) must be
            // at least 100. For example, 110 leaves 10 stored, which displays as 0.
            if (xRvC >= 110)
            {
                xRvC -= 100;
                // The balance is written twice: encoded under "lxRvCl" and as the displayed value
                // under "lxRvClFk".
                PlayerPrefs.SetString("lxRvCl", encoood(xRvC.ToString()));
                PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
                GoalGrp.GetChild(3).GetComponentInChildren<UnityEngine.UI.Text>().text = (xRvC - 10).ToString();
                PlayerPrefs.SetInt("SrvByYakh", PlayerPrefs.GetInt("SrvByYakh", 0) + 1);
                succes = true;
            }
            else
            {
                ErrorText("سکه کافی ندارید!");
                enterShop(101);
            }
        }
        if (buttunID == 0)
        {
            PlaySound(allaudio[11]);
            inV(2);
        }
        // Success resets `dama` to 0. It then applies the same reset to the three copies of the
        // meter: hidden child, stopped animator, empty fill, swapped sprite and green color. The
        // character is set back to "Famil_norm".
        if (succes)
        {
            dama = 0;
            PlayerPrefs.SetInt("HQOdmm", dama);
            PlaySound(allaudio[24]);
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(0).gameObject.SetActive(false);
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(false);
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetComponent<Animator>().enabled = false;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Animator>().enabled = false;
            wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(false);
            wnPr.GetChild(0).GetChild(1).GetChild(6).GetComponent<Animator>().enabled = false;
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Image>().fillAmount = dama * 0.33f;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Image>().fillAmount = dama * 0.33f;
            wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(1).GetComponent<UnityEngine.UI.Image>().fillAmount = dama * 0.33f;
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite;
            wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(2).GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite;
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Image>().color = Color.green;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Image>().color = Color.green;
            wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(1).GetComponent<UnityEngine.UI.Image>().color = Color.green;

            familTrigrTmp = "Famil_norm";
            FamilCurrnt.GetComponent<Animator>().SetTrigger("Famil_norm");
            GameObject.Find("Effect").GetComponent<ParticleSystem>().transform.position = BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(1).position;
            GameObject.Find("Effect").GetComponent<ParticleSystem>().Play();
            hidJoosh();
        }
    }
    /// <summary>
    /// Regenerates `enrg` by one unit per 2,100,000 ms (35 minutes) while it is below 7, then
    /// refreshes the booster label. For example, 5,000,000 ms elapsed adds 2 units and moves the
    /// start time forward by 4,200,000. The remaining 800,000 ms then counts toward the next unit.
    /// </summary>
    private void chkEnrgy()
    {
        if (enrg < 7)
        {
            if (PlayerPrefs.HasKey("TmEnrSttt"))
            {
                // If "TmEnrSttt" is missing, the current time is stored, but `enrStrtTm` keeps its
                // existing field value for this call.
                enrStrtTm = Convert.ToInt64(PlayerPrefs.GetString("TmEnrSttt", ((System.DateTime.Now.Ticks) / 10000).ToString()));
            }
            else
            {
                PlayerPrefs.SetString("TmEnrSttt", ((System.DateTime.Now.Ticks) / 10000).ToString());
            }
            Debug.Log("enrg < 7 :" + enrg);
            // Any negative value is clamped to -1, and the regen clock restarts from now.
            if (enrg < 0)
            {
                enrg = -1;
                PlayerPrefs.SetInt("DsHsEnn", enrg);
                enrStrtTm = (System.DateTime.Now.Ticks) / 10000;
                PlayerPrefs.SetString("TmEnrSttt", enrStrtTm.ToString());
            }
            long difTmEnrg = ((System.DateTime.Now.Ticks) / 10000 - enrStrtTm);
            int plsEnr = (int)(difTmEnrg / 2100000);
            enrg += plsEnr;
            PlayerPrefs.SetInt("DsHsEnn", enrg);
            if (difTmEnrg > 2100000)
            {
                enrStrtTm += plsEnr * 2100000;
                PlayerPrefs.SetString("TmEnrSttt", enrStrtTm.ToString());
            }
            // Overshooting 7, for example after a long absence or a clock change, clamps to 7 and
            // restarts the clock.
            if (enrg > 7)
            {
                Debug.Log("Time Problem Or bigerDifferTime => edit energ=7");
                enrg = 7;
                PlayerPrefs.SetInt("DsHsEnn", enrg);
                enrStrtTm = ((System.DateTime.Now.Ticks) / 10000);
                PlayerPrefs.SetString("TmEnrSttt", enrStrtTm.ToString());
            }
        }

        BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = enrg.ToString();

        // At 7 or more the countdown child is hidden. Values above 10 (when `fsl` > 1) or above 15
        // (when `fsl` <= 1) are forced back to 7, with a fresh start time.
        if (enrg >= 7)
        {
            BoostrDlg.transform.GetChild(2).GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text = "";
            BoostrDlg.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
            if (enrg > 10 && fsl > 1 || enrg > 15 && fsl <= 1)
            {
                Debug.Log("Hack? => edit energ=7");
                enrg = 7;
                PlayerPrefs.SetInt("DsHsEnn", enrg);
                enrStrtTm = (System.DateTime.Now.Ticks) / 10000;
                PlayerPrefs.SetString("TmEnrSttt", enrStrtTm.ToString());
                BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = enrg.ToString();
            }
        }
        else
        {
            BoostrDlg.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Opens the energy dialog only when `state` matches `fromState` and `enrg` is below 7. Because
    /// it overwrites `tempState`, opening it from the drink dialog makes `hidEnergy` restore 101.
    /// </summary>
    public void opnEnergy(int fromState)
    {
        GoalGrp.GetChild(11).GetChild(0).gameObject.SetActive(false);
        if (state == fromState && enrg < 7)
        {
            PlaySound(allaudio[11]);
            tempState = state;
            state = 101;
            enrgDlg.gameObject.SetActive(true);
            enrgDlg.transform.GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text = (xRvC - 10).ToString();
            enrgDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text = enrg.ToString();
            enrgDlg.transform.GetChild(0).GetChild(2).GetComponent<UnityEngine.UI.Text>().text = Fa.faConvert("دریافت شاخه گل در :  ");
            CheckVdEnable();
        }
    }
    /// <summary>
    /// Returns to the state that was saved when the dialog opened.
    /// </summary>
    public void hidEnergy()
    {
        state = tempState;
        enrgDlg.gameObject.SetActive(false);
        PlaySound(allaudio[10]);
    }
    /// <summary>
    /// Refills energy either through `inV(1)` or by paying 600 from `xRvC`. Paying requires 610, so
    /// the shown balance must be at least 600. A purchase sets `enrg` to exactly 7, restarts the
    /// regen clock, and updates every label that shows energy or the balance. The "SrvByEnrr"
    /// counter goes up by one.
    /// </summary>
    public void GetEnrg(bool vidClick)
    {
        if (enrg < 7)
        {
            PlaySound(allaudio[11]);
            if (vidClick)
            {
                // This plays the same clip as the line above, so it sounds twice.
                PlaySound(allaudio[11]);
                inV(1);
            }
            else
            {
                if (xRvC >= 610)
                {
                    PlaySound(allaudio[24]);
                    xRvC -= 600;
                    PlayerPrefs.SetString("lxRvCl", encoood(xRvC.ToString()));
                    PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
                    enrg = 7;
                    PlayerPrefs.SetInt("DsHsEnn", enrg);
                    enrStrtTm = (System.DateTime.Now.Ticks) / 10000;
                    PlayerPrefs.SetString("TmEnrSttt", enrStrtTm.ToString());
                    BoostrDlg.transform.GetChild(2).GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text = "";
                    BoostrDlg.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
                    enrgDlg.transform.GetChild(0).GetChild(2).GetComponent<UnityEngine.UI.Text>().text = Fa.faConvert("کامل شد");
                    enrgDlg.transform.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "";

                    GoalGrp.GetChild(3).GetComponentInChildren<UnityEngine.UI.Text>().text = (xRvC - 10).ToString();
                    BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = enrg.ToString();
                    jooshDlg.GetChild(0).GetChild(3).GetChild(3).GetComponentInChildren<UnityEngine.UI.Text>().text = enrg.ToString();
                    enrgDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text = enrg.ToString();
                    enrgDlg.transform.GetChild(1).GetComponentInChildren<UnityEngine.UI.Text>().text = (xRvC - 10).ToString();
                    PlayerPrefs.SetInt("SrvByEnrr", PlayerPrefs.GetInt("SrvByEnrr", 0) + 1);
                    GameObject.Find("Effect").GetComponent<ParticleSystem>().transform.position = BoostrDlg.transform.GetChild(2).position;
                    GameObject.Find("Effect").GetComponent<ParticleSystem>().Play();
                    hidEnergy();
                }
                else
                {
                    ErrorText("سکه کافی ندارید!");
                    enterShop(101);
                }
            }
        }
        else
        {
            ErrorText("شاخه گل ها کامل هست");
        }
    }
	/// <summary>
	/// Enters the "Khoone" scene when the "KKKonePermis" pref is positive; `GetInt` returns 0 when
	/// the key is absent. Otherwise it shows an info dialog with `state` 100.
	/// </summary>
	public void opnDecor()
    {
        PlaySound(allaudio[11]);
        if (PlayerPrefs.GetInt("KKKonePermis") > 0)
        {
            PlayerPrefs.SetString("khoone_ComeFrom", "Scene1");
            Cvr.SetActive(true);//image Q black
            Cvr.GetComponent<Animator>().SetTrigger("Qclose");
            ChangeScene("Khoone");
        }
        else
        {
            WnItDlog.gameObject.SetActive(true);
            WnItDlog.GetChild(0).gameObject.SetActive(false);//kart
            OpnChallengDlog();
            state = 100;
            WnItDlog.GetChild(0).GetChild(0).gameObject.SetActive(false);//icon
            WnItDlog.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = Fa.faConvert("با بلیط طلایی وارد خانه هوشنگ و اکرم شوید\nو دکوراسیون خانه آنها را تکمیل کنید\nتا برای زندگی عاشقانه آنها آماده شود");
            WnItDlog.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
            WnItDlog.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
            WnItDlog.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(true);//Akram
            WnItDlog.GetChild(0).GetChild(2).gameObject.SetActive(false);
            WnItDlog.GetChild(0).GetChild(3).gameObject.SetActive(false);
            WnItDlog.GetChild(0).GetChild(4).gameObject.SetActive(true);
            WnItDlog.GetChild(0).GetChild(6).gameObject.SetActive(true);
            WnItDlog.GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(false);
            WnItDlog.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
            WnItDlog.GetChild(0).GetChild(5).GetChild(2).gameObject.SetActive(true);
            // Clearing listeners before adding one keeps repeated opens from stacking OK handlers.
            WnItDlog.GetChild(0).GetChild(4).GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
            WnItDlog.GetChild(0).GetChild(4).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate 
            {
                WnItDlog.gameObject.SetActive(false);
                state = 0;
            });//BtnOk
        }
    }
}
