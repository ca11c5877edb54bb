/*
 * Plays whole days of the quiz through GameManagerScript's public entry points: booster dialog,
 * topic picker, answers, help items, the extra-question offer and the win and loss panels. Day
 * seeds a device's progress in preferences; StartDay and ReplayDay walk from the hub into a day.
 * Row and Shown read the question on screen back from the bank file, so a test knows the right
 * choice and sees how each answer was recorded. Calls must alternate Answer and NextQuestion,
 * because NextQuestion waits for the answer's AnsEnd trigger; only a day's last answer has no
 * NextQuestion.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using SQLite4Unity3d;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : GameTest
{
    static Transform Boosters => Gm.BoostrDlg.transform;
    static Transform Choices => Gm.QuesGrp.GetChild(2).GetChild(2);
    /// <summary>
    /// Coins are stored as base64 of their UTF-8 decimal text, so reading decodes and then parses.
    /// The shown count in lxRvClFk runs ten below: after a win, 644 stored shows as 634.
    /// </summary>
    static int Coins => int.Parse(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString("lxRvCl"))));

    // A device past the tutorial on day lvl of season fsl, its story read, with no puzzle among the topics.
    static void Day(int fsl, int lvl)
    {
        PlayerPrefs.SetInt("qWhfs", fsl);
        PlayerPrefs.SetInt("yWhlv", lvl);
        PlayerPrefs.SetInt("yWhbefl", lvl);
        PlayerPrefs.SetInt("GYOhpNm", 28);
        PlayerPrefs.SetInt("VHchtLast", 20);
        PlayerPrefs.SetInt("jorchnInSlction", 1);
    }

    // The hub's play, maybe a booster, the booster dialog's play, a topic (the first shown unless
    // named); the day starts 2.5 s later with its goal page.
    static void StartDay(string topic = null, int booster = -1)
    {
        Load("Scene1");
        Player.Call("GameManagerScript.OpnKmk");
        if (booster >= 0)
            Player.Call("GameManagerScript.SlctBoostr", "" + booster);
        Player.Call("GameManagerScript.PlyKmk");
        var picker = Boosters.GetChild(6).GetChild(0).GetChild(0);
        // A named topic is found by its label among the three shown; First throws if it is not
        // offered.
        int pick = topic == null ? 0 : Enumerable.Range(0, 3).First(i => Text(picker.GetChild(i)) == topic);
        Player.Call("GameManagerScript.SlctMozu", "" + pick);
        Player.Frames(130);
        Tap(Gm.QuesGrp.GetChild(8).GetChild(0).GetChild(7));
    }

    // The day on the topics chosen before (the picker shows them again), its goal page passed.
    static void ReplayDay(string topics)
    {
        // Seeding SttMozSW replaces the topic pick, so no SlctMozu is sent; 300 frames cover the
        // wait for the goal page.
        PlayerPrefs.SetString("SttMozSW", topics);
        Load("Scene1");
        Player.Call("GameManagerScript.OpnKmk");
        Player.Call("GameManagerScript.PlyKmk");
        Player.Frames(300);
        Tap(Gm.QuesGrp.GetChild(8).GetChild(0).GetChild(7));
    }

    Words Row(string question)
    {
        // Opens the bank file read-write, without creating it, so the row shows askCount and
        // ansState as the game last wrote them. The connection closes on return, and First throws
        // when the text matches no question.
        using var db = new SQLiteConnection(Path.Combine(Data, "dicQu.db"), SQLiteOpenFlags.ReadWrite, false);
        return db.Table<Words>().First(w => w.Name == question);
    }

    // The row of the question on screen, as the question bank holds it now.
    Words Shown => Row(Gm.QuesGrp.GetChild(1).GetChild(0).GetComponent<Text>().text);

    // Taps the right choice, or the first wrong one.
    int Answer(bool right)
    {
        // Choices are stored joined by underscores with the right one first, so element 0 is
        // compared against the shown labels.
        var answer = Shown.Answer.Split('_')[0];
        // For right, picks the first choice equal to the answer; for wrong, the first that
        // differs. The tapped index is returned for colour checks.
        int i = Enumerable.Range(0, 4).First(k => (Text(Choices.GetChild(k)) == answer) == right);
        Player.Call("GameManagerScript.chooseAns", "@QuesGrp/2/2/" + i);
        return i;
    }

    // The day's six questions, each answered right.
    void AnswerTheDayRight()
    {
        // Five answers are each followed by the next question. The sixth is not, because it ends
        // the day and no next question comes.
        for (int q = 0; q < 5; q++)
        {
            Answer(true);
            NextQuestion();
        }
        Answer(true);
    }

    static int AnswersEnded => Gm.QuesGrp.GetChild(3).GetComponent<Animator>().triggers.Count(t => t == "AnsEnd");

    // An answer ends in showNextQuDlg's AnsEnd trigger; what the scene wires to it (the next-question
    // dialog's button or its animation's event) calls slctQues, so the player and the tests call it.
    // The wait is long: the stand-in's UI positions are canvas pixels, so the score tokens fly far.
    static void NextQuestion()
    {
        // The trigger count is taken before waiting, so only a new AnsEnd ends the loop. The wait
        // is capped at 2000 frames, and the assertion fails the test if no trigger fired.
        int ended = AnswersEnded;
        for (int f = 0; f < 2000 && AnswersEnded == ended; f++)
            Player.Frames(1);
        Assert.True(AnswersEnded > ended);
        Player.Call("GameManagerScript.slctQues");
    }

    [Fact]
    public void ABoosterAndTwoTopicsStartTheDayWithQuestionsFromTheBank()
    {
        Day(1, 3);
        Load("Scene1");
        Player.Call("GameManagerScript.OpnKmk");
        Assert.True(Gm.BoostrDlg.activeSelf);
        // Booster 0 shows a stock of 4 before it is chosen; choosing it turns on its selection
        // mark.
        Assert.Equal("4", Text(Boosters.GetChild(0).GetChild(2).GetChild(0).GetChild(0)));
        Player.Call("GameManagerScript.SlctBoostr", "0");
        Assert.True(Boosters.GetChild(0).GetChild(2).GetChild(0).GetChild(1).gameObject.activeSelf);

        Player.Call("GameManagerScript.PlyKmk");
        // After play the flower count reads 12, both in preferences and on the dialog's label.
        Assert.Equal(12, PlayerPrefs.GetInt("DsHsEnn"));
        Assert.Equal("12", Boosters.GetChild(2).GetChild(0).GetComponent<Text>().text);
        var picker = Boosters.GetChild(6).GetChild(0).GetChild(0);
        var topics = Enumerable.Range(0, 3).Select(i => Text(picker.GetChild(i))).ToList();
        Assert.Equal(3, topics.Distinct().Count());
        // The three offered topics differ, and none is mozuat's first entry.
        Assert.All(topics, t => Assert.Contains(t, Gm.mozuat.Skip(1)));

        Player.Call("GameManagerScript.SlctMozu", "1");
        // The picked topic is scaled to 1.3; the day then starts after the 130-frame wait.
        Assert.Equal(1.3f, picker.GetChild(1).localScale.x);
        Player.Frames(130);
        Assert.False(Gm.BoostrDlg.activeSelf);
        Assert.True(Gm.QuesGrp.gameObject.activeSelf);
        // The spare chance is paid now and shown beside the question, which is of the topic picked.
        Assert.Equal(3, PlayerPrefs.GetInt("TUKmOn"));
        Assert.Equal("1", Gm.QuesGrp.GetChild(2).GetChild(4).GetChild(2).GetChild(2).GetComponent<Text>().text);
        var row = Shown;
        Assert.Equal(topics[1], row.daste);
        Assert.Equal(Fa.faConvert(topics[1]), Text(Gm.QuesGrp.GetChild(1).GetChild(0).GetChild(0)));
        Assert.Equal(row.Answer.Split('_').OrderBy(a => a), Enumerable.Range(0, 4).Select(i => Text(Choices.GetChild(i))).OrderBy(a => a));
        // Ten questions remain and the goal is 65 points, none yet scored.
        Assert.Equal("10", Gm.frstGr.GetChild(1).GetComponent<Text>().text);
        Assert.Equal("0/65", Gm.goalGr.GetChild(1).GetComponent<Text>().text);

        // A season's first day keeps the topics opened in the season before, the least played first.
        Day(2, 0);
        // MozLmSv is set to 11 and the counters Stt%MozA to Stt%MozE to 10, with no saved topics;
        // the picker must then draw only from mozuat entries five to ten.
        PlayerPrefs.SetInt("MozLmSv", 11);
        foreach (var c in "ABCDE")
            PlayerPrefs.SetInt("Stt%Moz" + c, 10);
        PlayerPrefs.SetString("SttMozSW", "");
        Load("Scene1");
        Player.Call("GameManagerScript.OpnKmk");
        Player.Call("GameManagerScript.PlyKmk");
        Assert.All(Enumerable.Range(0, 3), i => Assert.Contains(Text(Boosters.GetChild(6).GetChild(0).GetChild(0).GetChild(i)), Gm.mozuat.Skip(5).Take(6)));
    }

    [Fact]
    public void ARightChoiceScoresAndStartsAStreakAWrongOneCostsAChanceAndTheBankCountsBoth()
    {
        Day(1, 3);
        StartDay();
        var first = Shown;
        Answer(true);
        NextQuestion();
        // 10 for the answer and 3 for answering in the first half of its time.
        Assert.Equal("13/65", Gm.goalGr.GetChild(1).GetComponent<Text>().text);
        // The remaining count drops to 9, the streak's first mark lights, and the bank adds one
        // ask with outcome 1.
        Assert.Equal("9", Gm.frstGr.GetChild(1).GetComponent<Text>().text);
        Assert.True(Gm.QuesGrp.GetChild(2).GetChild(3).GetChild(0).gameObject.activeSelf);
        Assert.Equal((first.askCount + 1, 1), (Row(first.Name).askCount, Row(first.Name).ansState));

        var second = Shown;
        Assert.NotEqual(first.Name, second.Name);
        // A wrong tap colours the tapped choice's inner image reddd. The score stays 13, remaining
        // falls to 8, the streak mark goes out and the bank stores outcome 0.
        int tapped = Answer(false);
        Assert.Equal(Gm.reddd, Choices.GetChild(tapped).GetChild(0).GetComponent<Image>().color);
        NextQuestion();
        Assert.Equal("13/65", Gm.goalGr.GetChild(1).GetComponent<Text>().text);
        Assert.Equal("8", Gm.frstGr.GetChild(1).GetComponent<Text>().text);
        Assert.False(Gm.QuesGrp.GetChild(2).GetChild(3).GetChild(0).gameObject.activeSelf);
        Assert.Equal((second.askCount + 1, 0), (Row(second.Name).askCount, Row(second.Name).ansState));
    }

    [Fact]
    public void APuzzleCellIsRightWhenItHoldsTheRepeatedLetter()
    {
        Day(1, 3);
        // Clearing jorchnInSlction and setting lastGameMode let the puzzle topic appear in the
        // picker; booster 0 supplies the spare chance used below.
        PlayerPrefs.SetInt("jorchnInSlction", 0);
        PlayerPrefs.SetInt("lastGameMode", 5);
        StartDay("جورچین", booster: 0);
        Assert.Equal("کدام دوبار تکرار شده؟", Gm.QuesGrp.GetChild(1).GetChild(0).GetComponent<Text>().text);
        var grid = Gm.QuesGrp.GetChild(2).GetChild(1);
        // Only the leading cells of the 25 are active, with no gaps, and exactly one letter occurs
        // twice among them.
        var cells = Enumerable.Range(0, 25).Where(i => grid.GetChild(i).gameObject.activeSelf).ToList();
        Assert.Equal(Enumerable.Range(0, cells.Count), cells);
        var letters = cells.ToDictionary(i => i, i => grid.GetChild(i).GetChild(1).GetComponent<Text>().text);
        var pair = cells.Where(i => letters.Values.Count(l => l == letters[i]) == 2).ToList();
        Assert.Equal(2, pair.Count);

        // The spare chance takes the wrong tap; the question stays.
        int wrong = cells.First(i => !pair.Contains(i));
        // Puzzle taps go to QuesGrp/2/1, the grid, rather than the choice list at QuesGrp/2/2.
        Player.Call("GameManagerScript.chooseAns", "@QuesGrp/2/1/" + wrong);
        Assert.Equal(Gm.reddd, grid.GetChild(wrong).GetComponent<Image>().color);
        Assert.Equal("0", Gm.QuesGrp.GetChild(2).GetChild(4).GetChild(2).GetChild(2).GetComponent<Text>().text);
        // Tapping either cell of the pair turns both sabz and scores 10 for the answer plus 3 for
        // speed.
        Player.Call("GameManagerScript.chooseAns", "@QuesGrp/2/1/" + pair[1]);
        Assert.All(pair, i => Assert.Equal(Gm.sabz, grid.GetChild(i).GetComponent<Image>().color));
        NextQuestion();
        Assert.Equal("13/65", Gm.goalGr.GetChild(1).GetComponent<Text>().text);
        Assert.Equal("9", Gm.frstGr.GetChild(1).GetComponent<Text>().text);
    }

    [Fact]
    public void HelpItemsTakeAwayTwoWrongChoicesOrGiveTheTimeBackOnceAQuestion()
    {
        Day(1, 3);
        StartDay();
        // The 200 frames use part of the question's time, leaving the slider at 11.
        Player.Frames(200);
        Player.Call("GameManagerScript.UseKmIt", "0");
        var answer = Shown.Answer.Split('_')[0];
        // Removal disables two choices, never the right one, and leaves PpKmHzz and its label at
        // 2. A second removal on the same question changes nothing.
        var off = Enumerable.Range(0, 4).Where(i => !Choices.GetChild(i).GetComponent<Button>().interactable).ToList();
        Assert.Equal(2, off.Count);
        Assert.DoesNotContain(off, i => Text(Choices.GetChild(i)) == answer);
        Assert.Equal(2, PlayerPrefs.GetInt("PpKmHzz"));
        Assert.Equal("2", Text(Gm.kmkHaa.GetChild(0).GetChild(0).GetChild(0)));
        Player.Call("GameManagerScript.UseKmIt", "0");
        Assert.Equal(2, PlayerPrefs.GetInt("PpKmHzz"));

        // Checked to two decimal places because the slider moves every frame. The time help puts
        // it back at 15 and leaves GgKmTmm at 2.
        Assert.Equal(11f, Gm.TmSlid.value, 2);
        Player.Call("GameManagerScript.UseKmIt", "1");
        Assert.Equal(15f, Gm.TmSlid.value);
        Assert.Equal(2, PlayerPrefs.GetInt("GgKmTmm"));
        Assert.Equal("2", Text(Gm.kmkHaa.GetChild(1).GetChild(0).GetChild(0)));

        // A wrong choice offers a removal on the retry panel; each label stays on its own button.
        Answer(true);
        NextQuestion();
        Answer(false);
        // After a miss the retry panel, kmkHaa's fifth child, is active. A removal there lowers
        // only the first help's label, to 1.
        Assert.True(Gm.kmkHaa.GetChild(4).gameObject.activeSelf);
        Player.Call("GameManagerScript.UseKmIt", "0");
        Assert.Equal(("1", "2"), (Text(Gm.kmkHaa.GetChild(0).GetChild(0).GetChild(0)), Text(Gm.kmkHaa.GetChild(1).GetChild(0).GetChild(0))));
        // Once answered, a help spends nothing.
        Answer(true);
        Player.Call("GameManagerScript.UseKmIt", "1");
        Assert.Equal(2, PlayerPrefs.GetInt("GgKmTmm"));
    }

    [Fact]
    public void BadbadaksGiftsReachTheDayAFreeRemovalMoreTimeAndASpareChance()
    {
        // Badbadak on its last step after three won days in a row.
        Day(2, 3);
        PlayerPrefs.SetString("chllActv", "Badbadak");
        PlayerPrefs.SetInt("BadbadakStp", 3);
        PlayerPrefs.SetInt("BadbadakBfrStp", 3);
        // The deadline is 40 hours ahead, so the challenge is still running when the hub loads.
        PlayerPrefs.SetString("BadbadaktimSt", "" + (Now + 40 * 3600000L));
        PlayerPrefs.SetInt("HllwnStrk", 3);
        StartDay();
        Player.Frames(250);
        // After 250 frames two choices are already disabled though PpKmHzz was never written, and
        // the spare chance shows 1.
        Assert.Equal(2, Enumerable.Range(0, 4).Count(i => !Choices.GetChild(i).GetComponent<Button>().interactable));
        Assert.False(PlayerPrefs.HasKey("PpKmHzz"));
        Assert.Equal("1", Gm.QuesGrp.GetChild(2).GetChild(4).GetChild(2).GetChild(2).GetComponent<Text>().text);
        // Every question of the day has 2 s more.
        Answer(true);
        NextQuestion();
        // The maximum of 14 is read on the second question, which shows the gift holds past the
        // first.
        Assert.Equal(14f, Gm.TmSlid.maxValue);
    }

    [Fact]
    public void AnOutfitsPowerScoresOneMoreInItsTopic()
    {
        Day(1, 3);
        // SlctHOOLebNw at 201 selects the outfit whose power adds one point to the replayed day's
        // first topic.
        PlayerPrefs.SetInt("SlctHOOLebNw", 201);
        // The topics chosen before: ادبیات, then اطلاعات عمومی.
        ReplayDay("KBC");
        Assert.Equal("ادبیات", Shown.daste);
        Answer(true);
        NextQuestion();
        // 10 for the answer, 1 of the outfit, 3 for speed.
        Assert.Equal("14/65", Gm.goalGr.GetChild(1).GetComponent<Text>().text);
    }

    [Fact]
    public void TheRocketOutfitKeepsAllButOneStepThroughASlowAnswer()
    {
        // A rocket day, with the outfit whose power keeps the rocket in history, and history picked.
        Day(2, 2);
        PlayerPrefs.SetInt("SlctAKRLebNw", 301);
        ReplayDay("MMB");
        // This label is the rocket dialog's count of steps still needed; SlctAKRLebNw at 301
        // selects the outfit and MMB seeds the topics.
        var needed = Gm.FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>();
        Answer(true);
        NextQuestion();
        Answer(true);
        NextQuestion();
        // Two quick right answers leave 2 needed; after a slow right answer it reads 3, one step
        // lost rather than the whole count.
        Assert.Equal("2", needed.text);
        // Past half the question's time.
        Player.Frames(400);
        Answer(true);
        Assert.Equal("3", needed.text);
    }

    [Fact]
    public void TheGoalReachedWinsTheDayItsCoinsAndTheNextDayAreSavedAndTheHubShowsIt()
    {
        // Day 5 of season 2 with the streak challenge running: the day won adds its streak points to it.
        Day(2, 4);
        // StartDay clears HllwnStrk to 0; winning writes back 3, one more than the 2 set here.
        PlayerPrefs.SetInt("HllwnStrk", 2);
        PlayerPrefs.SetString("chllActv", "EmtiazTavali");
        PlayerPrefs.SetString("EmtiazTavalitimSt", "" + (Now + 40 * 3600000L));
        PlayerPrefs.SetInt("EmtiazTavaliScorrr", 20);
        StartDay();
        Assert.Equal(0, PlayerPrefs.GetInt("HllwnStrk"));
        AnswerTheDayRight();
        Player.Frames(500);
        var won = Gm.wnPr.GetChild(0).GetChild(0);
        Assert.True(won.gameObject.activeSelf);
        // The win pays 44: stored coins go from 600 to 644, and 634 is shown.
        Assert.Equal("+44", won.GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text);
        Assert.Equal(644, Coins);
        Assert.Equal(634, PlayerPrefs.GetInt("lxRvClFk"));
        // Day 5 is saved as the next, HQOdmm is cleared and the saved topics are emptied, so the
        // next day picks afresh.
        Assert.Equal(5, PlayerPrefs.GetInt("yWhlv"));
        Assert.Equal(3, PlayerPrefs.GetInt("HllwnStrk"));
        Assert.Equal(0, PlayerPrefs.GetInt("HQOdmm"));
        Assert.Equal("", PlayerPrefs.GetString("SttMozSW"));
        int points = Gm.Get_comboTavaliTmp();
        Assert.True(points > 0);
        // The challenge score gains the day's streak points, read back from Get_comboTavaliTmp.
        Assert.Equal(20 + points, PlayerPrefs.GetInt("EmtiazTavaliScorrr"));

        // Closing the win panel returns to the hub on the sixth day with 634 coins shown, and
        // yWhbefl catches up to 5.
        Tap(won.GetChild(7));
        Assert.True(Gm.GoalGrp.gameObject.activeSelf);
        Assert.False(Gm.wnPr.GetChild(0).gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("روز ششم"), Text(Gm.GoalGrp.GetChild(0).GetChild(2).GetChild(1)));
        Assert.Equal("634", Text(Gm.GoalGrp.GetChild(3)));
        Assert.Equal(5, PlayerPrefs.GetInt("yWhbefl"));
        Player.Frames(150);
        // After 150 frames the challenge panel shows the day's points. Then 20 + points - 30
        // leaves points - 10, both in the score and in its _Bfr copy.
        Assert.Equal("+" + points, Player.Script<EmtiazTavali>().transform.GetChild(3).GetChild(1).GetComponent<Text>().text);
        // The step's 30 points are spent, and the score announced drops with them.
        Assert.Equal((points - 10, points - 10), (PlayerPrefs.GetInt("EmtiazTavaliScorrr"), PlayerPrefs.GetInt("EmtiazTavaliScorrr_Bfr")));
    }

    [Fact]
    public void AfterRunningOutCoinsBuyMoreQuestionsAndTheDayGoesOn()
    {
        // On the first day four wrong answers use up every question, and the offer of two more
        // appears.
        Day(0, 0);
        SetCoins(1000);
        StartDay();
        for (int q = 0; q < 4; q++)
        {
            Answer(false);
            NextQuestion();
        }
        Player.Frames(5);
        var offer = Gm.FrstDlog.GetChild(0);
        Assert.True(Gm.FrstDlog.gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("اتمام سوال"), Text(offer.GetChild(0)));
        Assert.Equal("+2", Text(offer.GetChild(1).GetChild(1)));
        // With 1000 coins stored the dialog shows 990. yesExtra takes 600, leaving 400 stored and
        // 390 shown.
        Assert.Equal("990", Text(Gm.FrstDlog.GetChild(1)));

        Player.Call("GameManagerScript.yesExtra");
        Assert.False(Gm.FrstDlog.gameObject.activeSelf);
        // Questions alone were bought: the day's clock keeps its time.
        Assert.Equal("40", Gm.tmrTx.text);
        Assert.Equal(400, Coins);
        Assert.Equal(390, PlayerPrefs.GetInt("lxRvClFk"));
        // Two questions were bought; a right answer then counts 10 of a 20-point goal and leaves
        // 1.
        Assert.Equal("2", Gm.frstGr.GetChild(1).GetComponent<Text>().text);
        Answer(true);
        NextQuestion();
        Assert.Equal("10/20", Gm.goalGr.GetChild(1).GetComponent<Text>().text);
        Assert.Equal("1", Gm.frstGr.GetChild(1).GetComponent<Text>().text);
    }

    [Fact]
    public void OnAKeyDayAMissWantsTheWholeStreakAgainSoNoContinueThatCannotWinIsSold()
    {
        Day(2, 1);
        SetCoins(1000);
        StartDay();
        for (int q = 0; q < 12; q++)
        {
            // Four right, then eight wrong. When the questions run out no offer is shown, only the
            // loss panel.
            Answer(q < 4);
            NextQuestion();
        }
        Player.Frames(5);
        Assert.False(Gm.FrstDlog.gameObject.activeSelf);
        Assert.True(Gm.wnPr.GetChild(0).GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void StreakPointsGrowWithTheStreakAndTheShieldKeepsItThroughAMiss()
    {
        Day(1, 3);
        StartDay(booster: 1);
        var streak = Gm.QuesGrp.GetChild(2).GetChild(3);
        Answer(true);
        NextQuestion();
        Assert.Equal(Fa.faConvert("شروع"), Text(streak.GetChild(5).GetChild(0)));
        // Past half the question's time there are no speed points.
        Player.Frames(400);
        Answer(true);
        NextQuestion();
        Assert.Equal("+1", Text(streak.GetChild(5).GetChild(0)));
        Assert.Equal("24/65", Gm.goalGr.GetChild(1).GetComponent<Text>().text);
        Answer(true);
        NextQuestion();
        Assert.Equal("40/65", Gm.goalGr.GetChild(1).GetComponent<Text>().text);
        Assert.True(Gm.QuesGrp.GetChild(2).GetChild(4).GetChild(3).GetChild(1).gameObject.activeSelf);

        Answer(false);
        NextQuestion();
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => streak.GetChild(i).gameObject.activeSelf));
        Answer(true);
        NextQuestion();
        Assert.Equal("+5", Text(streak.GetChild(5).GetChild(0)));
        Assert.Equal("58/65", Gm.goalGr.GetChild(1).GetComponent<Text>().text);
        Assert.Equal(2, PlayerPrefs.GetInt("NTKmTw"));
    }

    [Fact]
    public void ASeasonsLastDayWonOpensTheNextSeasonAndGiftsAddToTheCoins()
    {
        Day(0, 4);
        PlayerPrefs.SetInt("SlctMashNw", 101);
        PlayerPrefs.SetString("AALL_AchvMash", "3_7");
        // The win label keeps a leading space. 600 + 52 gives 652 stored coins, with 642 in
        // UUConsumrF2.
        PlayerPrefs.SetInt("CheeEnPlsCc", 1);
        StartDay();
        AnswerTheDayRight();
        Player.Frames(300);
        var won = Gm.wnPr.GetChild(0).GetChild(0);
        Assert.True(won.gameObject.activeSelf);
        // 45 with a car chosen, one for each of the two cars won, 5 of the gift.
        Assert.Equal(" 52", won.GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text);
        Assert.Equal(652, Coins);
        // Winning the season's last day moves qWhfs to 1 and resets yWhlv and VHchtLast to 0.
        Assert.Equal((1, 0, 0), (PlayerPrefs.GetInt("qWhfs"), PlayerPrefs.GetInt("yWhlv"), PlayerPrefs.GetInt("VHchtLast")));
        Assert.Equal(642, PlayerPrefs.GetInt("UUConsumrF2"));

        // Back on the hub the season's end is shown instead of a next day.
        Tap(won.GetChild(7));
        Assert.False(won.gameObject.activeSelf);
        // On the hub after the panel closes, getGameState reads 100.
        Assert.Equal(100, Gm.getGameState());
    }

    [Fact]
    public void InTheFirstSeasonASecondRunOutEndsTheDayWithoutAnOffer()
    {
        Day(0, 0);
        SetCoins(1000);
        StartDay();
        for (int q = 0; q < 4; q++)
        {
            Answer(false);
            NextQuestion();
        }
        // The first offer is taken; two more misses use up the bought questions, and in season 0
        // no second offer follows.
        Player.Call("GameManagerScript.yesExtra");
        for (int q = 0; q < 2; q++)
        {
            Answer(false);
            NextQuestion();
        }
        Player.Frames(200);
        Assert.False(Gm.FrstDlog.gameObject.activeSelf);
        var lost = Gm.wnPr.GetChild(0).GetChild(1);
        Assert.True(lost.gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("تکرار روز1  "), Text(lost.GetChild(4)));
        // The loss raises HQOdmm to 1 and fills a third of the bar (0.33). nextLvl with true
        // reopens the booster dialog showing the same fill.
        Assert.Equal(1, PlayerPrefs.GetInt("HQOdmm"));
        Assert.Equal(0.33f, lost.GetChild(6).GetChild(1).GetComponent<Image>().fillAmount);

        Player.Call("GameManagerScript.nextLvl", "true");
        Assert.True(Gm.BoostrDlg.activeSelf);
        Assert.Equal(0.33f, Boosters.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void AHelpOrBoosterWithNoneLeftIsNotSpentAndATimedGiftBoosterIsFree()
    {
        Day(1, 6);
        // Both stocks are 0 and SstimttShns is an hour ahead. Selecting booster 1 therefore opens
        // the shop, Ss, and does not mark the booster.
        PlayerPrefs.SetInt("PpKmHzz", 0);
        PlayerPrefs.SetInt("NTKmTw", 0);
        PlayerPrefs.SetString("SstimttShns", "" + (Now + 3600000));
        Load("Scene1");
        Player.Call("GameManagerScript.OpnKmk");
        Player.Call("GameManagerScript.SlctBoostr", "1");
        Assert.True(Gm.Ss.activeSelf);
        Assert.False(Boosters.GetChild(0).GetChild(2).GetChild(1).GetChild(1).gameObject.activeSelf);
        Player.Call("GameManagerScript.hideShop");
        Player.Call("GameManagerScript.PlyKmk");
        Player.Call("GameManagerScript.SlctMozu", "0");
        Player.Frames(130);
        Tap(Gm.QuesGrp.GetChild(8).GetChild(0).GetChild(7));
        // The spare chance shows 1 although TUKmOn was never written, so it came from the timed
        // gift.
        Assert.Equal("1", Gm.QuesGrp.GetChild(2).GetChild(4).GetChild(2).GetChild(2).GetComponent<Text>().text);
        Assert.False(PlayerPrefs.HasKey("TUKmOn"));

        // A removal with PpKmHzz at 0 opens KmkOvrDlg, leaves all four choices enabled and keeps
        // the count at 0.
        Player.Call("GameManagerScript.UseKmIt", "0");
        Assert.True(Gm.KmkOvrDlg.activeSelf);
        Assert.All(Enumerable.Range(0, 4), i => Assert.True(Choices.GetChild(i).GetComponent<Button>().interactable));
        Assert.Equal(0, PlayerPrefs.GetInt("PpKmHzz"));
    }
}
