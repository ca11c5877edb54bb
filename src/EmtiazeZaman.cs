/*
 * Runs a timed, stepped collection challenge. Points earned from a combo value add up toward a
 * per-step target. Reaching the target advances a step and hands out a reward, and a deadline
 * closes the challenge. Progress, step, previous step, baseline and start time are kept in
 * PlayerPrefs under keyBase-prefixed keys, so methods reload step from storage rather than
 * trusting the field. LoadOnceAtStart restores that state and, on a first run, opens the intro
 * dialog. checkChalleng_Steps decides when to start OnEnd_ChallengTime, which reopens the dialog
 * through Onclick_Challeng and then animates either the step advance or the close. A second class
 * counts down to a stored end time every frame and passes its key to GameMngr once the time runs
 * out.
 */
using Google.Play.Review;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EmtiazZaman : Challengs
{
    /// <summary>
    /// Target count for the step being shown, recomputed by challng_Item_step before use;
    /// updateForsatUi reads whatever value checkChalleng_Steps, Onclick_Challeng or
    /// OnEnd_ChallengTime last left here.
    /// </summary>
    int needstepItem;
    [SerializeField] AudioClip barEff;

    private void Awake()
    {
        // 49 hours in milliseconds: 49 * 3,600,000 = 176,400,000, which still fits in an int.
        challngMaxTime = 49 * 60 * 60 * 1000;
    }
    public override IEnumerator LoadOnceAtStart(bool firstTime, Transform parentTmp, int siblingBase)
    {
        this.parentTmp = parentTmp;
        if (firstTime)
        {
            StartChalleng();
        }
        // Missing keys read as 0, so a fresh challenge starts at step 0 with no items.
        step = PlayerPrefs.GetInt(keyBase + "Stp");
        itemCount = PlayerPrefs.GetInt(keyBase + "Scorrr");
        // The time is stored as a millisecond string; Convert.ToInt64 throws FormatException if
        // the stored text is not numeric, and when the key is absent the field keeps its previous
        // value.
        if (PlayerPrefs.HasKey(keyBase + "timSt")) { challngStrtTm = Convert.ToInt64(PlayerPrefs.GetString(keyBase + "timSt", (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString())); }
        // stepsIcon must hold an entry for every persisted step value or this index throws.
        iconStep.GetComponent<Image>().sprite = stepsIcon[step];
        if (firstTime)
        {
            EnableChallng_ParntAndState(500);
            // The dialog opens only after the manager's shared delay, so the UI state set just
            // above has taken effect first.
            yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
            Onclick_Challeng();
            EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("شروع");
            // Listeners are cleared before rewiring so each press runs only the current stage's
            // action, not handlers left from earlier opens.
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
                // stateEnter is copied at the moment of the first press, and the second press
                // applies that copy rather than a later value.
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true); int stateTmp = stateEnter;
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("بریم انجامش بدیم");
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
                {
                    EventDlg.gameObject.SetActive(false); GameMngr.setState(stateTmp); GameMngr.playEventSound(null, 0, 0);
                    GameMngr.ActivateChallenges();
                });
                OnClickGiftBox(3, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7), 0);
                // GiftBoxDisable is invoked by name after 2 seconds, so renaming that method would
                // silently stop this call.
                Invoke("GiftBoxDisable", 2);
            });
        }
        // Uses the object name up to its first underscore as the challenge identifier, on both
        // first and later loads.
        GameMngr.EnableChallng_UiTask(true, gameObject.name.Split('_')[0], null);
    }
    public override IEnumerator UpdateChallengIcon_AftrWin(int situation)
    {
        if (situation == 0 || situation == 10)
        {
            // itemCountBfr is the last total already animated; the "+combo" badge plays only when
            // the saved total has grown past it and the combo is positive.
            if (itemCount > itemCountBfr && GameMngr.Get_comboZamanTmp() > 0)
            {
                itemCountBfr = itemCount;
                PlayerPrefs.SetInt(keyBase + "Scorrr_Bfr", itemCountBfr);
                // The manager holds one shared delay; each challenge takes the current value and
                // pushes it 1 s later, so several badges play one after another instead of
                // overlapping.
                delayTmp = GameMngr.Get_challng_EffDelay();
                GameMngr.Set_challng_EffDelay(delayTmp + 1f);
                yield return new WaitForSeconds(delayTmp);
                transform.GetChild(3).gameObject.SetActive(true);
                transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "+" + GameMngr.Get_comboZamanTmp();
                GameMngr.playEventSound(plus, 3);
                yield return new WaitForSeconds(1f);
                transform.GetChild(3).gameObject.SetActive(false);
                // Leaving here skips the sprite refresh below, which then runs only when no badge
                // was shown.
                yield break;
            }
        }
        iconStep.GetComponent<Image>().sprite = stepsIcon[step];
    }
    public override (bool enablePermission_parnt, bool enableIcon) ChallengePermission(string gameTyp, string mozuatLevel, int situation)
    {
        // The parent is enabled only for these two game types, and the icon flag is always false.
        return (gameTyp == "Mamooli" || gameTyp == "Muuuusahk", false);
    }
    protected override void updateForsatUi(Transform parent)
    {
        if (GameMngr.Get_comboZamanTmp() > 0)
        {
            // The warning text depends on whether a combo is pending, that is, whether a loss
            // would cost points not yet committed.
            parent.GetComponent<Text>().text = "اگه ببازی امتیازاتی که بدست آوردی از دست میدی!";
        }
        else
        {
            parent.GetComponent<Text>().text = "اگه ببازی ممکنه جایزه رو بدست نیاری!";
        }
        // Previews the pending combo on top of committed items: itemCount 7, combo 2, target 10
        // gives fill 0.9 and "9 / 10".
        forsatUi.transform.GetChild(1).GetComponent<Image>().fillAmount = (float)(itemCount + GameMngr.Get_comboZamanTmp()) / (float)needstepItem;
        forsatUi.transform.GetChild(2).GetComponent<Text>().text = (itemCount + GameMngr.Get_comboZamanTmp()) + " / " + needstepItem;
        forsatUi.transform.GetChild(3).GetComponent<Image>().sprite = stepsIcon[step];
    }
    public override void plusChallngItem()
    {
        // Commits the same combo that updateForsatUi previewed and saves it right away.
        itemCount += GameMngr.Get_comboZamanTmp();
        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
    }
    public override void checkChalleng_Steps()
    {
        ChengeParent_Icon(null);
        step = PlayerPrefs.GetInt(keyBase + "Stp");
        needstepItem = challng_Item_step(step);
        // A value of zero or below means the current time has passed the stored millisecond mark,
        // so the deadline counts as reached.
        differUnlk = challngStrtTm - DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        // The end routine runs either when the step target is met or when time is up.
        if (itemCount >= needstepItem || differUnlk <= 0)
        {
            // It starts only while the game state is 0 and the help flag is not set; otherwise the
            // check waits for a later call.
            if (GameMngr.getGameState() == 0 && !GameMngr.Get_HlpOvred())
            {
                StartCoroutine(OnEnd_ChallengTime());
            }
        }
    }
    public override void Onclick_Challeng()
    {
        base.Onclick_Challeng();
        step = PlayerPrefs.GetInt(keyBase + "Stp");
        befrStep = PlayerPrefs.GetInt(keyBase + "BfrStp");
        // The dialog shows progress against the previous step's target, because OnEnd_ChallengTime
        // updates befrStep only after its reward animation.
        needstepItem = challng_Item_step(befrStep);
        GameMngr.playEventSound(music, 1);
        EventDlg.GetChild(0).gameObject.SetActive(true);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>().fillAmount = (float)itemCount / (float)needstepItem;
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetComponent<Text>().text = itemCount + " / " + needstepItem;
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().sprite = stepsIcon[befrStep];
        // Turns on one marker for each completed step, up to four: befrStep 2 shows the first two.
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(0).gameObject.SetActive(befrStep > 0);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(1).gameObject.SetActive(befrStep > 1);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(2).gameObject.SetActive(befrStep > 2);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(3).gameObject.SetActive(befrStep > 3);
        // Sizes and positions the image for each step from 0 to 4; any other value leaves the last
        // layout in place.
        if (befrStep == 0)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-45, -70);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(70, 121);
        }
        else if (befrStep == 1)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-45, -70);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(105, 181);
        }
        else if (befrStep == 2)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-45, -70);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(157, 271);
        }
        else if (befrStep == 3)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-33, -125);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(235, 406);
        }
        else if (befrStep == 4)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-23, -249);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(352, 609);
        }

        GiftInBoxObj = EventDlg.GetChild(0).GetChild(0).GetChild(6);
        if (GiftInBoxObj.childCount > 0) { GiftInBoxObj.GetChild(0).gameObject.SetActive(false); }
        // Each of the four gift-box buttons passes its own index to OnClickGiftBox; clearing first
        // keeps repeated opens from stacking handlers.
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClickGiftBox(0, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7), 0);
        });
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClickGiftBox(1, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7), 0);
        });
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClickGiftBox(2, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7), 0);
        });
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(3).GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClickGiftBox(3, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(7), 0);
        });

    }
    public void plusItem_test()
    {
        // Resetting the shared delay to zero makes the badge animation start at once, and it still
        // shows only if a combo is pending.
        GameMngr.Set_challng_EffDelay(0);

        itemCount++;
        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
        StartCoroutine(UpdateChallengIcon_AftrWin(0));

    }
    public override IEnumerator OnEnd_ChallengTime()
    {
        step = PlayerPrefs.GetInt(keyBase + "Stp");
        EnableChallng_ParntAndState(501);
        yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
        Onclick_Challeng();
        // Hides the action button and one panel while the result animates; each branch below turns
        // them back on.
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);

        needstepItem = challng_Item_step(step);
        // The check uses the freshly loaded step's target, so 10 items at step 0 are enough to
        // advance.
        if (itemCount >= needstepItem)
        {
            // Count and baseline both go back to 0 before the step changes, so the next step's
            // progress starts empty.
            itemCount = 0;
            PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
            itemCountBfr = itemCount;
            PlayerPrefs.SetInt(keyBase + "Scorrr_Bfr", itemCountBfr);
            EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("win");
            PlusStep(true);
            // The advanced step is saved immediately, before the delays that follow, so leaving
            // mid-animation keeps the new step.
            PlayerPrefs.SetInt(keyBase + "Stp", step);
            GameMngr.playEventSound(barEff, 3);

            // These layouts are for the step just reached and differ slightly in position from the
            // Onclick_Challeng ones for steps 1, 2 and 4.
            if (step == 1)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-65, -70);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(105, 181);
            }
            else if (step == 2)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-65, -85);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(157, 271);
            }
            else if (step == 3)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-33, -125);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(235, 406);
            }
            else if (step == 4)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-21, -244);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(352, 609);
            }
            // More icons mean a further step exists, so the dialog resets for it; otherwise the
            // challenge ends.
            if (step < stepsIcon.Length)
            {
                yield return new WaitForSeconds(3.8f);
                // befrStep still holds the step just finished here, so the gift shows that step's
                // icon together with the reward for the new step.
                GameMngr.enableChallengGift(true, stepsIcon[befrStep], GiftBaseStep(step));
                GameMngr.playEventSound(giftOpen, 3);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).gameObject.SetActive(false);
                yield return new WaitForSeconds(.5f);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).gameObject.SetActive(true);
                needstepItem = challng_Item_step(step);
                iconStep.GetComponent<Image>().sprite = stepsIcon[step];
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().sprite = stepsIcon[step];
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>().fillAmount = 0;
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetComponent<Text>().text = 0 + " / " + needstepItem;
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
            }
            else
            {
                // The final branch runs the base end routine and updates the active challenges,
                // then shows the last reward after the same 3.8 s wait.
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("پایان");
                StartCoroutine(base.OnEnd_ChallengTime());
                GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);
                yield return new WaitForSeconds(3.8f);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).gameObject.SetActive(false);
                GameMngr.enableChallengGift(true, stepsIcon[befrStep], GiftBaseStep(step));
                GameMngr.playEventSound(giftOpen, 3);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = Fa.faConvert("تمام");
            }
            // befrStep catches up with step only after the reward animation, which is what
            // Onclick_Challeng reads on later opens.
            befrStep = step;
            PlayerPrefs.SetInt(keyBase + "BfrStp", befrStep);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(0).gameObject.SetActive(step > 0);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(1).gameObject.SetActive(step > 1);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(2).gameObject.SetActive(step > 2);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(3).gameObject.SetActive(step > 3);
        }
        else
        {
            // The deadline passed without reaching the target, so the challenge ends with no step
            // advance and no reward.
            StartCoroutine(base.OnEnd_ChallengTime());
            GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);
            EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = Fa.faConvert("تمام");
            yield return new WaitForSeconds(2);
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("پایان");
            yield break;
        }
    }
    int challng_Item_step(int step)
    {
        // Items needed per step: 0 needs 10, 1 needs 15, 2 and every higher step need 20, and a
        // negative step gives 0.
        if (step == 0)
        {
            return 10;
        }
        else if (step == 1)
        {
            return 15;
        }
        else if (step == 2)
        {
            return 20;
        }
        else if (step >= 3)
        {
            return 20;
        }
        else { return 0; }
    }
    /// <summary>
    /// Rewards use the form name@count, joined by '+', for reaching steps 1 to 4; every other step
    /// gets an empty string.
    /// </summary>
    protected override string GiftBaseStep(int stepTmp)
    {

        if (stepTmp == 1)
        {
            return "coin@20";
        }
        else if (stepTmp == 2)
        {
            return "kmk_Zaman@1+gol@1";
        }
        else if (stepTmp == 3)
        {
            return "booster_Shans@1+sharbat@1";
        }
        else if (stepTmp == 4)
        {
            return "gol@2+booster_Separ@1+kmk_Hazf@1";
        }
        return "";
    }
    protected override string Get_notifyTx()
    {
        // Returns the message text and a key joined by '+'.
        return "بی بی رو نجات بده+notify_telesm";
    }

}

/// <summary>
/// Shows the time left until a millisecond mark stored in PlayerPrefs under endtime_keyPref, and
/// reports the key to GameMngr when that time has passed.
/// </summary>
public class GiftTimeUpdate : MonoBehaviour
{
    long differUnlk;
    long nowMili;
    long elapsedDays;
    long elapsedHours;
    long elapsedMinutes;
    long elapsedSeconds;
    readonly string dyStr = Fa.faConvert("روز  ");
    readonly string hrsStr = Fa.faConvert("ساعت  ");
    readonly string minStr = Fa.faConvert("دقیقه ");
    readonly string secStr = Fa.faConvert("ثانیه");
    string timForm;
    [SerializeField] string endtime_keyPref;
    [SerializeField] GameManagerScript GameMngr;

    private void Update()
    {
        nowMili = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        // A missing key defaults to the current time, so the difference is 0 and the expired
        // branch runs.
        differUnlk = Convert.ToInt64((PlayerPrefs.GetString(endtime_keyPref, nowMili.ToString()))) - nowMili;
        // Splits the milliseconds into units: 90,061,000 gives 1 day, 1 hour, 1 minute and 1
        // second.
        elapsedDays = differUnlk / (24 * 60 * 60 * 1000);
        differUnlk = differUnlk % (24 * 60 * 60 * 1000);
        elapsedHours = differUnlk / (60 * 60 * 1000);
        differUnlk = differUnlk % (60 * 60 * 1000);
        elapsedMinutes = differUnlk / (60 * 1000);
        differUnlk = differUnlk % (60 * 1000);
        elapsedSeconds = differUnlk / 1000;
        // Only the two largest non-zero units are shown, with each label placed before its number.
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
            GameMngr.diableLimitGift(endtime_keyPref);
            timForm = "";
            print("unlimit Item End");
        }
        transform.GetComponentInChildren<Text>().text = timForm;
    }
}
