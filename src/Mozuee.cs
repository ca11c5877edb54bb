/*
 * Runs a staged challenge in which points from answered topic questions build up against a
 * per-step target from itemData, with step, points and a running total stored in PlayerPrefs under
 * keyBase. LoadOnceAtStart restores that state and the icon art and, on first run, opens a
 * two-page intro dialog. plusChallngItem credits points and UpdateChallengIcon_AftrWin shows them.
 * checkChalleng_Steps starts OnEnd_ChallengTime once the target is met or the time has run out.
 * OnEnd_ChallengTime spends the target, advances the step with a gift or a piece reveal, and
 * closes the challenge after the last step or on timeout. Onclick_Challeng must run before any
 * progress-bar redraw, because it sets nesbat.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Mozuee : Challengs
{

    /// <summary>
    /// Scratch values filled by itemData on every call; they hold nothing between calls.
    /// </summary>
    int needAllTmp,  needStepTmp;
    /// <summary>
    /// Running total of credited points. It is zeroed only in StartChalleng, and step completions
    /// never subtract from it, unlike itemCount.
    /// </summary>
    int itemCountAll;
    /// <summary>
    /// Width of one step's segment on the dialog's progress bar. It is set in Onclick_Challeng and
    /// also read by OnEnd_ChallengTime.
    /// </summary>
    float nesbat;
    /// <summary>
    /// mozuIndx is set only by loadMozuData(true), and the dialog branch of loadMozuData indexes
    /// GameMngr.mozuSprite with it. So LoadOnceAtStart must run before the dialog is opened.
    /// </summary>
    int lastLebas, mozuIndx;

    [SerializeField] AudioClip avizAchiv, barEff;
   

    Familly Famil;
 
    private void Awake()
    {
        // 49 hours in milliseconds: 49 × 3600 × 1000 = 176,400,000, which still fits in an int.
        challngMaxTime = 49 * 60 * 60 * 1000; // حداکثر زمان باز شدن چالش
        Famil = new Familly();
    }



    public override IEnumerator LoadOnceAtStart(bool firstTime, Transform parentTmp, int siblingBase)
    {
        this.parentTmp = parentTmp;
        if (firstTime)
            StartChalleng();

        // Keys are prefixed with keyBase, so each challenge instance keeps its own step and point
        // counts.
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        itemCount = PlayerPrefs.GetInt(keyBase + "Scorrr", 0);
        itemCountAll = PlayerPrefs.GetInt(keyBase + "ScorrrAlll", 0);
        
        // The stored start time is read only when the key exists. The DateTime default is then
        // never used, and challngStrtTm otherwise keeps whatever value it already had.
        if (PlayerPrefs.HasKey(keyBase + "timSt"))
            challngStrtTm = Convert.ToInt64(PlayerPrefs.GetString(keyBase + "timSt", (DateTime.Now.Ticks / 10000).ToString()));


        // Sets iconStep, the challenge icon and mozuIndx, all of which the dialog code below
        // relies on.
        loadMozuData(true);



        if (firstTime)
        {
            EnableChallng_ParntAndState(500); // ID of timer
            yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
            Onclick_Challeng();


            // Shows the intro page and hides the progress part of the dialog until the button is
            // pressed.
            EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("شروع");

            // The first press rewires the same button, so it takes two presses. The first switches
            // from the intro page to the progress view, and the second closes the dialog and
            // restores the state.
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);

                // stateEnter is copied at the moment of the first press, so the second press
                // restores that value even if the field changes in between.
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
        // The name is cut at the first '_', so an object named "Mozu_2" reports "Mozu". With no
        // '_', the whole name is used.
        GameMngr.EnableChallng_UiTask(true, gameObject.name.Split('_')[0], transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite);
    }



    /// <summary>
    /// Besides the base reset, this zeroes the running total and reads lastLebas fresh from
    /// PlayerPrefs.
    /// </summary>
    public override void StartChalleng()
    {
        base.StartChalleng();
        itemCountAll = 0;
        // Saved at once, so a restart after StartChalleng does not bring back the old total.
        PlayerPrefs.SetInt(keyBase + "ScorrrAlll", itemCountAll);

        lastLebas = PlayerPrefs.GetInt("LLLstLbsEvn", 0);
    }



    /// <summary>
    /// Shows "+N" on the challenge icon only when itemCount has grown since the last shown value
    /// and the current answered count is above zero.
    /// </summary>
    public override IEnumerator UpdateChallengIcon_AftrWin(int situation)
    {
        // 10 is from povin
        if (situation == 0 || situation == 10)
            if (itemCount > itemCountBfr && GameMngr.Get_MozuAnsweredTmp() > 0)
            {
                // Saving the new baseline first stops the same gain from being shown again on a
                // later call.
                itemCountBfr = itemCount;
                PlayerPrefs.SetInt(keyBase + "Scorrr_Bfr", itemCountBfr);

                // The shared delay is raised by one before waiting. Each later challenge icon
                // therefore waits one more second, so the pop-ups appear one after another.
                delayTmp = GameMngr.Get_challng_EffDelay();
                GameMngr.Set_challng_EffDelay(delayTmp + 1);
                yield return new WaitForSeconds(delayTmp);

                transform.GetChild(4).gameObject.SetActive(true);
                transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "+" + GameMngr.Get_MozuAnsweredTmp();
                GameMngr.playEventSound(plus, 3, 0);


                yield return new WaitForSeconds(1);
                transform.GetChild(4).gameObject.SetActive(false);
            }
    }



    /// <summary>
    /// First item: true when the current topic equals either half of mozuatLevel around its '+'.
    /// Second item: true only for situation 2. If mozuatLevel has no '+', the [1] index is reached
    /// when the first half does not match, and it throws.
    /// </summary>
    public override (bool, bool) ChallengePermission(string gameTyp, string mozuatLevel, int situation)
    {
        return ((GameMngr.Get_MozuData("").Item1 == mozuatLevel.Split('+')[0]
            || GameMngr.Get_MozuData("").Item1 == mozuatLevel.Split('+')[1]),
            situation == 2);
    }



    /// <summary>
    /// The message depends on whether answered points are pending. The bar counts them as already
    /// added. Example: itemCount 3 with 2 pending on step 1 (target 7) gives a fill of 5/7 ≈ 0.71
    /// and the label "5 / 7".
    /// </summary>
    protected override void updateForsatUi(Transform parent)
    {
        if (GameMngr.Get_MozuAnsweredTmp() > 0)
            parent.GetComponent<Text>().text = "اگه مرحله رو نبری، تمام امتیازات سوال رو از دست میدی";
        else
            parent.GetComponent<Text>().text = "اگه مرحله رو نبری، امتیاز کافی برای لباس بدست نمیاری";

        forsatUi.transform.GetChild(1).GetComponent<Image>().fillAmount = ((itemCount + GameMngr.Get_MozuAnsweredTmp()) / (float)itemData(step).Item1);
        forsatUi.transform.GetChild(2).GetComponent<Text>().text = (itemCount + GameMngr.Get_MozuAnsweredTmp()) + " / " + itemData(step).Item1;
        
        forsatUi.transform.GetChild(3).GetComponent<Image>().sprite = iconStep.sprite;
        forsatUi.transform.GetChild(4).GetComponent<Image>().sprite = transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite;
    }



    public override void plusChallngItem()
    {
        // Both counters grow by the same pending amount and are saved right away. The pending
        // value is read from GameMngr each time, not reset here.
        itemCount += GameMngr.Get_MozuAnsweredTmp();

        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);

        itemCountAll += GameMngr.Get_MozuAnsweredTmp();
        PlayerPrefs.SetInt(keyBase + "ScorrrAlll", itemCountAll);
    }



    public override void checkChalleng_Steps()
    {
        // call after every win
        // hide timer button
        ChengeParent_Icon(null, -1);


        // Step is re-read from PlayerPrefs instead of trusting the field, which OnEnd_ChallengTime
        // may have changed.
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);

        // Both values are milliseconds (Ticks / 10000). A value of zero or less means the current
        // time has reached challngStrtTm.
        differUnlk = challngStrtTm - (DateTime.Now.Ticks / 10000);
        // The end sequence starts only when game state is 0 and Get_HlpOvred is false. Otherwise
        // the check simply runs again on the next call.
        if ((itemCount >= itemData(step).Item1) || (differUnlk <= 0))
            if (GameMngr.getGameState() == 0 && !GameMngr.Get_HlpOvred())
                StartCoroutine(OnEnd_ChallengTime());
    }



    public override void Onclick_Challeng()
    {
        base.Onclick_Challeng();


        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        // befrStep controls which reward pieces loadMozuData(false) shows, so it must be loaded
        // before that call.
        befrStep = PlayerPrefs.GetInt(keyBase + "BfrStp");
        loadMozuData(false);


        EventDlg.GetChild(0).gameObject.SetActive(true);



        nesbat = 1 / (float)stepsIcon.Length - 0.036f;    // Mmmnh i fount it, in last one the strock is No!
        // Each completed step adds exactly 1/stepsIcon.Length, because nesbat + 0.036 puts back
        // the gap. Points inside a step fill only the nesbat part. Example with 5 icons: nesbat =
        // 0.164. Step 2 with 3 of 7 points gives 0.4 + 0.164 × 3/7 ≈ 0.470.
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = (step * nesbat) + (nesbat / itemData(step).Item1) * itemCount + step * 0.036f;
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(4).GetComponentInChildren<Text>().text = (step + 1).ToString();
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = itemCount + " / " + itemData(step).Item1;
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().fillAmount = itemCount / (float)itemData(step).Item1;



        // The reveal animator is turned off and its last child hidden, so a plain open shows the
        // pieces in their resting state.
        EventDlg.GetChild(0).GetChild(1).GetComponent<Animator>().enabled = false;

        EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(4).gameObject.SetActive(false);

        GameMngr.playEventSound(music, 1, 0);
    }



    public void plusChallngItem_test()
    {
        // Zeroing the shared delay makes the pop-up below appear without waiting. It still shows
        // Get_MozuAnsweredTmp(), not 5, and only if that value is above zero.
        GameMngr.Set_challng_EffDelay(0);


        itemCount += 5;

        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);

        itemCountAll += 5;
        PlayerPrefs.SetInt(keyBase + "ScorrrAlll", itemCountAll);


        StartCoroutine(UpdateChallengIcon_AftrWin(0));
    }



    public override IEnumerator OnEnd_ChallengTime()
    {
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);

        // Opens the dialog, then hides its contents until the shared effect delay has passed, so
        // this runs after any icon pop-ups.
        EnableChallng_ParntAndState(501); // ID of gift

        yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
        Onclick_Challeng();

        EventDlg.GetComponent<Image>().color = Color.clear;
        EventDlg.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(GameMngr.Get_challng_EffDelay());
        EventDlg.GetComponent<Image>().color = bgColor;
        EventDlg.GetChild(0).gameObject.SetActive(true);
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);



        if (itemCount >= itemData(step).Item1)
        {
            // Surplus points carry over. For example, 9 points against a target of 7 leaves 2 for
            // the next step. Setting the baseline to the same value keeps the remainder from
            // showing as a new gain.
            itemCount -= itemData(step).Item1;
            PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
            itemCountBfr = itemCount;
            PlayerPrefs.SetInt(keyBase + "Scorrr_Bfr", itemCountBfr);


            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive(true);
            // Uses the step before PlusStep. The marker sits at x = -170 for step 0 and at x = 236
            // for step 4, 101.5 units apart.
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-170 + step * 101.5f, -195);
            EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("win");

            PlusStep(true);
            // Step is saved after PlusStep, and every branch below reads the value PlusStep
            // leaves.
            PlayerPrefs.SetInt(keyBase + "Stp", step);

            GameMngr.playEventSound(barEff, 3, 0);
            if (step < stepsIcon.Length)
            {
                // Even steps award a gift from GiftBaseStep. Odd steps reveal reward pieces
                // instead.
                if (step % 2 == 0)
                {
                    yield return new WaitForSeconds(3);
                    GameMngr.enableChallengGift(true, null, GiftBaseStep(step));
                    GameMngr.playEventSound(giftOpen, 3, 0);
                    yield return new WaitForSeconds(0.5f);
                }
                else
                {
                    yield return new WaitForSeconds(2.5f);

                    // Pieces appear by threshold: child 0 after step 0, child 1 after step 2, and
                    // child 3 after step 4. The animator trigger carries the step number, for
                    // example "teke3".
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(step > 0);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(step > 2);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(3).gameObject.SetActive(step > 4);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(4).gameObject.SetActive(true);
                    EventDlg.GetChild(0).GetChild(1).GetComponent<Animator>().enabled = true;
                    EventDlg.GetChild(0).GetChild(1).GetComponent<Animator>().SetTrigger("teke" + (step));
                    GameMngr.playEventSound(avizAchiv, 3, 0);
                    yield return new WaitForSeconds(2);
                }

                // The bar is redrawn with the new step's target, so on-screen progress restarts
                // from the carried-over points.
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = (step * nesbat) + (nesbat / itemData(step).Item1) * itemCount + step * 0.036f;
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(4).GetComponentInChildren<Text>().text = (step + 1).ToString();
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = itemCount + " / " + itemData(step).Item1;
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().fillAmount = itemCount / (float)itemData(step).Item1;
            }
            else
            {
                // Final step: the base end routine runs alongside this one while the last reward
                // is shown.
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("بپوشش");
                StartCoroutine(base.OnEnd_ChallengTime());

                GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);

                yield return new WaitForSeconds(3);
                if (step % 2 == 0)
                {
                    GameMngr.enableChallengGift(true, null, GiftBaseStep(step));
                    GameMngr.playEventSound(giftOpen, 3, 0);
                }
                else
                {

                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(step > 0);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(step > 2);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(3).gameObject.SetActive(step > 4);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(4).gameObject.SetActive(true);
                    EventDlg.GetChild(0).GetChild(1).GetComponent<Animator>().enabled = true;
                    EventDlg.GetChild(0).GetChild(1).GetComponent<Animator>().SetTrigger("teke" + (step));
                    GameMngr.playEventSound(avizAchiv, 3, 0);
                }

                // Records lastLebas under three keys: an achieved flag keyed by its index, the
                // achieved index, and the selected profile icon.
                PlayerPrefs.SetInt("MMooLebsAchv" + lastLebas, 1);// banaei khahd shod
                PlayerPrefs.SetInt("AAchvLbbb", lastLebas);
                PlayerPrefs.SetInt("PPrflIconSlc", lastLebas);

                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = 1;
                EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = Fa.faConvert("تمام");


                yield return new WaitForSeconds(1.5f);
                GameMngr.playEventSound(null, 4, 23);

            }
            // Keeping befrStep equal to step makes the next dialog open show the pieces earned so
            // far.
            befrStep = step;
            PlayerPrefs.SetInt(keyBase + "BfrStp", befrStep);

            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive(false);
        }
        else// این بار زمان، پایان گرفته
        {
            // The target was not met, so time ran out. The challenge ends without spending points
            // or advancing the step.
            StartCoroutine(base.OnEnd_ChallengTime());

            GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);


            EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = Fa.faConvert("تمام");

            yield return new WaitForSeconds(2);
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = Fa.faConvert("پایان");
        }
    }



    #region wanted funcs


    (int, int) itemData(int step)
    {
        // Item1 is the target of the given step (5, 7, 7, 8, 8 for steps 0 to 4), or 0 for any
        // other step. Item2 always comes out as 45, because needAllTmp grows whatever the step is.
        needStepTmp = 0;
        needAllTmp = 0;

        if (step == 0) needStepTmp = 5;
        needAllTmp += 5;

        if (step == 1) needStepTmp = 7;
        needAllTmp += 10;

        if (step == 2) needStepTmp = 7;
        needAllTmp += 10;

        if (step == 3) needStepTmp = 8;
        needAllTmp += 10;

        if (step == 4) needStepTmp = 8;
        needAllTmp += 10;

        return (needStepTmp, needAllTmp);
    }




    /// <summary>
    /// Only steps 2 and 4 have a gift code. Any other step returns an empty string.
    /// </summary>
    protected override string GiftBaseStep(int stepTmp)
    {
        switch (stepTmp)
        {
            case 2: return "limited_sharbat@30m";
            case 4: return "coin@50";
        }
        return "";
    }





    #endregion


    void loadMozuData(bool atStart)
    {

        // Read on every call, so each load picks up the currently stored lastLebas.
        lastLebas = PlayerPrefs.GetInt("LLLstLbsEvn", 0);
        if (atStart)
        {
            // Assets are loaded by name from lastLebas. For example, lastLebas 3 loads
            // "LebasHa/3_icon". The same pattern is used for the "_poster" and "_aviz" assets
            // below.
            ItemAd item = Resources.Load<ItemAd>("LebasHa/" + lastLebas + "_icon");
            iconStep.GetComponent<Image>().sprite = item.bannr;
            mozuIndx = GameMngr.Get_MozuData(item.Name).Item2;
            GameMngr.setMozuChalsh(item.Name);
            transform.GetChild(4).GetChild(0).GetComponent<Image>().sprite = GameMngr.mozuSprite[mozuIndx];
        }
        else
        {
            // comfort avizes might dont exist, do it anyway!
            if (EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text == "dont edit this text")
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(3).GetComponent<Image>().sprite = GameMngr.mozuSprite[mozuIndx];

                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = Fa.faConvert("چالش " + GameMngr.Get_MozuData("").Item1);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = Fa.faConvert("با پاسخ به سوالات " + GameMngr.Get_MozuData("").Item1 + " و برد مرحله، در 5 قدم،\nجوایز بالا و تکه های لباس رو بدست بیار");

                // owl
                ItemSprite item = Resources.Load<ItemSprite>("LebasHa/" + lastLebas + "_poster");
                EventDlg.GetChild(0).GetChild(0).GetComponent<Image>().sprite = item.itmSprite;

                // avizes
                ItemStory item2 = Resources.Load<ItemStory>("LebasHa/" + lastLebas + "_aviz");
                // Children 0, 1 and 3 take story2, story1 and story0 in that order. Child 2 is not
                // touched.
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite = item2.story2;
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetComponent<Image>().sprite = item2.story1;
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(3).GetComponent<Image>().sprite = item2.story0;

                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().SetNativeSize();
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetComponent<Image>().SetNativeSize();
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(3).GetComponent<Image>().SetNativeSize();

                Vector2 size = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta;
                Vector2 pivot = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite.pivot;
                // After SetNativeSize, sizeDelta matches the sprite's pixel size, and sprite.pivot
                // is in pixels, so dividing gives a 0-to-1 pivot. Example: a 200×100 sprite with
                // pivot (50, 100) gets (0.25, 1). Each piece then lines up on its sprite's own
                // pivot.
                Vector2 newPivot = new Vector2(pivot.x / size.x, pivot.y / size.y);
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<RectTransform>().pivot = newPivot;

                size = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetComponent<RectTransform>().sizeDelta;
                pivot = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetComponent<Image>().sprite.pivot;
                newPivot = new Vector2(pivot.x / size.x, pivot.y / size.y);
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetComponent<RectTransform>().pivot = newPivot;

                size = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(3).GetComponent<RectTransform>().sizeDelta;
                pivot = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(3).GetComponent<Image>().sprite.pivot;
                newPivot = new Vector2(pivot.x / size.x, pivot.y / size.y);
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(3).GetComponent<RectTransform>().pivot = newPivot;
            }

            // This runs on every dialog open, even when the one-time block above is skipped.
            // Visibility follows the saved befrStep, with the same thresholds as in
            // OnEnd_ChallengTime.
            EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(befrStep > 0);
            EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(befrStep > 2);
            EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(3).gameObject.SetActive(befrStep > 4);
        }

        // Frees assets that are loaded but no longer referenced, such as the ones loaded above
        // once their sprites have been copied out.
        Resources.UnloadUnusedAssets();
    }

    protected override string Get_notifyTx()
    {
        // The returned string joins a text part and a "notify_lebas" tag with '+'.
        return "کی از همه خوشتیپ تره؟" + "+notify_lebas";
    }
}
