/*
 * Runs a five-racer car race challenge in which the player, counted by itemCount, races four
 * rivals whose progress is never played but read off precomputed timetables. StartChalleng draws
 * rival names, looks and a prize car through findRaqib, then writes each rival's list of period
 * lengths to PlayerPrefs; checkChalleng_Steps later counts how many periods have elapsed to give
 * each rival a level count. LoadOnceAtStart rebuilds the BazikonHa list from those keys, with the
 * player in slot 0 and rivals in slots 1 to 4, and every rank shown sorts that list by levels,
 * then by finish time. Onclick_Challeng draws the race dialog, bibiSpeak and StartMatch drive the
 * first-visit intro, and OnEnd_ChallengTime either pays out for a top-three finish at 20 levels or
 * closes the challenge. All progress lives in PlayerPrefs keys built on keyBase, so these methods
 * share state through those keys as well as through the fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base members such as keyBase, EventDlg, GameMngr, itemCount, step and challngStrtTm come from
/// Challengs; this class supplies the race rules and the dialog handling.
/// </summary>
public class Reqabat5v5 : Challengs
{
    /// <summary>
    /// OnEnd_ChallengTime starts another round only while step is below maxRound - 1, so with a
    /// value of 1 a win at step 0 ends the challenge.
    /// </summary>
    private int maxRound = 1;
    /// <summary>
    /// Scratch buffer holding one rival's period lengths in milliseconds, rebuilt for each rival in
    /// StartChalleng and LoadOnceAtStart.
    /// </summary>
    private int[] timePeriod;
    /// <summary>
    /// Scratch period count for the rival being processed; the stored count for each rival lives
    /// under keyBase + "dore" + rival index.
    /// </summary>
    private int doreTmp = 5;

    /// <summary>
    /// Five racers in fixed order: index 0 is the player and 1 to 4 are the rivals, so
    /// BazikonHa[i].childIndx equals i, and the row loops depend on that.
    /// </summary>
    List<Bazikon> BazikonHa = new List<Bazikon>();
    /// <summary>
    /// Copy of BazikonHa sorted by rank, refreshed in Onclick_Challeng and used to pick the
    /// finishing-place labels and the top three rows.
    /// </summary>
    List<Bazikon> BazikonHaByLvl = new List<Bazikon>();

    /// <summary>
    /// Place labels for ranks 1 to 5, indexed by a racer's position in BazikonHaByLvl.
    /// </summary>
    private readonly string[] placeTx = {
            "اول", "دوم", "سوم", "چهارم", "پنجم"
        };

    /// <summary>
    /// Per-racer record; each update method overwrites a single field.
    /// </summary>
    private class Bazikon
    {
        /// <summary>
        /// Equals the racer's index in BazikonHa and selects its dialog row (child 4 + childIndx),
        /// which lets a sorted copy find the player again by the value 0.
        /// </summary>
        public int childIndx; // Only For find Index
        public string name;
        public int profilId;
        public int mashinId;
        /// <summary>
        /// Levels reached so far; 20 is the finish line throughout the class.
        /// </summary>
        public int lvlPlayed;
        /// <summary>
        /// Level count last drawn in the race dialog; Onclick_Challeng animates a car only when
        /// lvlPlayed has grown past this value.
        /// </summary>
        public int lvlPlayedBfr;
        /// <summary>
        /// Level count last reflected on the challenge icon; UpdateChallengIcon_AftrWin uses it to
        /// show the earlier rank before the new one.
        /// </summary>
        public int lvlPlayedBfr_Icon;
        /// <summary>
        /// Finish time in milliseconds (DateTime ticks / 10000). A value of 0 means not finished,
        /// and 0 sorts ahead of real times among racers with equal level counts.
        /// </summary>
        public long winTime;

        public Bazikon(int childIndx, string name, int profilId, int mashinId, int lvlPlayed, int lvlPlayedBfr, int lvlPlayedBfr_Icon, long winTime)
        {
            this.childIndx = childIndx;
            this.name = name;
            this.profilId = profilId;
            this.mashinId = mashinId;
            this.lvlPlayed = lvlPlayed;
            this.lvlPlayedBfr = lvlPlayedBfr;
            this.lvlPlayedBfr_Icon = lvlPlayedBfr_Icon;
            this.winTime = winTime;
        }
        public void updatelvlCount(int lvlPlayed)
        {
            this.lvlPlayed = lvlPlayed;
        }
        public void updatelvlCountBfr(int lvlPlayedBfr)
        {
            this.lvlPlayedBfr = lvlPlayedBfr;
        }
        public void updatelvlCountBfr_Icon(int lvlPlayedBfr_Icon)
        {
            this.lvlPlayedBfr_Icon = lvlPlayedBfr_Icon;
        }
        public void setWinTime(long winTime)
        {
            this.winTime = winTime;
        }
        public void updateName(string name)
        {
            this.name = name;
        }
        public void updateProfilePic(int profilId)
        {
            this.profilId = profilId;
        }
        public void updateMashinPic(int mashinId)
        {
            this.mashinId = mashinId;
        }
    }

    void Awake()
    {
        // 176,400,000 ms is 49 hours; StartChalleng divides it by 3,600,000 to get 49 as the top
        // of the rival hour ranges.
        challngMaxTime = 176400000;
    }


    [SerializeField] private AudioClip startBooq;
    [SerializeField] private AudioClip lose;
    [SerializeField] private Text JaygahTx;
    [SerializeField] private GameObject wifi_Icon;
    /// <summary>
    /// Banner of the car offered as first prize, or null when LsssstMshEvn is 0; several UI parts
    /// hide the prize box when it is null.
    /// </summary>
    Sprite carGift;
    /// <summary>
    /// Car id offered as the prize; findRaqib and LoadOnceAtStart set it, and it is marked achieved
    /// after a first-place finish.
    /// </summary>
    int lastCar;
    /// <summary>
    /// Step of the guide's speech in bibiSpeak; callers set it to 0 before the first line, and each
    /// bibiSpeak call adds one.
    /// </summary>
    int speak;
    
    /// <summary>
    /// Restores the challenge from PlayerPrefs when the scene loads: the prize icon, the counts,
    /// the five racers and the player's rank label. On a first start it begins a new challenge
    /// before reading, so the rival keys it loads exist, and after GameMngr's delay it opens the
    /// dialog.
    /// </summary>
    public override IEnumerator LoadOnceAtStart(bool firstTime, Transform parentTmp, int siblingBase)
    {
        this.parentTmp = parentTmp;
        myName = PlayerPrefs.GetString(keyBase + "nmeMyy");

        if (firstTime)
        {
            // Clearing FisrtTim makes the next online Onclick_Challeng play the intro through
            // firstTimeEnterOnline.
            UnityEngine.PlayerPrefs.SetInt(keyBase + "FisrtTim", 0);
            // Must run before the reads below, because it writes the rival keys they load.
            StartChalleng();
        }

        // A value of 0 means findRaqib found no prize car, so the default step icon is shown;
        // otherwise the prize car's icon from Resources becomes both the step icon and carGift.
        if (PlayerPrefs.GetInt("LsssstMshEvn") == 0)
        {
            iconStep.sprite = stepsIcon[0];
        }
        else
        {
            lastCar = PlayerPrefs.GetInt("LsssstMshEvn");
            ItemAd adTmp = Resources.Load<ItemAd>("Mashin/" + PlayerPrefs.GetInt("LsssstMshEvn") + "_icon");
            iconStep.sprite = adTmp.bannr;
            carGift = adTmp.bannr;
        }

        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        itemCount = PlayerPrefs.GetInt(keyBase + "Scorrr", 0);
        itemCountBfr = PlayerPrefs.GetInt(keyBase + "Scorrr_Bfr", 0);

        if (PlayerPrefs.HasKey(keyBase + "timSt"))
        {
            // The HasKey guard means the stored string is what supplies the value; it is parsed as
            // milliseconds.
            challngStrtTm = Convert.ToInt64(PlayerPrefs.GetString(keyBase + "timSt", (System.DateTime.Now.Ticks / 10000).ToString()));
        }
        // The player's entry: its level count is itemCount, its look and car default to 200 and
        // 100 when the player chose none, and winTime stays 0 until checkChalleng_Steps records a
        // finish.
        BazikonHa.Add(new Bazikon(0, myName, PlayerPrefs.GetInt("PPrflIconSlc", 200), PlayerPrefs.GetInt("SlctMashNw", 100), itemCount, PlayerPrefs.GetInt(keyBase + "Scorrr_ListBfr" + 0),
            PlayerPrefs.GetInt(keyBase + "Scorrr_IcnBfr" + 0), Convert.ToInt64(PlayerPrefs.GetString(keyBase + "wnnnTimMy", "0"))));

        // Builds rival entries 1 to 4. The keys ScorrrRqb, wnnnTim, dore and TmPriod use the
        // 0-based rival index i, while the name, look, car and Bfr snapshot keys use the list
        // index i + 1.
        for (int i = 0; i < 4; i++)
        {
            doreTmp = PlayerPrefs.GetInt(keyBase + "dore" + i);
            timePeriod = new int[doreTmp];
            for (int j = 0; j < doreTmp; j++)
            {
                timePeriod[j] = PlayerPrefs.GetInt(keyBase + "TmPriod" + i + "" + j);
            }

            BazikonHa.Add(new Bazikon(i + 1, PlayerPrefs.GetString(keyBase + "nmeRqb" + (i + 1)), PlayerPrefs.GetInt(keyBase + "prflRqb" + (i + 1)),
                  PlayerPrefs.GetInt(keyBase + "mashnRqb" + (i + 1)), PlayerPrefs.GetInt(keyBase + "ScorrrRqb" + i), PlayerPrefs.GetInt(keyBase + "Scorrr_ListBfr" + (i + 1)),
                  PlayerPrefs.GetInt(keyBase + "Scorrr_IcnBfr" + (i + 1)), Convert.ToInt64(PlayerPrefs.GetString(keyBase + "wnnnTim" + i, "0"))));
        }

        // Ranks are shown only when a network is reachable; offline, the wifi icon replaces them.
        if (InternetOn())
        {
            wifi_Icon.SetActive(false);
            // Rank is by levels descending, then by earlier finish time. A winTime of 0 (not
            // finished) sorts before any real time among equal counts. The player is the entry
            // in slot 0, whatever the rivals are named.
            int indxJaygah = BazikonHa.OrderByDescending(m => m.lvlPlayed)
                                 .ThenBy(m => m.winTime)
                                 .ToList().FindIndex(a => a.childIndx == 0);
            // FindIndex is 0-based, so a player ranked first shows #1.
            JaygahTx.GetComponent<Text>().text = "#" + (indxJaygah + 1);
        }
        else
        {
            wifi_Icon.SetActive(true);
            JaygahTx.GetComponent<Text>().text = "";
        }




        // Only on a first start does the race dialog open by itself, after GameMngr's show delay.
        if (firstTime)
        {
            EnableChallng_ParntAndState(500);
            yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
            Onclick_Challeng();
        }

        // Passes the object name up to its first underscore as the challenge key.
        GameMngr.EnableChallng_UiTask(true, gameObject.name.Split('_')[0], null);

    }


    /// <summary>
    /// Sets up the intro for the first online visit. It hides the rival cars, the start button and
    /// the prize box, then shows the guide panel (child 7) with its first line. The guide's button
    /// calls bibiSpeak again, so each tap advances one line until the last line hands over to
    /// StartMatch or to name entry.
    /// </summary>
    private void firstTimeEnterOnline()
    {

        // Rows 5 to 8 are the rivals, and child 2 of each row is its car.
        for (int i = 1; i <= 4; i++)
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).gameObject.SetActive(false);
        }

        speak = 0;
        // With speak at 0, this shows the greeting and leaves speak at 1, so the next tap gives
        // the second line.
        bibiSpeak("start");
        EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(9).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(true);
        // Listeners are cleared first so that repeated visits do not stack several bibiSpeak calls
        // on one tap.
        EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
        {
            bibiSpeak("start");
        });
        EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("preStart");
        EventDlg.GetChild(0).GetChild(0).GetChild(5).gameObject.SetActive(false);

        EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);

        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = "شروع".faConvert();

        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Leaves the intro and shows the track. differUnlk is challngStrtTm minus now in ms, which is
    /// the time left, since checkChalleng_Steps ends the race when it reaches 0. If it is still
    /// above challngMaxTime - 120,000, under two minutes have passed and the animated start plays;
    /// later entries show all cars at once with the horn.
    /// </summary>
    private void StartMatch()
    {
        EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = "بریم انجامش بدیم".faConvert();
        differUnlk = challngStrtTm - (System.DateTime.Now.Ticks / 10000);
        Debug.Log("differWnDay:  " + differUnlk);
        // Example: 48 h 59 min left is 176,340,000 ms, which is above 176,280,000, so the animated
        // start runs.
        if (differUnlk > (challngMaxTime - 120000))
        {
            EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("start");
            StartCoroutine(playStartCarMove());
        }
        else
        {
            for (int i = 1; i <= 4; i++)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).gameObject.SetActive(true);
            }
            EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
            GameMngr.playEventSound(startBooq, 3, 0);
        }

        // stateEnter is copied now so the button restores the state current when the match opened,
        // not whatever stateEnter holds at the later click.
        int stateTmp = stateEnter;
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
        {
            EventDlg.gameObject.SetActive(false);
            GameMngr.setState(stateTmp);
            GameMngr.playEventSound(null, 0, 0);
            GameMngr.ActivateChallenges();
        });


        // Opens gift box 0 to preview the first-place reward; Invoke then looks up GiftBoxDisable
        // by name and calls it after 2 seconds.
        OnClickGiftBox(0, 0, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3), -0.15f);
        Invoke("GiftBoxDisable", 2f);
    }

    /// <summary>
    /// Start sequence: the player's car (row 4) starts first. After 2 s, each rival car appears and
    /// starts, with waits of 0.16, 0.32, 0.48 and 0.64 s (about 1.6 s in all), before the buttons
    /// show and the horn plays.
    /// </summary>
    IEnumerator playStartCarMove()
    {
        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Animator>().SetTrigger("CarStart");
        yield return new WaitForSeconds(2);

        for (int i = 1; i <= 4; i++)
        {
            yield return new WaitForSeconds(i * 0.16f);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetComponent<Animator>().SetTrigger("CarStart");
            GameMngr.playEventSound(plus, 3, 0);
        }
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
        EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.85f);
        GameMngr.playEventSound(startBooq, 3, 0);
    }

    /// <summary>
    /// Begins a new race: base setup, fresh rivals and prize, then the player's and rivals' scores,
    /// finish times and Bfr snapshots reset to 0, and each rival gets a random timetable. Every
    /// period is a whole number of minutes stored in ms, and their running sums are the moments at
    /// which the rival gains a level.
    /// </summary>
    public override void StartChalleng()
    {
        base.StartChalleng();
        findRaqib();

        // The timetable is laid over the real UTC clock starting now, so pauses can be added when
        // a level would land in certain hours.
        DateTime time = DateTime.UtcNow;
        int currentHour = time.Hour;
        int PostChallng_GapInHour = UnityEngine.Random.Range(21, 25);
        int CreateRaqiPeriodFromHour = UnityEngine.Random.Range(12, 16);
        int startInterval = 4;
        int total = 0;
        int RaqibCnt = 4;
        int challngMaxHour = (challngMaxTime / 3600000);
        // Pool of the four rival profiles 0 to 3. Each rival draws one and removes it, so every
        // profile is used exactly once, in random order.
        List<int> tempNumbers = Enumerable.Range(0, RaqibCnt).ToList();

        PlayerPrefs.SetString(keyBase + "wnnnTimMy", "0");
        PlayerPrefs.SetInt(keyBase + "Scorrr_ListBfr" + 0, 0);
        PlayerPrefs.SetInt(keyBase + "Scorrr_IcnBfr" + 0, 0);

        for (int i = 0; i < RaqibCnt; i++)
        {
            PlayerPrefs.SetInt(keyBase + "ScorrrRqb" + i, 0);
            PlayerPrefs.SetInt(keyBase + "Scorrr_ListBfr" + (i + 1), 0);
            PlayerPrefs.SetInt(keyBase + "Scorrr_IcnBfr" + (i + 1), 0);
            PlayerPrefs.SetString(keyBase + "wnnnTim" + i, "0");

            total = 0;
            // Sets the hour from which a level pushes the next one 10 hours later; integer
            // Random.Range excludes the top, so the hour is 20 to 23. A gap hour of 20 or 21 puts
            // the 3-hour pause window's start at 12 or 13, and 22 or 23 puts it at 14 or 15.
            PostChallng_GapInHour = UnityEngine.Random.Range(20, 24);
            if (PostChallng_GapInHour <= 21)
            {
                CreateRaqiPeriodFromHour = UnityEngine.Random.Range(12, 14);
            }
            else
            {
                CreateRaqiPeriodFromHour = UnityEngine.Random.Range(14, 16);
            }
            // Reset for each rival to the full 49 hours; profiles 0 and 1 shorten it below.
            challngMaxHour = (challngMaxTime / 3600000);

            int generatedNumberIndex = UnityEngine.Random.Range(0, tempNumbers.Count);
            int generatedNumber = tempNumbers[generatedNumberIndex];
            tempNumbers.Remove(generatedNumber);
            // Profile 0 has 20 periods, a first step of 3 to 5 minutes, and a spread over 25 to 48
            // hours, so it is a fast rival able to reach 20.
            if (generatedNumber == 0)
            {
                doreTmp = 20;
                startInterval = 3;
                challngMaxHour = UnityEngine.Random.Range(25, (challngMaxTime / 3600000));
            }
            else if (generatedNumber == 1)
            {
                // Profile 1 also has 20 periods, with a first step of 10 to 19 minutes and a
                // spread over 38 to 48 hours.
                doreTmp = 20;
                startInterval = 10;
                challngMaxHour = UnityEngine.Random.Range(38, (challngMaxTime / 3600000));
            }
            else if (generatedNumber == 2)
            {
                // Profile 2 has 10 to 19 periods, so it can never reach 20 levels; its first step
                // is 20 to 39 minutes over the full 49 hours.
                doreTmp = UnityEngine.Random.Range(10, 20);
                startInterval = 20;
            }
            else if (generatedNumber == 3)
            {
                // Profile 3 has 1 to 9 periods with a first step of 180 to 359 minutes, and it
                // takes look 200 or 300 and car 100 in place of findRaqib's random picks.
                doreTmp = UnityEngine.Random.Range(1, 10);
                startInterval = 180;
                PlayerPrefs.SetInt(keyBase + "prflRqb" + (i + 1), new int[] {
                    200,
                    300
                }[UnityEngine.Random.Range(0, 2)]);
                PlayerPrefs.SetInt(keyBase + "mashnRqb" + (i + 1), 100);
            }
            // The count is stored so checkChalleng_Steps knows how many TmPriod keys to read.
            PlayerPrefs.SetInt(keyBase + "dore" + i, doreTmp);
            timePeriod = new int[doreTmp];
            for (int j = 0; j < doreTmp; j++)
            {
                // Period rule: slot = challngMaxHour*60/doreTmp minutes. If the average so far
                // (total / j, in ms) is under half a slot, the draw is slot/2 to slot-1 minutes;
                // if over, startInterval to slot/2-1; if exactly half, startInterval to slot-1.
                // Example: 49 h and 20 periods give a 147-minute slot and a half of 4,410,000 ms,
                // so an average of 3,000,000 ms draws 73 to 146 minutes.
                if (j == 0)
                {
                    timePeriod[j] = UnityEngine.Random.Range(startInterval, startInterval * 2) * 60000;
                }
                else if (j == 1 && i == 0)
                {
                    // Only rival slot 0 gets a second period of startInterval to 4*startInterval-1
                    // minutes. Because the j == 0 branch comes first, total / j never divides by
                    // zero.
                    timePeriod[j] = UnityEngine.Random.Range(startInterval, startInterval * 4) * 60000;
                }
                else if (total / j < ((((challngMaxHour * 60) / doreTmp) * 60000) / 2))
                {
                    timePeriod[j] = UnityEngine.Random.Range((((challngMaxHour * 60) / doreTmp) / 2), (((challngMaxHour * 60) / doreTmp))) * 60000;
                }
                else if (total / j > ((((challngMaxHour * 60) / doreTmp) * 60000) / 2))
                {
                    timePeriod[j] = UnityEngine.Random.Range(startInterval, (((challngMaxHour * 60) / doreTmp) / 2)) * 60000;
                }
                else
                {
                    timePeriod[j] = UnityEngine.Random.Range(startInterval, (((challngMaxHour * 60) / doreTmp))) * 60000;
                }
                // total takes the drawn period before any pause is added, so the averaging rule
                // ignores pauses.
                total += timePeriod[j];
                time = time.AddMilliseconds(timePeriod[j]);
                // If the running clock lands at or after the gap hour, the period grows by 10
                // hours (36,000,000 ms). Otherwise, if it lands in the two hours from
                // CreateRaqiPeriodFromHour, it grows by 3 hours (10,800,000 ms). Example: with gap
                // hour 21, a level at 21:30 UTC moves to 07:30 the next day.
                if (time.Hour >= PostChallng_GapInHour)
                {
                    timePeriod[j] = timePeriod[j] + 36000000;
                    time = time.AddMilliseconds(36000000);
                }
                else if (time.Hour >= CreateRaqiPeriodFromHour && time.Hour <= CreateRaqiPeriodFromHour + 1)
                {
                    timePeriod[j] = timePeriod[j] + 10800000;
                    time = time.AddMilliseconds(10800000);
                }
                // The key is TmPriod + rival index + period index. With one-digit rival indexes,
                // the first digit always tells rivals apart: rival 1, period 0 is TmPriod10, and
                // rival 0, period 10 is TmPriod010.
                PlayerPrefs.SetInt(keyBase + "TmPriod" + i + "" + j, timePeriod[j]);
            }
        }

    }

    /// <summary>
    /// Refreshes the rank on the challenge icon after a level. For situation 0 or 10, when the
    /// player has gained since the last icon snapshot, it first shows the rank from that snapshot
    /// and saves all five current counts as the new one. It then waits its turn, flashes child 5
    /// for a second, and finally shows the current rank.
    /// </summary>
    public override IEnumerator UpdateChallengIcon_AftrWin(int situation)
    {
        if (InternetOn())
        {
            myName = PlayerPrefs.GetString(keyBase + "nmeMyy");
            wifi_Icon.SetActive(false);
            int indxJaygah;

            if ((situation == 0) || (situation == 10))
            {
                if (itemCount > PlayerPrefs.GetInt(keyBase + "Scorrr_IcnBfr" + 0))
                {
                    indxJaygah = BazikonHa.OrderByDescending(m => m.lvlPlayedBfr_Icon)
                                         .ThenBy(m => m.winTime)
                                         .ToList().FindIndex(a => a.childIndx == 0);
                    JaygahTx.GetComponent<Text>().text = "#" + (indxJaygah + 1);
                    // List indexes 0 to 4 match the Scorrr_IcnBfr keys for the player (0) and the
                    // rivals (1 to 4).
                    for (int i = 0; i <= 4; i++)
                    {
                        PlayerPrefs.SetInt(keyBase + "Scorrr_IcnBfr" + i, BazikonHa[i].lvlPlayed);
                        BazikonHa[i].updatelvlCountBfr_Icon(BazikonHa[i].lvlPlayed);
                    }
                    // The shared delay is read and then raised by 1 s, so several icons updating
                    // together flash one after another.
                    delayTmp = GameMngr.Get_challng_EffDelay();
                    GameMngr.Set_challng_EffDelay(delayTmp + 1f);
                    
                    yield return new WaitForSeconds(delayTmp);
                    transform.GetChild(5).gameObject.SetActive(true);
                    GameMngr.playEventSound(plus, 3, 0);
                    yield return new WaitForSeconds(1f);
                    transform.GetChild(5).gameObject.SetActive(false);
                }
            }
            indxJaygah = BazikonHa.OrderByDescending(m => m.lvlPlayed)
                                 .ThenBy(m => m.winTime)
                                 .ToList().FindIndex(a => a.childIndx == 0);
            JaygahTx.GetComponent<Text>().text = "#" + (indxJaygah + 1);
        }
        else 
        {
            wifi_Icon.SetActive(true);
            JaygahTx.GetComponent<Text>().text = "";
        }
    }


    /// <summary>
    /// Entry is always allowed, and the second flag is always false.
    /// </summary>
    public override (bool, bool) ChallengePermission(string gameTyp, string mozuatLevel, int situation)
    {
        return (true, false);
    }


    /// <summary>
    /// Fills the leave-warning panel. The sprites are set only while child 1 has none, so the
    /// player's car and the prize car (carGift, possibly null) are loaded once.
    /// </summary>
    protected override void updateForsatUi(Transform parent)
    {
        parent.GetComponent<Text>().text = "اگه الان خارج بشی، ممکنه از بقیه عقب بیفتی!! ";
        if (forsatUi.transform.GetChild(1).GetComponent<Image>().sprite == null)
        {
            ItemAd adTmp = Resources.Load<ItemAd>("Mashin/" + BazikonHa[0].mashinId + "_icon");
            forsatUi.transform.GetChild(1).GetComponent<Image>().sprite = adTmp.bannr;

            forsatUi.transform.GetChild(0).GetComponent<Image>().sprite = carGift;
        }
    }

   
    /// <summary>
    /// Adds one level for the player, saves it under Scorrr, and mirrors it into BazikonHa[0] so
    /// later rankings see it without reloading.
    /// </summary>
    public override void plusChallngItem()
    {
        itemCount++;
        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
        BazikonHa[0].updatelvlCount(itemCount);
    }


    /// <summary>
    /// Brings every racer up to date and decides whether the race is over.
    /// </summary>
    public override void checkChalleng_Steps()
    {
        ChengeParent_Icon(null, -1);

        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        long winTime = 0;
        // A wnnnTimMy value of "0" marks no finish yet, so the finish time is stamped only the
        // first time itemCount reaches 20.
        if (itemCount >= 20 && PlayerPrefs.GetString(keyBase + "wnnnTimMy") == "0")
        {
            winTime = System.DateTime.Now.Ticks / 10000;
            PlayerPrefs.SetString(keyBase + "wnnnTimMy", winTime.ToString());
            BazikonHa[0].setWinTime(winTime);
        }


        // endTime is the time elapsed since the start in ms, found as challngMaxTime minus the
        // time left; once the time left is negative, it is capped at the full 49 hours.
        differUnlk = challngStrtTm - (System.DateTime.Now.Ticks / 10000);
        long endTime = challngMaxTime - differUnlk;
        if (differUnlk < 0)
        {
            endTime = challngMaxTime;
        }

        long endTimeTmp = endTime;

        int ScorrrRb = 0;
        // A rival's level count is the number of its periods that end at least one minute before
        // now. Example: with 30 minutes elapsed (1,800,000 ms) and periods of 5, 10 and 20
        // minutes, 25 and 15 whole minutes remain after the first two but -5 after the third, so
        // the rival has 2 levels.
        for (int i = 0; i < 4; i++)
        {
            doreTmp = PlayerPrefs.GetInt(keyBase + "dore" + i);
            ScorrrRb = 0;
            endTimeTmp = endTime;
            for (int j = 0; j < doreTmp; j++)
            {
                endTimeTmp = endTimeTmp - PlayerPrefs.GetInt(keyBase + "TmPriod" + i + "" + j);
                // Integer division means that under 60,000 ms left, or a negative value, counts as
                // not reached.
                if (endTimeTmp / 60000 <= 0)
                {
                    break;
                }
                else
                {
                    ScorrrRb++;
                    // A rival's finish time is stamped the first time a check sees it at 20, as
                    // now plus 0 to 59 random seconds, rather than the moment its period ended.
                    if (ScorrrRb >= 20 && PlayerPrefs.GetString(keyBase + "wnnnTim" + i) == "0")
                    {
                        winTime = System.DateTime.Now.Ticks / 10000 + UnityEngine.Random.Range(0, 60) * 1000;
                        PlayerPrefs.SetString(keyBase + "wnnnTim" + i, winTime.ToString());
                        BazikonHa[i + 1].setWinTime(winTime);
                    }
                }
            }
            // Counts are recomputed from scratch on each call, so they depend only on the clock
            // and the stored periods.
            PlayerPrefs.SetInt(keyBase + "ScorrrRqb" + i, ScorrrRb);
            BazikonHa[i + 1].updatelvlCount(ScorrrRb);
        }
        int indxJaygah = BazikonHa.OrderByDescending(m => m.lvlPlayed)
                              .ThenBy(m => m.winTime)
                              .ToList().FindIndex(a => a.childIndx == 0);
        JaygahTx.GetComponent<Text>().text = "#" + (indxJaygah + 1);


        differUnlk = challngStrtTm - (System.DateTime.Now.Ticks / 10000);
        // The race ends when the player has 20 levels or the time left reaches 0. The end sequence
        // starts only in game state 0 with Get_HlpOvred false; otherwise a later check starts it.
        if (itemCount >= 20 || differUnlk <= 0)
        {
            if ((GameMngr.getGameState() == 0) && (!GameMngr.Get_HlpOvred()))
            {
                StartCoroutine(OnEnd_ChallengTime());
            }
        }
    }

    /// <summary>
    /// Opens the race dialog. It first recomputes scores. Online, it draws all five rows, moves the
    /// cars, labels finishers, places the three gift boxes beside the top three rows, and runs the
    /// intro on the first online visit. Offline, it shows a retry-or-exit panel.
    /// </summary>
    public override void Onclick_Challeng()
    {
        base.Onclick_Challeng();
        EventDlg.GetChild(0).gameObject.SetActive(true);
        GameMngr.playEventSound(music, 1, 0);

        checkChalleng_Steps();

        if (InternetOn())
        {
            wifi_Icon.SetActive(false);
            step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
            myName = PlayerPrefs.GetString(keyBase + "nmeMyy");
            // Track labels: start 0 and finish 20.
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = "0";
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "20";


            // The sorted copy holds the same objects, so IndexOf on it gives a racer's rank.
            BazikonHaByLvl = BazikonHa.OrderByDescending(m => m.lvlPlayed)
                                    .ThenBy(m => m.winTime)
                                    .ToList();

            int indxJaygah1 = BazikonHaByLvl[0].childIndx;
            int indxJaygah2 = BazikonHaByLvl[1].childIndx;
            int indxJaygah3 = BazikonHaByLvl[2].childIndx;
            Debug.Log("Onclick_Challeng     " + indxJaygah1 + "  " + indxJaygah2 + "  " + indxJaygah3 + "  ");

            // Portraits and car pictures are loaded only while the player's portrait is empty, so
            // later opens skip the Resources loads.
            bool isPicSt = EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(0).GetChild(0).GetComponent<Image>().sprite == null;
            for (int i = 0; i <= 4; i++)
            {
                if (BazikonHa[i].lvlPlayed < 20)
                {
                    // Car x = 70 + lvl/20*340, plus 73 once finished. Example: 10 levels give 240,
                    // and 20 levels give 483.
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(70 + (BazikonHa[i].lvlPlayed / 20f) * 340, 7);
                }
                else
                {
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(70 + (BazikonHa[i].lvlPlayed / 20f) * 340 + 73, 7);
                }
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = "" + BazikonHa[i].lvlPlayed;
                if (isPicSt)
                {
                    ItemAd adTmp = Resources.Load<ItemAd>("LebasHa/" + BazikonHa[i].profilId + "_icon");
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(0).GetChild(0).GetComponent<Image>().sprite = adTmp.bannr;
                    adTmp = Resources.Load<ItemAd>("Mashin/" + BazikonHa[i].mashinId + "_icon");
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetChild(0).GetComponent<Image>().sprite = adTmp.bannr;
                }
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(1).GetComponent<Text>().text = BazikonHa[i].name.faConvert();
                // Only a racer whose count has grown since the last open is animated, and its new
                // count becomes the snapshot.
                if (BazikonHa[i].lvlPlayedBfr < BazikonHa[i].lvlPlayed)
                {
                    PlayerPrefs.SetInt(keyBase + "Scorrr_ListBfr" + i, BazikonHa[i].lvlPlayed);
                    BazikonHa[i].updatelvlCountBfr(BazikonHa[i].lvlPlayed);
                    // A finisher gets the CarEnd animation and its place word, with a rank of 0 to
                    // 4 from BazikonHaByLvl (always inside placeTx), and the lose sound follows
                    // 1.5 s later.
                    if (BazikonHa[i].lvlPlayed >= 20)
                    {
                        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetComponent<Animator>().SetTrigger("CarEnd");
                        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = placeTx[BazikonHaByLvl.IndexOf(BazikonHa[i])].faConvert();
                        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().fontSize = 10;
                        Invoke("playLoseSound", 1.5f);
                    }
                    else
                    {
                        EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetComponent<Animator>().SetTrigger("CarMove");
                    }

                    GameMngr.playEventSound(plus, 3, 0);
                }
                else
                {
                    // Without a change, a finished car's level label is hidden and an unfinished
                    // car's label is shown.
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).GetChild(2).GetChild(0).GetChild(0).gameObject.SetActive(BazikonHa[i].lvlPlayed < 20);
                }

                // Since childIndx equals the list index, i is compared with the top three
                // childIndx values, and children 0, 1 and 2 of the gift group move to that row's
                // height plus 0.12.
                if (i == indxJaygah1)
                {
                    Debug.Log("yes have indxJaygah1     " + i);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(0).position = new Vector2(EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(0).position.x, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).position.y + 0.12f);
                }
                else if (i == indxJaygah2)
                {
                    Debug.Log("yes have indxJaygah2     " + i);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).position = new Vector2(EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).position.x, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).position.y + 0.12f);
                }
                else if (i == indxJaygah3)
                {
                    Debug.Log("yes have indxJaygah3     " + i);
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(2).position = new Vector2(EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(2).position.x, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4 + i).position.y + 0.12f);
                }
                else
                {
                    Debug.Log("no     gift    have     " + i);
                }

            }
            int indxJaygah = BazikonHa.OrderByDescending(m => m.lvlPlayed)
                                 .ThenBy(m => m.winTime)
                                 .ToList().FindIndex(a => a.childIndx == 0);
            JaygahTx.GetComponent<Text>().text = "#" + (indxJaygah + 1);

            // With no prize car, the prize box (child 9) is hidden.
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().sprite = carGift;

            if (carGift == null)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(9).gameObject.SetActive(false);
            }

            Resources.UnloadUnusedAssets();

            // FisrtTim is 0 after each new challenge, so the intro plays once per challenge, on
            // the first online open.
            if (PlayerPrefs.GetInt(keyBase + "FisrtTim", 0) == 0)
            {
                firstTimeEnterOnline();
                PlayerPrefs.SetInt(keyBase + "FisrtTim", 1);
            }

            GiftInBoxObj = EventDlg.GetChild(0).GetChild(0).GetChild(6);
            if (GiftInBoxObj.childCount > 0)
            {
                GiftInBoxObj.GetChild(0).gameObject.SetActive(false);
            }
            // Each gift box shows its own reward: boxes 0, 1 and 2 pass places 0, 1 and 2.
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickGiftBox(0, 0, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3), -0.15f);
            });
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickGiftBox(1, 0, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3), -0.15f);
            });
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClickGiftBox(2, 0, EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(3), -0.15f);
            });
        }
        else
        {
            wifi_Icon.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(8).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(1).GetComponent<Text>().text = "براي ورود به رقابت ، اينترنت گوشي را روشن کنيد";
            // Retry calls Onclick_Challeng again, which reruns the internet check.
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(8).gameObject.SetActive(false);
                Onclick_Challeng();
            });
            // Copied before the lambda so that exit restores the state current at this open.
            int stateTmp = stateEnter;
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(3).GetChild(0).GetComponent<Text>().text = "خروج".faConvert();
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(3).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(8).gameObject.SetActive(false);
                EventDlg.gameObject.SetActive(false);
                EventDlg.GetChild(0).gameObject.SetActive(false);
                GameMngr.setState(stateTmp);
                GameMngr.playEventSound(null, 0, 0);
                GameMngr.ActivateChallenges();
            });
        }
    }

    /// <summary>
    /// Called by name through Invoke from Onclick_Challeng.
    /// </summary>
    private void playLoseSound()
    {
        GameMngr.playEventSound(lose, 3, 0);
    }

    /// <summary>
    /// Ends the race. It redraws the dialog and hides its buttons. Online, it either rewards a
    /// top-three player who finished 20 levels or shows the fail sequence; offline, it asks for a
    /// connection and offers to remove the challenge.
    /// </summary>
    public override IEnumerator OnEnd_ChallengTime()
    {
        step = PlayerPrefs.GetInt(keyBase + "Stp", 0);
        EnableChallng_ParntAndState(501);
        yield return new WaitForSeconds(GameMngr.Get_delayShwTik());
        Onclick_Challeng();
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);
        EventDlg.GetComponent<Image>().color = Color.clear;
        if (InternetOn())
        {
            int index = BazikonHa.OrderByDescending(m => m.lvlPlayed)
                                 .ThenBy(m => m.winTime)
                                 .ToList().FindIndex(a => a.childIndx == 0);
            // Both a rank under 3 and 20 levels are needed; a player ranked in the top three who
            // had not finished before time ran out gets the fail branch.
            if (index < 3 && itemCount >= 20)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = "win Step";
                EventDlg.GetChild(0).GetChild(0).GetChild(5).gameObject.SetActive(true);
                // The player's count resets to 0 in memory, in PlayerPrefs and in the racer list
                // together.
                itemCount = 0;
                PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
                BazikonHa[0].updatelvlCount(itemCount);

                // With maxRound at 1, the test is step < 0, so a step read as 0 or more goes to
                // the final-round branch.
                if (step < maxRound - 1)
                {
                    PlusStep(true);
                    // step is held across StartChalleng and then written back and saved, so the
                    // value from PlusStep survives whatever the restart does.
                    int tmp = step;
                    StartChalleng();
                    step = tmp;
                    PlayerPrefs.SetInt(keyBase + "Stp", step);
                    Debug.Log("======================== Winstep ....... " + keyBase + "        Step: " + step);
                    int stateTmp = stateEnter;
                    EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
                    EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
                    {
                        EventDlg.gameObject.SetActive(false);
                        GameMngr.setState(stateTmp);
                        GameMngr.playEventSound(null, 0, 0);
                        Onclick_Challeng();
                        EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("start");
                    });
                    EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
                    EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
                    {
                        EventDlg.gameObject.SetActive(false);
                        GameMngr.setState(stateTmp);
                         GameMngr.playEventSound(null, 0, 0);
                        Onclick_Challeng();
                        EventDlg.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("start");
                    });
                }
                else
                {
                    GameMngr.setState(501);
                    Debug.Log("======================== Winstep.End ....... " + keyBase + "        Step: " + step);
                    EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = "خروج".faConvert();
                    StartCoroutine(base.OnEnd_ChallengTime());
                    GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);
                }

                yield return new WaitForSeconds(3f);
                // Only first place with a prize car marks that car achieved; findRaqib skips
                // achieved cars when it chooses the next prize.
                if (index == 0 && carGift != null)
                {
                    PlayerPrefs.SetInt("SSooMashAchv" + lastCar, 1);
                    PlayerPrefs.SetInt("AAchvMash", lastCar);
                }
                // index is 0 to 2 here, so stepsIcon and GiftBaseStep each get a valid place.
                GameMngr.enableChallengGift(true, stepsIcon[index], GiftBaseStep(index));
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
                GameMngr.playEventSound(null, 4, 23);
            }
            else
            {
                GameMngr.setState(501);
                StartCoroutine(base.OnEnd_ChallengTime());
                GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);

                Debug.Log("fail ...... " + keyBase);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = "پایان مسابقه".faConvert();
                EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = "تمام".faConvert();
                yield return new WaitForSeconds(3f);
                EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponentInChildren<Text>().text = "خروج".faConvert();
                // Reset so the first fail line shows; the guide's button then advances to the exit
                // button.
                speak = 0;
                bibiSpeak("fail");
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);
                EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
                EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
                {
                    bibiSpeak("fail");
                });
            }
        }
        else
        {
            EventDlg.GetChild(0).GetChild(0).GetChild(8).gameObject.SetActive(true);
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(1).GetComponent<Text>().text = "براي دریافت جایزه ، اينترنت گوشي را روشن کنيد";
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(8).gameObject.SetActive(false);
                // Retry reruns this whole coroutine, including the state change and the redraw.
                StartCoroutine(OnEnd_ChallengTime());
            });
            int stateTmp = stateEnter;
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(3).GetChild(0).GetComponent<Text>().text = "انصراف".faConvert();
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(3).GetComponent<Button>().onClick.RemoveAllListeners();
            EventDlg.GetChild(0).GetChild(0).GetChild(8).GetChild(3).GetComponent<Button>().onClick.AddListener(() =>
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(8).gameObject.SetActive(false);
                GameMngr.updateChallengActive(gameObject.name.Split('_')[0], gameObject);
                EventDlg.gameObject.SetActive(false);
                GameMngr.setState(stateTmp);
                GameMngr.playEventSound(null, 0, 0);
                // Cancel removes the dialog content and this challenge object; Unity's Destroy
                // takes effect at the end of the frame, so the calls that follow still run.
                Destroy(EventDlg.GetChild(0).gameObject);
                EventDlg.DetachChildren();
                Destroy(gameObject);
                GameMngr.ActivateChallenges();
            });
        }

    }


    /// <summary>
    /// Picks the next prize car and random rivals. It walks carIds from just after the last prize,
    /// wrapping at the end, and takes the first car whose SSooMashAchv flag is not set; if none is
    /// free after carIds.Length tries, the prize is 0. Example with ids {a, b, c} and last prize a:
    /// b is taken unless achieved, then c; if both are achieved, the walk wraps back to a.
    /// </summary>
    private void findRaqib()
    {
        Familly fmTmp = new Familly();
        lastCar = PlayerPrefs.GetInt("LsssstMshEvn", 0);
        // A last prize at the final index starts the walk over from 0.
        if (System.Array.IndexOf(fmTmp.carIds, lastCar) >= fmTmp.carIds.Length - 1)
        {
            Debug.Log("lastCar.Indx>>>");
            lastCar = 0;
            PlayerPrefs.SetInt("LsssstMshEvn", lastCar);
        }
        Debug.Log("lastCar.Indx: " + System.Array.IndexOf(fmTmp.carIds, lastCar));
        int counter = System.Array.IndexOf(fmTmp.carIds, lastCar);
        bool havCar = false;
        for (int i = 0; i < fmTmp.carIds.Length; i++)
        {
            counter++;
            Debug.Log("i: " + i + "  counter: " + counter + "   MashnHaPrefSave: " + fmTmp.carIds[counter] + "  "
                 + PlayerPrefs.GetInt("SSooMashAchv" + fmTmp.carIds[counter]));
            // The index test compares the candidate with the current lastCar, which is 0 after a
            // wrap.
            if (System.Array.IndexOf(fmTmp.carIds, fmTmp.carIds[counter]) >= System.Array.IndexOf(fmTmp.carIds, lastCar)
               && PlayerPrefs.GetInt("SSooMashAchv" + fmTmp.carIds[counter]) <= 0)
            {
                Debug.Log(" yea that is it: " + fmTmp.carIds[counter]);
                lastCar = fmTmp.carIds[counter];
                PlayerPrefs.SetInt("LsssstMshEvn", lastCar);
                havCar = true;
                break;
            }
            else if (counter >= fmTmp.carIds.Length - 1)
            {
                Debug.Log(">>>");
                lastCar = 0;
                counter = -1;
            }
        }
        // When no car is free, LsssstMshEvn stays at 0, which later reads as no prize.
        if (!havCar) PlayerPrefs.SetInt("LsssstMshEvn", 0);

        string[] arrOfStr = fmTmp.userNames.Split('_');
        List<int> carPool = fmTmp.carIds.ToList();
        // The prize car is taken out of the pool so no rival drives it; names and looks are drawn
        // with replacement and may repeat.
        carPool.Remove(PlayerPrefs.GetInt("LsssstMshEvn", 0));
        for (int i = 4; i >= 1; i--)
        {
            PlayerPrefs.SetString(keyBase + "nmeRqb" + i, arrOfStr[UnityEngine.Random.Range(0, arrOfStr.Length)]);
            PlayerPrefs.SetInt(keyBase + "prflRqb" + i, fmTmp.lebasIds[UnityEngine.Random.Range(0, fmTmp.lebasIds.Length)]);
            PlayerPrefs.SetInt(keyBase + "mashnRqb" + i, carPool[UnityEngine.Random.Range(0, carPool.Count)]);
        }
    }



    /// <summary>
    /// Maps steps 0, 1 and 2 to 10, 15 and 20; any other step gives 0.
    /// </summary>
    private int challng_Item_step(int step)
    {
        if (step == 0)
            return 10;
        if (step == 1)
            return 15;
        if (step == 2)
            return 20;
        return 0;
    }

    /// <summary>
    /// Rewards for places 0, 1 and 2 as '+'-joined entries, with three, two and one entries in
    /// turn; any other place gets an empty string.
    /// </summary>
    protected override string GiftBaseStep(int place)
    {
        if (place == 0)
            return "booster_Separ@1+kmk_Hazf@1+gol@5";
        if (place == 1)
            return "booster_Shans@1+kmk_Zaman@1";
        if (place == 2)
            return "booster_Separ@1";
        return "";
    }

    private void bibiSpeak(string state)
    {
        if (state == "start")
        {
            if (speak == 0)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = "سلام! به مسابقه خواستگاران خوش آمدی";
                GameMngr.playEventSound(plus, 3, 0);
            }
            else if (speak == 1)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(7).GetComponent<Animator>().SetTrigger("speak");
                EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = "همه شرکت کنندگان با ماشین هاشون باهم رقابت میکنن";
            }
            else if (speak == 2)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(7).GetComponent<Animator>().SetTrigger("speak");
                EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = "هرکی زودتر به خط پایان برسه برنده جایزه میشه";
            }
            else
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
                if (carGift == null)
                {
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(9).gameObject.SetActive(false);
                }
                else
                {
                    EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(9).gameObject.SetActive(true);
                }

                EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(false);

                // Without a saved name, the name panel opens; the look choice shows only if
                // PPrflIconSlc was never saved.
                if (string.IsNullOrEmpty(myName))
                {
                    EventDlg.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).gameObject.SetActive(!PlayerPrefs.HasKey("PPrflIconSlc"));
                    // The two look buttons save 300 or 200 and move the highlight to the chosen
                    // button.
                    EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
                    {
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
                        // After submitName, a non-empty name updates the player's portrait and
                        // name in row 4 and rewires the start button to StartMatch; an empty name
                        // changes nothing here.
                        submitName();
                        Debug.Log("submitName? " + myName);
                        if (!string.IsNullOrEmpty(myName))
                        {
                            BazikonHa[0].updateProfilePic(PlayerPrefs.GetInt("PPrflIconSlc", 200));
                            ItemAd adTmp = Resources.Load<ItemAd>("LebasHa/" + BazikonHa[0].profilId + "_icon");
                            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(0).GetChild(0).GetComponent<Image>().sprite = adTmp.bannr;
                            Resources.UnloadUnusedAssets();
                            BazikonHa[0].updateName(myName);
                            EventDlg.GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(1).GetComponent<Text>().text = BazikonHa[0].name.faConvert();
                            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
                            EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
                            {
                                StartMatch();
                            });
                        }
                    });
                }
                else
                {
                    StartMatch();
                }
            }
        }
        else if (state == "fail")
        {
            if (speak == 0)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = "اشکال نداره ننه! چند روز دیگه دوباره میتونی توی مسابقه شرکت کنی";
            }
            else
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(true);
                EventDlg.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(false);
            }
        }
        speak++;
        GameMngr.playEventSound(null, 4, 20);
    }

    /// <summary>
    /// Returns false only when Unity reports NotReachable; carrier or local-network reachability
    /// counts as online.
    /// </summary>
    private bool InternetOn()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        else
        {
            return true;
        }
    }


    /// <summary>
    /// Notification text, with "+notify_car" appended after the message.
    /// </summary>
    protected override string Get_notifyTx()
    {
        return "از بقیه عقب نیفتی!+notify_car";
    }

}
