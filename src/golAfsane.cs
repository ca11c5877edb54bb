/*
 * Runs a step-based timed challenge. The step is saved in PlayerPrefs under keyBase + "Stp", is
 * shown through the matching stepsIcon sprite, and is turned by GiftBaseStep into a gift string
 * that goes to GameMngr.enableChallengGift. LoadOnceAtStart restores the saved state and, on the
 * first run, opens a two-stage dialog. plusChallngItem raises the step after a win,
 * checkChalleng_Steps sets it back to 0 when the win streak is zero, and
 * UpdateChallengIcon_AftrWin animates the icon from befrStep up to step. OnEnd_ChallengTime shows
 * the dialog in its ended form.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class GolAfsane : Challengs
{
   
    private void Awake()
    {
        challngMaxTime = 176400000;
    }

    public override IEnumerator LoadOnceAtStart(bool firstTime, Transform parentTmp, int siblingBase)
    {
        this.parentTmp = parentTmp;
        if (firstTime)
        {
            StartChalleng();
        }
        //این کدا مهمه
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);

        // The start time is stored as a string of milliseconds (Ticks / 10000). HasKey is checked
        // first, so the fallback default is never used, and challngStrtTm is left unchanged when
        // no value was saved.
        if (PlayerPrefs.HasKey(keyBase + "timSt"))
            challngStrtTm = System.Convert.ToInt64(PlayerPrefs.GetString(keyBase + "timSt", (System.DateTime.Now.Ticks / 10000).ToString()));

        // A saved step outside the bounds of stepsIcon makes this index throw.
        iconStep.GetComponent<Image>().sprite = stepsIcon[step];

        
        if (firstTime)
        {
            EnableChallng_ParntAndState(500);
            yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
            Onclick_Challeng();
            EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);


            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("شروع");
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
            // The first click hides child 1, shows child 2/1 and binds a new listener, so the
            // dialog runs as an intro stage and then a confirm stage that closes it.
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                // stateEnter is copied at the first click, so the inner listener uses that value
                // even if stateEnter changes before the second click.
                int stateTmp = stateEnter;
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("بریم انجامش بدیم");
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
                {
                    EventDlg.gameObject.SetActive(false);
                    GameMngr.setState(stateTmp);
                    GameMngr.playEventSound(null, 0, 0);
                    GameMngr.ActivateChallenges();
                });
            });
        }

        // The challenge key is the GameObject name up to the first underscore; for example, "A_3"
        // gives "A".
        GameMngr.EnableChallng_UiTask(true, gameObject.name.Split('_')[0], null);
    }

    public override IEnumerator UpdateChallengIcon_AftrWin(int situation)
    {
        // Only situations 1 and 10 animate, and only when step has risen past befrStep; in every
        // other case the icon jumps straight to the current step.
        if (situation == 1 || situation == 10)
            if (step > befrStep)
            {
                iconStep.GetComponent<Image>().sprite = stepsIcon[befrStep];
                befrStep = step;
                PlayerPrefs.SetInt(keyBase + "BfrStp", befrStep);

                // Each animating challenge waits the shared delay plus 0.12s and then pushes the
                // shared delay 1s later, so effects play in sequence. For example, with a shared
                // delay of 0 this one waits 0.12s and the next sees 1.12 and waits 1.24s.
                delayTmp = GameMngr.Get_challng_EffDelay() + 0.12f;
                GameMngr.Set_challng_EffDelay(delayTmp + 1f);
                yield return new WaitForSeconds(delayTmp);

                transform.GetChild(6).gameObject.SetActive(true);
                GameMngr.playEventSound(plus, 3, 0);
                yield return new WaitForSeconds(.33f);
                iconStep.GetComponent<Image>().sprite = stepsIcon[step];
                yield return new WaitForSeconds(.55f);
                transform.GetChild(6).gameObject.SetActive(false);
                yield break;
            }

        iconStep.GetComponent<Image>().sprite = stepsIcon[step];
        yield break;
    }

    public override (bool, bool) ChallengePermission(string gameTyp, string mozuatLevel, int situation)
    {
        // Only situation 1 returns (true, true); every other situation returns (true, false).
        if (situation == 1)
            return (true, true);
        else
            return (true, false);
    }


    protected override void updateForsatUi(Transform parent)
    {
        parent.GetComponent<Text>().text = "اگه مرحله رو نبری، تمام جوایز گلدان رو از دست میدی! ";
        // Previews the icon of the next step, clamped to the last one. With four icons and step 3,
        // it shows index 3.
        if (step < stepsIcon.Length - 1)
            forsatUi.transform.GetChild(1).GetComponent<Image>().sprite = stepsIcon[step + 1];
        else
            forsatUi.transform.GetChild(1).GetComponent<Image>().sprite = stepsIcon[stepsIcon.Length - 1];
    }

    public override void plusChallngItem()
    {
        // A temporary win streak of zero restarts at step 1, not 0. Otherwise PlusStep is told
        // whether step is still below the last index.
        if (GameMngr.Get_challng_winStreakTmp() == 0)
            step = 1;
        else
            PlusStep(step < stepsIcon.Length - 1);

        PlayerPrefs.SetInt(keyBase + "Stp", step);

        GameMngr.enableChallengGift(false, null, GiftBaseStep(step));
    }

    public override void checkChalleng_Steps()
    {
        ChengeParent_Icon(null, -1);
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        // A win streak of zero clears the saved step and refreshes the icon before the gift string
        // is sent.
        if (GameMngr.Get_challng_winStreak() == 0)
        {
            step = 0;
            PlayerPrefs.SetInt(keyBase + "Stp", step);
            iconStep.GetComponent<Image>().sprite = stepsIcon[step];
        }
        GameMngr.enableChallengGift(false, null, GiftBaseStep( step));
    }

    /// <summary>
    /// Raises the saved step by one, clamped to the last icon, with no check of the win streak.
    /// </summary>
    public void PlusChalleng_Steps_test()
    {
        ChengeParent_Icon(null, -1);

        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        if (step < stepsIcon.Length - 1) step++;
        PlayerPrefs.SetInt(keyBase + "Stp", step);
        iconStep.GetComponent<Image>().sprite = stepsIcon[step];
        GameMngr.enableChallengGift(false, null, GiftBaseStep(step));
    }

    public override void Onclick_Challeng()
    {
        base.Onclick_Challeng();
        GameMngr.playEventSound(music, 1, 0);

        // Reloads the step from PlayerPrefs so the dialog shows the saved value.
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);

        EventDlg.GetChild(0).gameObject.SetActive(true);

        // For steps 0 to 3 exactly one of these four children is active; any other step leaves all
        // of them hidden.
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(step == 0);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(step == 1);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(step == 2);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive(step == 3);
              
    }

    public override IEnumerator OnEnd_ChallengTime()
    {
        EnableChallng_ParntAndState(501);

        //این خیلی مهمه
        yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
        Onclick_Challeng();
        
        EventDlg.GetComponent<Image>().color = Color.clear;
        // The step-0 string marks all three gifts with "@dis".
        GameMngr.enableChallengGift(false, null, GiftBaseStep(0));
        
        // The base coroutine is started but not awaited, so the text changes below run right after
        // it starts.
        StartCoroutine(base.OnEnd_ChallengTime());

        GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);

        EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = Fa.faConvert("تمام");
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("پایان");
    }



    protected override string GiftBaseStep(int stepTmp)
    {
        // Steps 1 to 3 turn on gifts cumulatively, each step adding one to the previous list.
        if (stepTmp == 0)
            return "enabl_plus_ccWin@dis+enabl_plus_ccWin_2@dis+enabl_gol_noMasraf@dis";
        else if (stepTmp == 1)
            return "enabl_plus_ccWin";
        else if (stepTmp == 2)
            return "enabl_plus_ccWin+enabl_plus_ccWin_2";
        else if (stepTmp == 3)
            return "enabl_plus_ccWin+enabl_plus_ccWin_2+enabl_gol_noMasraf";

        // Any step other than 0 to 3 gives an empty gift string.
        return "";
    }

    protected override string Get_notifyTx()
    {
        return ("عمر گل آرزو کوتاهه.." + "+notify_arezoo");

    }
}
