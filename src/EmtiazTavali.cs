/*
 * Runs a staged, time-limited score challenge. The pending combo value is added to a running
 * total, and when that total reaches the current stage goal, the goal is subtracted, the stage
 * advances and a coin reward is shown. Stage, total, last announced total, last shown stage and
 * the stored time all live in PlayerPrefs under keyBase-prefixed keys, so methods reread them
 * rather than trust the fields. LoadOnceAtStart restores this state and checkChalleng_Steps
 * decides when OnEnd_ChallengTime runs. Both the end coroutine and the first-time intro call
 * Onclick_Challeng to lay out the event dialog before changing it, and that dialog is reached only
 * by child-index paths, so its hierarchy order must not change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using ArabicSupport;
using System.Runtime.InteropServices;
using TMPro;

public class EmtiazTavali : Challengs
{
    /// <summary>
    /// Goal for the stage being displayed, from challng_Item_step. It is set in
    /// checkChalleng_Steps, Onclick_Challeng and OnEnd_ChallengTime, and updateForsatUi divides by
    /// it, so one of those must run first.
    /// </summary>
    int needstepItem;
    [SerializeField]
    AudioClip barEff;
    private void Awake()
    {
        // Sets the base class limit before any coroutine runs, since Awake precedes
        // LoadOnceAtStart.
        challngMaxTime = 176400000;
    }
    public override IEnumerator LoadOnceAtStart(bool firstTime, Transform parentTmp, int siblingBase)
    {
        // Kept before the first-time setup because StartChalleng and EnableChallng_ParntAndState
        // belong to the base class and may read it.
        this.parentTmp = parentTmp;
        if (firstTime)
        {
            StartChalleng();
        }
        // Stage and total are read after StartChalleng so a fresh start picks up whatever it
        // stored; missing keys read as 0.
        step = PlayerPrefs.GetInt(keyBase + "Stp");
        itemCount = PlayerPrefs.GetInt(keyBase + "Scorrr");
        if (PlayerPrefs.HasKey(keyBase + "timSt"))
        {
            // The stored string is read as milliseconds and later compared against the current
            // time in milliseconds. Its default is "now" but is never used, because the key is
            // checked first.
            challngStrtTm = System.Convert.ToInt64(PlayerPrefs.GetString(keyBase + "timSt", "" + DateTime.Now.Ticks / 10000));
        }
        iconStep.GetComponent<Image>().sprite = stepsIcon[step];
        if (firstTime)
        {
            EnableChallng_ParntAndState();

            // Waits the shared display delay so the dialog opens after the manager's own intro
            // timing.
            yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
            Onclick_Challeng();

            // The intro shows panel child 1 and hides child 2/1; the first button press swaps them
            // back.
            EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);

            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("شروع");
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
            // Two-stage button: the first press reveals the progress view and rebinds the same
            // button, so only the second press closes the dialog and starts play.
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(delegate
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);

                // Captured when the first press happens, so the second press restores the state
                // that was current then, even if stateEnter changes in between.
                int stateTmp = stateEnter;
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("بریم انجامش بدیم");
                // Clearing listeners before adding stops repeated presses from stacking callbacks
                // on the same button.
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(delegate
                {
                    EventDlg.gameObject.SetActive(false);
                    GameMngr.setState(stateTmp);
                    GameMngr.playEventSound();
                    GameMngr.ActivateChallenges();
                });

                // Opens the third gift box (index 2) as a preview, and GiftBoxDisable hides it
                // again two seconds later.
                OnClickGiftBox(2, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3), 0);
                Invoke("GiftBoxDisable", 2f);
            });
        }

        // Runs on every load, not just the first. The challenge id is the GameObject name up to
        // its first underscore, e.g. "EmtiazTavali_2" gives "EmtiazTavali".
        GameMngr.EnableChallng_UiTask(true, gameObject.name.Split('_')[0], null);
    }
    public override IEnumerator UpdateChallengIcon_AftrWin(int situation)
    {
        if (situation == 0 || situation == 10)
        {
            // Shows the "+N" popup only when the total grew past the last announced value and a
            // combo is pending, which keeps the same gain from being announced twice.
            if (itemCount > itemCountBfr && GameMngr.Get_comboTavaliTmp() > 0)
            {
                itemCountBfr = itemCount;
                // Persisted right away so a restart does not replay this popup.
                PlayerPrefs.SetInt(keyBase + "Scorrr_Bfr", itemCountBfr);

                delayTmp = GameMngr.Get_challng_EffDelay();
                // Each popup reserves one more second on the shared delay, so several challenges
                // animating after one win play one after another.
                GameMngr.Set_challng_EffDelay(delayTmp + 1f);
                yield return new WaitForSeconds(delayTmp);
                transform.GetChild(3).gameObject.SetActive(true);
                transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "+" + GameMngr.Get_comboTavaliTmp();
                GameMngr.playEventSound(plus, 3);
                yield return new WaitForSeconds(1f);
                transform.GetChild(3).gameObject.SetActive(false);
                // The popup path ends here and leaves the stage icon as it was; only other
                // situations refresh the icon.
                yield break;
            }
        }

        iconStep.GetComponent<Image>().sprite = stepsIcon[step];
    }
    public override (bool, bool) ChallengePermission(string gameTyp, string mozuatLevel, int situation)
    {
        // Allowed only for the "Mamooli" and "key_Lock" game types; the second flag is false in
        // every case.
        return (gameTyp == "Mamooli" || gameTyp == "key_Lock") ? (true, false) : (false, false);
    }
    protected override void updateForsatUi(Transform parent)
    {
        // Chooses between two loss warnings depending on whether a combo is pending.
        if (GameMngr.Get_comboTavaliTmp() > 0)
        {
            parent.GetComponent<Text>().text = "اگه ببازی امتیازاتی که بدست آوردی از دست میدی!";
        }
        else
        {
            parent.GetComponent<Text>().text = "اگه ببازی ممکنه جایزه صندوق رو بدست نیاری!";
        }
        // Shows progress as if the pending combo were already banked: itemCount 20, combo 5 and
        // goal 30 give a fill of 25/30 ≈ 0.83 and the text "25 / 30".
        forsatUi.transform.GetChild(1).GetComponent<Image>().fillAmount = (float)(itemCount + GameMngr.Get_comboTavaliTmp()) / (float)needstepItem;
        forsatUi.transform.GetChild(2).GetComponent<Text>().text = (itemCount + GameMngr.Get_comboTavaliTmp()) + " / " + needstepItem;
        forsatUi.transform.GetChild(3).GetComponent<Image>().sprite = stepsIcon[step];
    }
    public override void plusChallngItem()
    {
        // Banks the pending combo into the persisted total; the popup in
        // UpdateChallengIcon_AftrWin compares against this new value.
        itemCount += GameMngr.Get_comboTavaliTmp();
        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
    }
    public override void checkChalleng_Steps()
    {
        ChengeParent_Icon();
        step = PlayerPrefs.GetInt(keyBase + "Stp");
        // Stage goals: 30, 40 and 50 for stages 0–2.
        needstepItem = challng_Item_step(step);
        // The stored time minus now, in milliseconds; zero or below means that moment has passed.
        differUnlk = (challngStrtTm - DateTime.Now.Ticks / 10000);
        // Ends the stage either when the goal is met or when time is up; OnEnd_ChallengTime tells
        // the two apart by rechecking the total.
        if (itemCount >= needstepItem || differUnlk <= 0)
        {
            // Deferred unless the game is in state 0 and the help overlay flag is off, so the end
            // dialog does not open during play; a later call repeats the check.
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
        // The layout follows the last stage shown (BfrStp), not the current stage, so after an
        // advance the old bar stays in view until OnEnd_ChallengTime redraws it.
        befrStep = PlayerPrefs.GetInt(keyBase + "BfrStp");
        needstepItem = challng_Item_step(befrStep);

        EventDlg.GetChild(0).gameObject.SetActive(true);
        GameMngr.playEventSound(music, 1);
        // Bars before the shown stage are full, its own bar shows the current ratio and later bars
        // are empty. For example, stage 1 with 20 points gives goal 40 and fills of 1, 0.5 and 0.
        // The counter label is moved and rotated to sit along the active bar.
        if (befrStep == 0)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = (float)itemCount / (float)needstepItem;
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = 0;
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 0;

            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(-114, -182);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, -35);
        }
        else if (befrStep == 1)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 1;
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = (float)itemCount / (float)needstepItem;
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 0;

            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(55, -206);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 13);
        }
        else if (befrStep == 2)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 1;
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = 1;
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = (float)itemCount / (float)needstepItem;

            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(105, -145);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, -25);
        }
        // Check marks are lit for each stage already passed.
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(0).gameObject.SetActive(befrStep > 0);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(1).gameObject.SetActive(befrStep > 1);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(2).gameObject.SetActive(befrStep > 2);


        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = itemCount + " / " + needstepItem;
        GiftInBoxObj = EventDlg.GetChild(0).GetChild(0).GetChild(6);
        // Hides any leftover reward item in the gift container from an earlier opening.
        if (GiftInBoxObj.childCount > 0)
        {
            GiftInBoxObj.GetChild(0).gameObject.SetActive(false);
        }
        // The three gift buttons are rebound on every opening with their own index; removing old
        // listeners first keeps one callback per button.
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Button>().onClick.AddListener(delegate
        {
            OnClickGiftBox(0, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3));
        });
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetComponent<Button>().onClick.AddListener(delegate
        {
            OnClickGiftBox(1, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3));
        });
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Button>().onClick.AddListener(delegate
        {
            OnClickGiftBox(2, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3));
        });
    }
    public void plusItem_test()
    {
        // Zeroes the shared delay so the popup shows at once, then adds a flat 10 points. The
        // popup still needs a pending combo to appear.
        GameMngr.Set_challng_EffDelay(0f);
        itemCount += 10;
        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
        StartCoroutine(UpdateChallengIcon_AftrWin(0));
    }

    public override IEnumerator OnEnd_ChallengTime()
    {
        step = PlayerPrefs.GetInt(keyBase + "Stp");
        // Enters the dialog state 501 and reuses Onclick_Challeng's layout, then hides the panel
        // and button while the result animates.
        EnableChallng_ParntAndState(501);
        yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
        Onclick_Challeng();
        EventDlg.GetComponent<Image>().color = Color.clear;
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);
        // Goal for the current stage, which at this point may differ from the stage
        // Onclick_Challeng laid out.
        needstepItem = challng_Item_step(step);
        if (itemCount >= needstepItem)
        {


            // Points above the goal carry into the next stage: 35 points against a goal of 30
            // leave 5.
            itemCount -= needstepItem;
            PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
            // The score announced drops with it, so the next gain shows its "+N" popup.
            itemCountBfr = itemCount;
            PlayerPrefs.SetInt(keyBase + "Scorrr_Bfr", itemCountBfr);

            EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("win");

            // Moves the highlight onto the bar of the stage just finished, and its child onto that
            // stage's gift button, before the win animation plays.
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(3).GetComponent<RectTransform>().anchoredPosition = EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(step).GetComponent<RectTransform>().anchoredPosition;
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(3).GetComponent<RectTransform>().eulerAngles = EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(step).GetComponent<RectTransform>().eulerAngles;

            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(3).GetChild(2).position = EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(step).position;


            // The stage is saved straight after PlusStep so a restart does not pay the same stage
            // twice.
            PlusStep();
            PlayerPrefs.SetInt(keyBase + "Stp", step);
            GameMngr.playEventSound(barEff, 3);
            // There is another stage only while step is still inside stepsIcon; otherwise the
            // challenge ends.
            if (step < stepsIcon.Length)
            {
                yield return new WaitForSeconds(2.5f);
                // Uses befrStep, still the last stage shown, for the icon, and the new step for
                // the reward, e.g. reaching step 1 pays "coin@25".
                GameMngr.enableChallengGift(true, stepsIcon[befrStep], GiftBaseStep(step));
                GameMngr.playEventSound(giftOpen, 3);
                yield return new WaitForSeconds(.5f);
                needstepItem = challng_Item_step(step);
                iconStep.GetComponent<Image>().sprite = stepsIcon[step];
                // Redraws the bars for the new stage; step 0 cannot occur here because the stage
                // has just advanced.
                if (step == 1)
                {
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 1;
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = 0;
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 0;

                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(55, -206);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 13);
                }
                else if (step == 2)
                {
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 1;
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = 1;
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 0;

                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(105, -145);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, -25);
                }
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = itemCount + " / " + needstepItem;
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
            }
            else
            {
                // Final stage: ends the challenge through the base class and refreshes the
                // manager's list before the last reward is shown.
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("پایان");
                StartCoroutine(base.OnEnd_ChallengTime());
                GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);

                yield return new WaitForSeconds(2.5f);
                GameMngr.enableChallengGift(true, stepsIcon[befrStep], GiftBaseStep(step));
                GameMngr.playEventSound(giftOpen, 3);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = Fa.faConvert("تمام");

                // Every bar is filled and the counter text is cleared, since no further goal
                // exists.
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 1;
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().fillAmount = 1;
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 1;

                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(105, -145);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, -25);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "";

            }
            // Updated only after the gift used the old value; from now on Onclick_Challeng lays
            // out the new stage.
            befrStep = step;
            PlayerPrefs.SetInt(keyBase + "BfrStp", befrStep);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(0).gameObject.SetActive(step > 0);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(1).gameObject.SetActive(step > 1);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(2).gameObject.SetActive(step > 2);
        }
        else
        {
            // Time ran out before the goal was met: the challenge ends with no reward and the
            // stage is left as it was.
            StartCoroutine(base.OnEnd_ChallengTime());
            GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);
            EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = Fa.faConvert("تمام");
            yield return new WaitForSeconds(2f);
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("پایان");
            
        }
    }

    /// <summary>
    /// Goal per stage; any stage outside 0–2 gives 0.
    /// </summary>
    int challng_Item_step(int step)
    {
        if (step == 0)
            return 30;
        else if (step == 1)
            return 40;
        else if (step == 2)
            return 50;
        else
            return 0;

    }

    /// <summary>
    /// Reward for reaching a stage, as "coin@" plus an amount: 25, 70 and 350 for stages 1–3, and
    /// empty for any other.
    /// </summary>
    protected override string GiftBaseStep(int stepTmp)
    {
        if (stepTmp == 1)
            return "coin@25";
        else if (stepTmp == 2)
            return "coin@70";
        else if (stepTmp == 3)
            return "coin@350";
        else
            return "";
    }

    protected override string Get_notifyTx()
    {
        // Returns the message and a notify tag in one string, joined by '+'.
        return "گنجها رو از دل خاک بیرون بکش+notify_ganj";
    }
}
