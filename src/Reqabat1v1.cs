/*
 * Runs a timed one-on-one score race between the player and a computer-generated rival, and keeps
 * all of its state in PlayerPrefs under keys prefixed with keyBase. StartChalleng rolls a rival
 * target total, splits it into per-period quotas and durations, and picks a rival name and icon.
 * LoadOnceAtStart reads those values back, so a restart continues the same race. Each won level
 * adds the remaining time to the player's score through plusChallngItem, and updateItemRaqib
 * advances the rival score from elapsed time whenever the dialog opens. Onclick_Challeng draws the
 * comparison dialog, and OnEnd_ChallengTime, started by checkChalleng_Steps once time runs out,
 * decides win or loss, with ties counted as wins.
 */
using Google.Play.Review;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Reqabat1v1 : Challengs
{
    #region params
    /// <summary>
    /// Round limit checked in OnEnd_ChallengTime: a win with step below maxRound - 1 rolls a fresh
    /// race, otherwise the challenge ends. With 1, any step of 0 or more takes the ending branch.
    /// </summary>
    int maxRound = 1;
    /// <summary>
    /// itemCountRaqib is the rival score, stored under "ScorrrRqb". baseitemRaqib and
    /// itemMaxTelorance bound the rival target total in StartChalleng, which lands between 200 and
    /// 280 with these values.
    /// </summary>
    int itemCountRaqib = 0, baseitemRaqib = 200, itemMaxTelorance = 40;//reqbat1v1
    /// <summary>
    /// minItemInLvl sets the random per-step gain in updateItemRaqib (16 to 47). dore is the number
    /// of race periods and is overwritten from PlayerPrefs or by StartChalleng before use.
    /// </summary>
    int minItemInLvl = 16, dore = 6;//reqbat1v1
    /// <summary>
    /// Indexed with Random.Range(0, 2) to get a random sign, which shifts the first period's length
    /// up or down.
    /// </summary>
    readonly int[] zeroOne = { 1, -1 };
    /// <summary>
    /// Rival score quota for each period. updateItemRaqib caps the rival at the running sum of
    /// quotas up to the current period, so the full sum is the ceiling for the rival's final score.
    /// </summary>
    int[] itemMaxDore;//reqbat1v1
    /// <summary>
    /// Length of each period in milliseconds. StartChalleng builds them to add up to
    /// challngMaxTime, and their running sum gives each period's start time.
    /// </summary>
    int[] timePeriod;//reqbat1v1
    /// <summary>
    /// Running total of all generated rival targets and how many were generated. Both persist
    /// across races so the next target can steer toward an average of about 240.
    /// </summary>
    int allitemMax = 0, numPly = 0;//reqbat1v1
    string nameRaqib;
    #endregion

    #region unity

    [SerializeField] AudioClip start, win, fail;
    /// <summary>
    /// Shows 1 when the player leads or ties and 2 when behind, and is blanked while offline.
    /// </summary>
    [SerializeField] Text JaygahTx;
    /// <summary>
    /// Shown only while InternetOn returns false.
    /// </summary>
    [SerializeField] GameObject wifi_Icon;

    void Awake()
    {
        // Race length in milliseconds: 18,000,000 ms is 5 hours. It is compared with differences
        // computed from DateTime ticks divided by TicksPerMillisecond.
        challngMaxTime = 18000000;
    }

    /// <summary>
    /// Restores the race from PlayerPrefs. On a first run it resets the intro flag and generates a
    /// new race first, so the reads below find written values. The badge and wifi icon are set from
    /// the loaded scores, and on a first run the dialog opens after GameMngr's display delay.
    /// </summary>
    public override IEnumerator LoadOnceAtStart(bool firstTime, Transform parentTmp, int siblingBase)
    {
        this.parentTmp = parentTmp;
        if (firstTime)
        {
            // Zero makes Onclick_Challeng run firstTimeEnterOnline once; it then stores 1.
            PlayerPrefs.SetInt(keyBase + "FisrtTim", 0);
            StartChalleng();
        }
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        itemCount = PlayerPrefs.GetInt(keyBase + "Scorrr", 0);
        itemCountRaqib = PlayerPrefs.GetInt(keyBase + "ScorrrRqb", 0);
        myName = PlayerPrefs.GetString(keyBase + "nmeMyy");
        nameRaqib = PlayerPrefs.GetString(keyBase + "nmeRqb");
        // Read only when the key exists; otherwise challngStrtTm is left unchanged. Elsewhere
        // challngStrtTm minus the current time is treated as the time left, so it acts as the
        // race's end moment in milliseconds.
        if (PlayerPrefs.HasKey(keyBase + "timSt"))
        {
            challngStrtTm = System.Convert.ToInt64(PlayerPrefs.GetString(keyBase + "timSt", (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond).ToString()));
        }

        // Defaults to 0 when never written, which gives empty period arrays and a rival score that
        // updateItemRaqib never raises.
        dore = PlayerPrefs.GetInt(keyBase + "dore");
        itemMaxDore = new int[dore];
        timePeriod = new int[dore];
        for (int i = 0; i < dore; i++)
        {
            itemMaxDore[i] = PlayerPrefs.GetInt(keyBase + "MxDore" + i);
            timePeriod[i] = PlayerPrefs.GetInt(keyBase + "TmPriod" + i);
        }
        if (InternetOn())
        {
            wifi_Icon.SetActive(false);
            if (itemCount >= itemCountRaqib)
                JaygahTx.GetComponent<Text>().text = (1).ToString();
            else
                JaygahTx.GetComponent<Text>().text = (2).ToString();
        }
        else
        {
            wifi_Icon.SetActive(true);
            JaygahTx.GetComponent<Text>().text = "";
        }
        if (firstTime)
        {
            // State 500 is used on first entry; OnEnd_ChallengTime uses 501.
            EnableChallng_ParntAndState(500);
            yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
            Onclick_Challeng();
        }
        // The part of the object name before the first '_' identifies this challenge to GameMngr,
        // here and in updateChallengActive.
        GameMngr.EnableChallng_UiTask(true, this.gameObject.name.Split('_')[0], null);
    }

    /// <summary>
    /// Rewires the event dialog for the first online visit. The start button's first click may ask
    /// for a player name and icon, then rebinds the button to close the dialog. Child indices
    /// address fixed positions in the dialog's hierarchy, so reordering that hierarchy breaks these
    /// paths.
    /// </summary>
    void firstTimeEnterOnline()
    {
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(true);
        EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = "شروع".faConvert();
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        // Clearing listeners first means repeated calls don't stack handlers on the start button.
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = "بریم انجامش بدیم".faConvert();
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
            // The name panel appears only while no name is stored. The icon picker inside it is
            // shown only if no icon choice was ever saved.
            if (string.IsNullOrEmpty(myName))
            {
                EventDlg.GetChild(0).GetChild(1).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).gameObject.SetActive(!PlayerPrefs.HasKey("PPrflIconSlc"));
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
                {
                    // The two icon buttons store 300 or 200 in the global key "PPrflIconSlc", move
                    // the highlight over the chosen button and swap the outlines. 200 is the
                    // default every icon loader reads.
                    PlayerPrefs.SetInt("PPrflIconSlc", 300);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(true);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(2).GetComponent<RectTransform>().anchoredPosition = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetComponent<RectTransform>().anchoredPosition;
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetComponent<Outline>().enabled = true;
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(1).GetComponent<Outline>().enabled = false;
                });
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
                {
                    PlayerPrefs.SetInt("PPrflIconSlc", 200);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(true);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(2).GetComponent<RectTransform>().anchoredPosition = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(1).GetComponent<RectTransform>().anchoredPosition;
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetComponent<Outline>().enabled = false;
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(1).GetComponent<Outline>().enabled = true;
                });
                EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
                {
                    // The rest of this handler runs only if a name is set after submitName.
                    submitName();
                    if (!string.IsNullOrEmpty(myName))
                    {
                        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = myName.faConvert();
                        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = nameRaqib.faConvert();
                        // The icon asset path is "LebasHa/" plus the saved icon id plus "_icon".
                        // UnloadUnusedAssets then frees assets no longer referenced.
                        ItemAd itmRsrc = Resources.Load<ItemAd>("LebasHa/" + PlayerPrefs.GetInt("PPrflIconSlc", 200) + "_icon");
                        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetChild(0).GetComponent<Image>().sprite = itmRsrc.bannr;
                        Resources.UnloadUnusedAssets();

                        // differUnlk is the time left in milliseconds. The start animation plays
                        // only while more than challngMaxTime - 120000 remains, which is within
                        // the first 2 minutes: with 18,000,000 ms, more than 17,880,000 ms must be
                        // left.
                        differUnlk = challngStrtTm - (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond);
                        Debug.Log("differWnDay:  " + differUnlk);
                        if (differUnlk > challngMaxTime - 120000)
                        {
                            EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("start");
                            GameMngr.playEventSound(start, volumee: 3);
                        }
                    }
                });
            }
            else
            {
                // Same 2-minute start check, for a player whose name is already stored.
                differUnlk = challngStrtTm - (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond);
                Debug.Log("differWnDay:  " + differUnlk);
                if (differUnlk > challngMaxTime - 120000)
                {
                    EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("start");
                    GameMngr.playEventSound(start, volumee: 3);
                }
            }


            // stateEnter is copied at click time, so the close handler restores that state even if
            // the field changes before the second click.
            int stateTmp = stateEnter;
            // Second binding: the same button now closes the dialog and returns to the challenges
            // view.
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.gameObject.SetActive(false);
                GameMngr.setState(stateTmp);
                GameMngr.playEventSound();
                GameMngr.ActivateChallenges();
            });
            // Opens the gift box on the dialog. GiftBoxDisable is called by name after 2 seconds,
            // so a method with exactly that name must exist.
            OnClickGiftBox(0, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4), 0);
            Invoke("GiftBoxDisable", 2);
        });
    }

    /// <summary>
    /// Generates a new race: base setup, a rival score reset, a target total steered by past
    /// targets, and per-period quotas and durations, all saved to PlayerPrefs, followed by a rival
    /// identity. Everything LoadOnceAtStart and updateItemRaqib read is written here.
    /// </summary>
    public override void StartChalleng()
    {
        base.StartChalleng();
        itemCountRaqib = 0;
        PlayerPrefs.SetInt(keyBase + "ScorrrRqb", itemCountRaqib);
        allitemMax = PlayerPrefs.GetInt(keyBase + "allitmMx");
        numPly = PlayerPrefs.GetInt(keyBase + "numPly");
        // Mathf.Max avoids dividing by zero before the first race.
        int avgitem = allitemMax / Mathf.Max(1, numPly);
        int baseStartItm = baseitemRaqib;
        // Chooses the rival target. With the defaults, the first race gets 220-260; an average
        // above 240 gives 200-240; below 240 gives 240-280; exactly 240 gives 200-280. Integer
        // Random.Range excludes its upper bound, hence each +1. The pull keeps the long-run
        // average near 240.
        if (numPly == 0)
            baseStartItm = baseitemRaqib + Random.Range(itemMaxTelorance / 2, itemMaxTelorance + itemMaxTelorance / 2 + 1);
        else if (avgitem > (baseitemRaqib + itemMaxTelorance))
            baseStartItm = baseitemRaqib + Random.Range(0, itemMaxTelorance + 1);
        else if (avgitem < (baseitemRaqib + itemMaxTelorance))
            baseStartItm = baseitemRaqib + itemMaxTelorance + Random.Range(0, itemMaxTelorance + 1);
        else
            baseStartItm = baseitemRaqib + Random.Range(0, 2 * itemMaxTelorance + 1);
        allitemMax += baseStartItm;
        numPly++;
        PlayerPrefs.SetInt(keyBase + "allitmMx", allitemMax);
        PlayerPrefs.SetInt(keyBase + "numPly", numPly);
        // The period count scales with the target: 250 / 22 = 11, then Random.Range(11, (int)18.7
        // + 1) gives 11 to 18 periods. Across targets of 200-280 the count spans 9 to 20.
        int minRep = baseStartItm / 22;
        dore = Random.Range(minRep, (int)(minRep * 1.7f) + 1);
        PlayerPrefs.SetInt(keyBase + "dore", dore);
        itemMaxDore = new int[dore];
        timePeriod = new int[dore];
        int itmIncrs = 0, secIncrs = 0;
        // The even share per period, e.g. 250 / 11 = 22.
        int avgitemRep = baseStartItm / dore;
        for (int i = 0; i < dore; i++)
        {
            // The first quota is 10-34. Later quotas steer the running mean back toward
            // avgitemRep. A mean above avgitemRep + 2 picks from 8 to avgitemRep - 3, below
            // avgitemRep - 2 picks from avgitemRep + 2 to 39, otherwise 8-39. Each quota is capped
            // at what remains, and once the target is reached the rest are 0. Example: a first
            // quota of 30 with share 22 gives a mean of 30 > 24, so the next quota is 8-19. The
            // quotas never sum past the target but may sum below it.
            if (i == 0)
                itemMaxDore[i] = Random.Range(10, 35);
            else if (itmIncrs >= baseStartItm)
                itemMaxDore[i] = 0;
            else if (itmIncrs / i > avgitemRep + 2)
                itemMaxDore[i] = Mathf.Min(baseStartItm - itmIncrs, Random.Range(8, avgitemRep - 2));
            else if (itmIncrs / i < avgitemRep - 2)
                itemMaxDore[i] = Mathf.Min(baseStartItm - itmIncrs, Random.Range(avgitemRep + 2, 40));
            else
                itemMaxDore[i] = Mathf.Min(baseStartItm - itmIncrs, Random.Range(8, 40));
            // itmIncrs is the running quota sum, used both for the mean and for the remaining cap.
            itmIncrs += itemMaxDore[i];
            PlayerPrefs.SetInt(keyBase + "MxDore" + i, itemMaxDore[i]);
        }
        // randZon draws 0-10 whole minutes of jitter per period.
        secIncrs = 10;
        // LastPrdSec tracks time not yet assigned. Each period subtracts its length, so the last
        // period gets the remainder and all lengths sum to challngMaxTime exactly. infltPrd1 and
        // infltPrd2 mark periods about a third and two thirds of the way through.
        int infltPrd1, infltPrd2, LastPrdSec = challngMaxTime, randZon = 0;
        infltPrd1 = dore / 3; infltPrd2 = dore - dore / 3;
        for (int i = 0; i < dore; i++)
        {

            randZon = Random.Range(0, secIncrs + 1);
            // First period: challngMaxTime / (3 * dore), shifted up or down by randZon minutes and
            // floored at 3 minutes. With 11 periods that is 545,454 ms ± up to 600,000 ms. The
            // next-to-last period is at most 3 minutes or half the remaining time. Middle periods
            // are challngMaxTime / (2 * dore) plus 0-10 minutes, e.g. 818,181 ms for 11 periods,
            // and the two marked ones get another 20 or 30 minutes. Order of tests: first, then
            // last, then next-to-last.
            if (i == 0)
                timePeriod[0] = Mathf.Max(180000, (challngMaxTime / (dore * 3)) + randZon * 60000 * zeroOne[Random.Range(0, 2)]);
            else if (i == dore - 1)
                timePeriod[dore - 1] = LastPrdSec;
            else if (i == dore - 2)
                timePeriod[dore - 2] = Mathf.Min(180000, (int)(LastPrdSec / 2f));
            else
            {
                timePeriod[i] = (challngMaxTime / (dore * 2)) + randZon * 60000;
                if (i == infltPrd1 || i == infltPrd2)
                    timePeriod[i] += 600000 * Random.Range(2, 4);
            }
            PlayerPrefs.SetInt(keyBase + "TmPriod" + i, timePeriod[i]);
            LastPrdSec -= timePeriod[i];
        }

        // Runs after the schedule is saved, giving the new race a fresh rival name and icon.
        findRaqib();
    }

    /// <summary>
    /// Refreshes the rank badge after a level. For situation 0 or 10, with a score rise and
    /// remaining time above 0, it also plays a "+N" popup.
    /// </summary>
    public override IEnumerator UpdateChallengIcon_AftrWin(int situation)
    {
        if (InternetOn())
        {
            wifi_Icon.SetActive(false);
            if (situation == 0 || situation == 10)
            {
                // itemCountBfr is the score at the last popup and is saved, so the same gain isn't
                // shown twice.
                if (itemCount > itemCountBfr && GameMngr.Get_AllremainTimQues() > 0)
                {
                    // The badge shown during the popup already counts this level's score.
                    if (itemCount >= itemCountRaqib)
                        JaygahTx.GetComponent<Text>().text = (1).ToString();
                    else
                        JaygahTx.GetComponent<Text>().text = (2).ToString();
                    itemCountBfr = itemCount;
                    PlayerPrefs.SetInt(keyBase + "Scorrr_Bfr", itemCountBfr);
                    // The shared effect delay is read and raised by 1 before waiting, so callers
                    // that read this counter afterwards wait one second longer and their popups
                    // play in sequence.
                    delayTmp = GameMngr.Get_challng_EffDelay();
                    GameMngr.Set_challng_EffDelay(delayTmp + 1);
                    yield return new WaitForSeconds(delayTmp);
                    // Child 5 of this object holds the popup, with its amount text in child 1. It
                    // stays visible for one second.
                    transform.GetChild(5).gameObject.SetActive(true);
                    transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "+" + GameMngr.Get_AllremainTimQues();
                    GameMngr.playEventSound(plus, volumee: 3);
                    yield return new WaitForSeconds(1);
                    transform.GetChild(5).gameObject.SetActive(false);
                }
            }
            if (itemCount >= itemCountRaqib)
                JaygahTx.GetComponent<Text>().text = (1).ToString();
            else
                JaygahTx.GetComponent<Text>().text = (2).ToString();
        }
        else
        {
            wifi_Icon.SetActive(true);
            JaygahTx.GetComponent<Text>().text = "";
        }
    }

    #endregion

    #region override methods

    /// <summary>
    /// Always allows the parent and never the icon, whatever the game type, topic or situation.
    /// </summary>
    public override (bool enablePermission_parnt, bool enableIcon) ChallengePermission(string gameTyp, string mozuatLevel, int situation)
    {
        return (true, false);
    }

    /// <summary>
    /// Fills the pre-level panel with the remaining time, both names and both icons. Icons load
    /// only while the player's image has no sprite, so repeated calls don't reload them. The rival
    /// icon comes from the id saved by findRaqib.
    /// </summary>
    protected override void updateForsatUi(Transform parent)
    {
        parent.GetComponent<Text>().text = "اگه مرحله رو نبری، زمانی که ذخیره کردی از دست میدی! ";
        forsatUi.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = (GameMngr.Get_AllremainTimQues() + "ثانیه ").faConvert();
        forsatUi.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = myName.faConvert();
        forsatUi.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = nameRaqib.faConvert();
        if (forsatUi.transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<Image>().sprite == null)
        {
            ItemAd itmRsrc = Resources.Load<ItemAd>("LebasHa/" + PlayerPrefs.GetInt("PPrflIconSlc", 200) + "_icon");
            forsatUi.transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<Image>().sprite = itmRsrc.bannr;
            itmRsrc = Resources.Load<ItemAd>("LebasHa/" + PlayerPrefs.GetInt(keyBase + "prflRqb") + "_icon");
            forsatUi.transform.GetChild(5).GetChild(1).GetChild(0).GetComponent<Image>().sprite = itmRsrc.bannr;
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// The score grows by GameMngr.Get_AllremainTimQues() and is saved immediately, so the gain
    /// survives an app restart.
    /// </summary>
    public override void plusChallngItem()
    {
        itemCount = itemCount + GameMngr.Get_AllremainTimQues();
        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
    }

    /// <summary>
    /// Refreshes step and rival score from PlayerPrefs. Once time is up (differUnlk &lt;= 0), it
    /// ends the race, but only when the game state is 0 and Get_HlpOvred is false; otherwise the
    /// end waits for a later check.
    /// </summary>
    public override void checkChalleng_Steps()
    {
        ChengeParent_Icon(null, -1);
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        itemCountRaqib = PlayerPrefs.GetInt(keyBase + "ScorrrRqb");
        differUnlk = challngStrtTm - (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond);
        if (GameMngr.getGameState() == 0 && !GameMngr.Get_HlpOvred() && differUnlk <= 0)
            StartCoroutine(OnEnd_ChallengTime());
    }

    /// <summary>
    /// Moves the simulated rival score forward from elapsed time. Elapsed is challngMaxTime minus
    /// the time left, clamped to challngMaxTime after the deadline. For each period that has
    /// started (in whole minutes) whose running quota the rival hasn't reached, it adds (elapsed -
    /// period start) / randNPrd steps of 16-47 points, capped at that running quota.
    /// </summary>
    void updateItemRaqib()
    {
        itemCountRaqib = PlayerPrefs.GetInt(keyBase + "ScorrrRqb");
        differUnlk = challngStrtTm - (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond);
        System.Int64 challngSecondPassed = challngMaxTime - differUnlk;
        if (differUnlk < 0)
            challngSecondPassed = challngMaxTime;
        // One step lasts 2, 3 or 4 minutes, drawn once per call; maxRand is redrawn for each
        // period.
        int randNPrd = 60000 * Random.Range(2, 5);
        int numIttmGet, i;
        int startTmp = 0, stItmTmp = 0;
        // Example: elapsed 1,000,000 ms, first period 500,000 ms, quotas 20 and 18, steps of
        // 180,000 ms. Period 0: 5 steps of at least 16, capped at 20. Period 1 starts at minute 8,
        // before minute 16, so 500,000 / 180,000 = 2 steps are added, capped at 38. The rival
        // reaches its running quota quickly, and the result is saved for the next call.
        for (i = 0; i < dore; i++)
        {
            stItmTmp += itemMaxDore[i];
            if (challngSecondPassed / 60000 > (startTmp / 60000) && itemCountRaqib < stItmTmp)
            {
                int maxRand = Random.Range(minItemInLvl, minItemInLvl * 3);
                numIttmGet = (int)((challngSecondPassed - startTmp) / randNPrd);
                itemCountRaqib = itemCountRaqib + (numIttmGet * maxRand);
                if (itemCountRaqib > stItmTmp)
                    itemCountRaqib = stItmTmp;
            }
            startTmp += timePeriod[i];
        }
        PlayerPrefs.SetInt(keyBase + "ScorrrRqb", itemCountRaqib);
    }


    /// <summary>
    /// Opens the race dialog. The rival score is advanced before base.Onclick_Challeng, so
    /// everything drawn below uses the new value. Online, it draws a two-part bar, the lead
    /// indicator, names, scores and icons; offline, it shows a retry or exit panel.
    /// </summary>
    public override void Onclick_Challeng()
    {
        updateItemRaqib();
        base.Onclick_Challeng();
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        myName = PlayerPrefs.GetString(keyBase + "nmeMyy");
        nameRaqib = PlayerPrefs.GetString(keyBase + "nmeRqb");
        EventDlg.GetChild(0).gameObject.SetActive(true);
        GameMngr.playEventSound(music, volumee: 1);
        if (InternetOn())
        {
            wifi_Icon.SetActive(false);
            if ((itemCount + itemCountRaqib) > 0)
            {
                // The bar is 217 units wide and centred, so the marker sits at share * 217 -
                // 108.5. Each side keeps at least 10%: with scores 5 and 95, the player side is
                // drawn at 21.7 instead of 10.85. Example 30 vs 70: widths 65.1 and 151.9, marker
                // at -43.4.
                if ((float)itemCount / (float)(itemCount + itemCountRaqib) < 0.1f)
                {
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(0.1f * 217, 20);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(0.9f * 217, 20);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(0.1f * 217 - 108.5f, 18);
                }
                else if ((float)itemCountRaqib / (float)(itemCount + itemCountRaqib) < 0.1f)
                {
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(0.9f * 217, 20);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(0.1f * 217, 20);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(0.9f * 217 - 108.5f, 18);
                }
                else
                {
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2((float)itemCount / (float)(itemCount + itemCountRaqib) * 217, 20);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2((float)itemCountRaqib / (float)(itemCount + itemCountRaqib) * 217, 20);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetComponent<RectTransform>().anchoredPosition =
                        new Vector2((float)itemCount / (float)(itemCount + itemCountRaqib) * 217 - 108.5f, 18);
                }
            }
            else
            {
                // With both scores 0, the bar splits evenly and the marker sits in the middle.
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(108.5f, 20);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(108.5f, 20);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 18);
            }



            // Child 5 is flipped with localScale x = -1 when the rival leads; a tie shows its
            // other child instead.
            if (itemCount < itemCountRaqib)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).localScale = new Vector2(-1f, 1);
                GameMngr.playEventSound(plus, volumee: 3);
            }
            else if (itemCount > itemCountRaqib)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).localScale = new Vector2(1, 1);
                GameMngr.playEventSound(plus, volumee: 3);
            }
            else
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(false);
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(true);
            }

            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponentInChildren<Text>().text = itemCount + "";
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponentInChildren<Text>().text = itemCountRaqib + "";
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = myName.faConvert();
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = nameRaqib.faConvert();
            // Both icons load once, while the player's image has no sprite.
            if (EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetChild(0).GetComponent<Image>().sprite == null)
            {
                ItemAd itmRsrc = Resources.Load<ItemAd>("LebasHa/" + PlayerPrefs.GetInt("PPrflIconSlc", 200) + "_icon");
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetChild(0).GetComponent<Image>().sprite = itmRsrc.bannr;
                itmRsrc = Resources.Load<ItemAd>("LebasHa/" + PlayerPrefs.GetInt(keyBase + "prflRqb") + "_icon");
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetChild(0).GetComponent<Image>().sprite = itmRsrc.bannr;
                Resources.UnloadUnusedAssets();
            }

            // Ties count as rank 1, matching the win check in OnEnd_ChallengTime.
            if (itemCount >= itemCountRaqib)
                JaygahTx.GetComponent<Text>().text = (1).ToString();
            else
                JaygahTx.GetComponent<Text>().text = (2).ToString();

            // The first-visit setup runs after the normal layout, so its changes override it. The
            // flag is then stored and stays 1 until LoadOnceAtStart resets it on a first run.
            if (PlayerPrefs.GetInt(keyBase + "FisrtTim", 0) == 0)
            {
                firstTimeEnterOnline();
                PlayerPrefs.SetInt(keyBase + "FisrtTim", 1);
            }

            // Hides the first child of the gift holder and rebinds the gift button, clearing
            // earlier listeners so each click opens the box once.
            GiftInBoxObj = EventDlg.GetChild(0).GetChild(0).GetChild(6);
            if (GiftInBoxObj.childCount > 0)
                GiftInBoxObj.GetChild(0).gameObject.SetActive(false);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickGiftBox(0, 1, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4), 0);
            });
        }
        else
        {
            // Offline. Retry reruns this method, which also reruns updateItemRaqib; exit restores
            // the captured state and reactivates the challenges.
            wifi_Icon.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<Text>().text = "براي ورود به رقابت ، اينترنت گوشي را روشن کنيد";
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(false);
                Onclick_Challeng();
            });
            int stateTmp = stateEnter;
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(3).GetChild(0).GetComponent<Text>().text = "خروج".faConvert();
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(3).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(false);
                EventDlg.gameObject.SetActive(false);
                EventDlg.GetChild(0).gameObject.SetActive(false);
                GameMngr.setState(stateTmp);
                GameMngr.playEventSound();
                GameMngr.ActivateChallenges();
            });
        }
    }

    /// <summary>
    /// Ends the race after time runs out. It enters state 501, rebuilds the dialog through
    /// Onclick_Challeng, then shows the result. A win or tie resets both scores; a loss keeps them.
    /// Offline, it waits on a retry or cancel panel instead.
    /// </summary>
    public override IEnumerator OnEnd_ChallengTime()
    {
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        EnableChallng_ParntAndState(501);
        yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
        Onclick_Challeng();
        EventDlg.GetChild(0).GetChild(0).GetChild(5).gameObject.SetActive(true);
        // Children 1 and 2 of the marker show the win and loss markers; exactly one is active.
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(1).gameObject.SetActive(itemCount >= itemCountRaqib);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetChild(2).gameObject.SetActive(itemCount < itemCountRaqib);
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);
        if (InternetOn())
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(0).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
            if (itemCount >= itemCountRaqib)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = "پایان مسابقه".faConvert();
                EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("win");
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).localScale = new Vector2(1, 1);
                itemCount = 0;
                PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
                itemCountRaqib = 0;
                PlayerPrefs.SetInt(keyBase + "ScorrrRqb", itemCountRaqib);
                // Not the last round: the step advances and a new race is generated at once. step
                // is held in k across StartChalleng and written back, so the new race keeps the
                // advanced step. Both buttons then reopen the dialog for the new race.
                if (step < maxRound - 1)
                {
                    PlusStep(true);
                    int k = step;
                    StartChalleng();
                    step = k;
                    PlayerPrefs.SetInt(keyBase + "Stp", step);
                    int stateTmp = stateEnter;
                    EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
                    EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
                    {
                        EventDlg.gameObject.SetActive(false);
                        GameMngr.setState(stateTmp);
                        GameMngr.playEventSound();
                        Onclick_Challeng();
                        EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("start");
                        GameMngr.playEventSound(start, volumee: 3);
                        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = "رقیب بعدی".faConvert();
                    });
                    EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
                    EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
                    {
                        EventDlg.gameObject.SetActive(false);
                        GameMngr.setState(stateTmp);
                        GameMngr.playEventSound();
                        Onclick_Challeng();
                        EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("start");
                        GameMngr.playEventSound(start, volumee: 3);
                        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = "رقیب بعدی".faConvert();
                    });
                }
                else
                {
                    // Last round: the step advances, and both the base ending and GameMngr's
                    // active-challenge update run.
                    GameMngr.setState(501);
                    PlusStep(true);
                    StartCoroutine(base.OnEnd_ChallengTime());
                    GameMngr.updateChallengActive(this.gameObject.name.Split('_')[0], this.gameObject);
                    EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = "خروج".faConvert();
                }
                // The reward is granted after 5.5 seconds and is keyed by the step after PlusStep
                // through GiftBaseStep; the buttons reappear afterwards.
                yield return new WaitForSeconds(5.5f);
                GameMngr.enableChallengGift(true, stepsIcon[0], GiftBaseStep(step));
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);

                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
                JaygahTx.GetComponent<Text>().text = (1).ToString();
                GameMngr.playEventSound(win, volumee: 3);
            }
            else
            {
                // Loss: the lead indicator faces the rival, the ending runs, and the buttons
                // appear after 3 seconds.
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(5).localScale = new Vector2(-1, 1);
                GameMngr.setState(501);
                StartCoroutine(base.OnEnd_ChallengTime());
                GameMngr.updateChallengActive(this.gameObject.name.Split('_')[0], this.gameObject);
                EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = "تمام".faConvert();
                EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("fail");
                yield return new WaitForSeconds(3);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = "خروج".faConvert();
                GameMngr.playEventSound(fail, volumee: 3);
            }
        }
        else
        {
            // Offline. Retry restarts this coroutine from the beginning; cancel closes the race
            // without a result and destroys the dialog content and this object.
            EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<Text>().text = "براي دریافت جایزه ، اينترنت گوشي را روشن کنيد";
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(false);
                StartCoroutine(OnEnd_ChallengTime());
            });
            int stateTmp = stateEnter;
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(3).GetChild(0).GetComponent<Text>().text = "انصراف".faConvert();
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(3).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(false);
                GameMngr.updateChallengActive(this.gameObject.name.Split('_')[0], this.gameObject);
                EventDlg.gameObject.SetActive(false);
                GameMngr.setState(stateTmp);
                GameMngr.playEventSound();
                // Destroy takes effect at the end of the frame, so DetachChildren removes the
                // content from EventDlg right away.
                Destroy(EventDlg.GetChild(0).gameObject);
                EventDlg.DetachChildren();
                Destroy(this.gameObject);
                GameMngr.ActivateChallenges();
            });
        }
    }

    /// <summary>
    /// Picks a random rival name from Familly.userNames split on '_' and a random icon id from
    /// lebasIds. Both are saved so LoadOnceAtStart and the icon loaders can read them.
    /// </summary>
    void findRaqib()
    {
        Familly familly = new Familly();
        string[] raqibn = familly.userNames.Split('_');
        nameRaqib = raqibn[Random.Range(0, raqibn.Length)];
        PlayerPrefs.SetString(keyBase + "nmeRqb", nameRaqib);
        PlayerPrefs.SetInt(keyBase + "prflRqb", familly.lebasIds[Random.Range(0, familly.lebasIds.Length)]);
    }

    /// <summary>
    /// Maps steps 0, 1 and 2 to 10, 15 and 20, and any other step to 0.
    /// </summary>
    int challng_Item_step(int step)
    {
        if (step == 0) return 10;
        else if (step == 1) return 15;
        else if (step == 2) return 20;
        else return 0;
    }
    /// <summary>
    /// Reward strings for steps 1 to 3, identical here. Entries are joined by '+', each an item id
    /// followed by '@' and an amount. Any other step gives an empty string.
    /// </summary>
    protected override string GiftBaseStep(int stepTmp)
    {
        if (stepTmp == 1)
            return "limited_boster_Shans@" + 15 + "m+" +
                "limited_sharbat@" + 1 + "h+" +
                "limited_boster_Separ@" + 20 + "m";
        else if (stepTmp == 2)
            return "limited_boster_Shans@" + 15 + "m+" +
                "limited_sharbat@" + 1 + "h+" +
                "limited_boster_Separ@" + 20 + "m";
        else if (stepTmp == 3)
            return "limited_boster_Shans@" + 15 + "m+" +
                "limited_sharbat@" + 1 + "h+" +
                "limited_boster_Separ@" + 20 + "m";
        return "";
    }

    /// <summary>
    /// Only NotReachable counts as offline; any other reachability value counts as online.
    /// </summary>
    private bool InternetOn()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
            return false;
        return true;
    }

    /// <summary>
    /// Notification text and the "notify_toop" tag, joined by a '+' char.
    /// </summary>
    protected override string Get_notifyTx()
    {
        return "رقیبت رو با یه فوت کنار بزن" + '+' + "notify_toop";
    }
    #endregion
}
