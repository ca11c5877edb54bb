/*
 * Runs a multi-step challenge whose stage rises with each win and drops when the win streak is
 * lost, giving a cumulative gift set per stage. LoadOnceAtStart restores the stored step and
 * deadline, and on a first run it opens a two-page intro in the shared dialog. plusChallngItem and
 * checkChalleng_Steps move the step after wins and losses, and UpdateChallengIcon_AftrWin animates
 * the icon change. At the deadline the base countdown calls OnEnd_ChallengTime, which shows the
 * closing dialog and removes this object. Step values index stepsIcon, so they must stay within
 * its length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
public class Badbadak : Challengs

{
    [SerializeField] private GameObject introShwPref;
    private GameObject introShw;
    void Awake()
    {
        // Awake runs before LoadOnceAtStart, so on a first run StartChalleng uses this 49-hour
        // length: 48 × 3,600,000 + 3,600,000 = 176,400,000 ms.
        challngMaxTime = 176400000;//2days + 1hour in miliSeconds
    }
    override public IEnumerator LoadOnceAtStart(bool firstTime, Transform parentTmp, int siblingBase)
    {
        this.parentTmp = parentTmp;
        if (firstTime)
        {
            StartChalleng();
        }

        // On a first run StartChalleng has already saved step 0, so this read works for fresh and
        // resumed challenges alike. The stored time is the deadline in milliseconds.
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        if (PlayerPrefs.HasKey(keyBase + "timSt"))
        {
            challngStrtTm = Convert.ToInt64(PlayerPrefs.GetString(keyBase + "timSt", (System.DateTime.Now.Ticks / 10000).ToString()));
        }


        iconStep.GetComponent<Image>().sprite = stepsIcon[step];
        if (firstTime)
        {
            EnableChallng_ParntAndState(500);
            // Onclick_Challeng binds the base close listeners, and the lines after it then replace
            // the fourth button's listener for the intro.
            yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
            Onclick_Challeng();
            // The intro shows page child 1 and hides the close button. The fourth button's first
            // click swaps to the second page and rebinds the button, and its second click closes
            // the dialog.
            EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("شروع");


            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                // Copied when the first page is left, so closing restores the state from before
                // the dialog opened even if stateEnter changes later.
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
        introShw = Instantiate(introShwPref);
        introShw.name = introShwPref.name;
        introShw.transform.SetParent(MoarefiDlg, false);
        GameMngr.EnableChallng_UiTask(true, gameObject.name.Split('_')[0], null);

    }


    override public IEnumerator UpdateChallengIcon_AftrWin(int situation)
    {
        // Animates only for situations 1 and 10, and only when the step rose since the last
        // animation. Every other call just shows the current step's icon.
        if (situation == 1 || situation == 10)
        {
            if (step > befrStep)
            {
                iconStep.GetComponent<Image>().sprite = stepsIcon[befrStep];
                befrStep = step;
                PlayerPrefs.SetInt(keyBase + "BfrStp", befrStep);
                // The shared delay staggers challenge animations: with a shared value of 0, this
                // waits 0.12 s and sets 1.12 s for the next challenge.
                delayTmp = GameMngr.Get_challng_EffDelay() + 0.12f;
                GameMngr.Set_challng_EffDelay(delayTmp + 1f);
                yield return new WaitForSeconds(delayTmp);
                // Child 6 is shown for 0.88 s: first with the old icon for 0.33 s, then with the
                // new one for 0.55 s.
                transform.GetChild(6).gameObject.SetActive(true);
                GameMngr.playEventSound(plus, 3, 0);
                yield return new WaitForSeconds(0.33f);
                iconStep.GetComponent<Image>().sprite = stepsIcon[step];
                yield return new WaitForSeconds(0.55f);
                transform.GetChild(6).gameObject.SetActive(false);
                yield break;
            }
        }
        iconStep.GetComponent<Image>().sprite = stepsIcon[step];
    }

    public override (bool enablePermission_parnt, bool enableIcon) ChallengePermission(string gameTyp, string mozuatLevel, int situation)
    {
        // The parent area is always allowed, but the icon may move only for situation 1.
        return (true, situation == 1);
    }

    protected override void updateForsatUi(Transform parent)
    {
        parent.GetComponent<Text>().text = "اگه مرحله رو نبری، تمام جوایز بادبادک رو از دست میدی! ";
        // Shows the icon the next win would reach, capped at the last one; with four icons, step 3
        // shows icon 3 again.
        if (step < (stepsIcon.Length - 1))
        {
            forsatUi.transform.GetChild(1).GetComponent<Image>().sprite = stepsIcon[step + 1];
        }
        else
        {
            forsatUi.transform.GetChild(1).GetComponent<Image>().sprite = stepsIcon[stepsIcon.Length - 1];
        }
    }

    public override void plusChallngItem()
    {
        // A temporary win streak of zero marks the first win, so the step jumps to 1. Otherwise
        // the step rises by one unless it is already at the last icon index.
        if (GameMngr.Get_challng_winStreakTmp() == 0) { step = 1; } else { PlusStep(step < stepsIcon.Length - 1); }


        PlayerPrefs.SetInt(keyBase + "Stp", step);
        GameMngr.enableChallengGift(false, null, GiftBaseStep(step));

    }


    public override void checkChalleng_Steps()
    {
        ChengeParent_Icon(null, -1);
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        // A broken win streak loses every stage, so the step is reset and saved as 0.
        if (GameMngr.Get_challng_winStreak() == 0)
        {
            step = 0;
            PlayerPrefs.SetInt(keyBase + "Stp", step);
            iconStep.GetComponent<Image>().sprite = stepsIcon[step];
        }
        GameMngr.enableChallengGift(false, null, GiftBaseStep(step));

    }
    override public void Onclick_Challeng()
    {
        base.Onclick_Challeng();
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        EventDlg.GetChild(0).gameObject.SetActive(true);
        GameMngr.playEventSound(music, 1, 0);
        // Path child n stays visible only while step < n, so each reached stage hides one more
        // item. Marker child 0 then moves to the spot for the current step; steps above 3 leave it
        // where it was.
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive((step < 1));
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive((step < 2));
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive((step < 3));

        if (step == 0)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-275, -290);
        }
        else if (step == 1)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-250, -65);
        }
        else if (step == 2)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-110, 0);
        }
        else if (step == 3)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(70, 110);
        }
    }

    override public IEnumerator OnEnd_ChallengTime()
    {
        // State 501 is set before the first yield, and Update does not run updateTime in that
        // state, so the countdown cannot start this coroutine again.
        EnableChallng_ParntAndState(501);

        yield return new WaitForSeconds(GameMngr.Get_delayShwTik());

        // Onclick_Challeng binds its close listeners first. The base coroutine started below runs
        // to its first yield at once and replaces them with listeners that destroy the dialog and
        // this challenge.
        Onclick_Challeng();

        GameMngr.enableChallengGift(false, null, GiftBaseStep(0));

        StartCoroutine(base.OnEnd_ChallengTime());
        GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);

        EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = Fa.faConvert("تمام");

        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("پایان");

        Destroy(introShw.gameObject);


    }


    protected override string GiftBaseStep(int stepTmp)
    {
        // Gifts are joined by '+', and an entry may carry details after '@'. Steps 1 to 3 each add
        // one gift, and any other step returns an empty string.
        if (stepTmp == 0)
        {
            return "enabl_kmk_Hazf@dis+enabl_boster_Shans@dis+enabl_Zaman_AllQu@dis";
        }
        else if (stepTmp == 1)
        {
            return "enabl_kmk_Hazf";
        }
        else if (stepTmp == 2)
        {
            return "enabl_kmk_Hazf+enabl_Zaman_AllQu";
        }
        else if (stepTmp == 3)
        {
            return "enabl_kmk_Hazf+enabl_Zaman_AllQu+enabl_boster_Shans";
        }
        return "";
    }

    protected override string Get_notifyTx()
    {
        return "جوایز بادبادک رو از دست نده+notify_badbadak";
    }


}
