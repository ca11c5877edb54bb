/*
 * Tests of the timed challenges in the game scene's hub. Each test seeds PlayerPrefs with a
 * challenge's name, step, score and end time, reloads the hub, and checks the prefs and dialog the
 * game leaves behind. The two helpers share that order: prefs first, then the scene load that
 * reads them. Times are kept as millisecond counts, compared against Now.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests : GameTest
{
    /// <summary>
    /// The event dialog's inner panel; every dialog assertion indexes its children from here.
    /// </summary>
    static Transform Dialog => Gm.EventDlg.GetChild(0).GetChild(0);
    /// <summary>
    /// Reads the int under this key, which is where the paid-out coins show up in these tests.
    /// </summary>
    static int ShownCoins => PlayerPrefs.GetInt("lxRvClFk");

    /// <summary>The hub of season 2 on its fourth day.</summary>
    static void Hub(int frames = 10) => LoadHub(2, 3, frames);

    /// <summary>That challenge (the streak one by default) running with this step and score, ending at this time.</summary>
    static void Running(int step, int score, long end, string name = "EmtiazTavali")
    {
        // The active challenge name and the next index are written first, so the hub resumes this
        // challenge instead of starting a new one.
        PlayerPrefs.SetString("chllActv", name);
        PlayerPrefs.SetInt("chllNxtInx", 1);
        PlayerPrefs.SetInt(name + "Stp", step);
        // The step and the step before are set equal, so any step gained is the hub's own work on
        // this load.
        PlayerPrefs.SetInt(name + "BfrStp", step);
        PlayerPrefs.SetInt(name + "Scorrr", score);
        // Stored as a decimal string of milliseconds; a past value makes the challenge expire on
        // load.
        PlayerPrefs.SetString(name + "timSt", "" + end);
        // 300 frames give the hub time to score the challenge and open any gift before the test
        // reads the prefs.
        Hub(300);
    }

    [Fact]
    public void TheHubStartsTheStreakChallengeWithItsTimerAndItsIconReopensIt()
    {
        // No challenge prefs are set, so the hub picks the streak challenge by itself and opens
        // its dialog (state 500).
        Hub();
        Assert.Equal(500, Gm.getGameState());
        Assert.True(Gm.EventDlg.gameObject.activeSelf);
        Assert.Equal(("EmtiazTavali", 1), (PlayerPrefs.GetString("chllActv"), PlayerPrefs.GetInt("chllNxtInx")));
        // 176400000 ms is 49 hours; up to 2000 ms of slack covers the time spent loading.
        Assert.InRange(long.Parse(PlayerPrefs.GetString("EmtiazTavalitimSt")) - Now, 176400000 - 2000, 176400000);
        Player.Frames(80);
        Assert.True(Dialog.gameObject.activeSelf);
        Assert.True(Dialog.GetChild(1).gameObject.activeSelf);
        Assert.False(Dialog.GetChild(2).GetChild(1).gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("شروع"), Text(Dialog.GetChild(4)));
        // With the end time 49 hours minus a few ms away, the label reads 0 hours and 2 days.
        Assert.Equal(Fa.faConvert(" ساعت  ") + 0 + Fa.faConvert(" روز  ") + 2, Dialog.GetChild(3).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("0 / 30", Dialog.GetChild(0).GetChild(2).GetComponent<Text>().text);

        // The first tap starts the challenge and shows its prize of 350; the second closes the
        // dialog and returns to state 0 with the challenge still active.
        Tap(Dialog.GetChild(4));
        Assert.False(Dialog.GetChild(1).gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("بریم انجامش بدیم"), Text(Dialog.GetChild(4)));
        Assert.Equal("X350", Text(Dialog.GetChild(6).GetChild(0).GetChild(1).GetChild(0)));
        Tap(Dialog.GetChild(4));
        Assert.False(Gm.EventDlg.gameObject.activeSelf);
        Assert.Equal(0, Gm.getGameState());
        Assert.Equal("EmtiazTavali", PlayerPrefs.GetString("chllActv"));

        // The challenge icon reopens the dialog, and its close button takes the game back to state
        // 0.
        Player.Call("EmtiazTavali.Onclick_Challeng");
        Assert.True(Gm.EventDlg.gameObject.activeSelf);
        Assert.Equal(500, Gm.getGameState());
        Tap(Dialog.GetChild(2).GetChild(1));
        Assert.False(Gm.EventDlg.gameObject.activeSelf);
        Assert.Equal(0, Gm.getGameState());
    }

    [Fact]
    public void PointsPastAStepPayItsGiftAndCarryOnAndTheLastStepEndsTheChallenge()
    {
        // Step 0 needs 30 points, so a score of 35 clears it: 35 - 30 = 5 carries over toward step
        // 1's target of 40, shown as "5 / 40".
        Running(0, 35, Now + 40 * 3600000L);
        Assert.Equal(501, Gm.getGameState());
        Assert.Equal((1, 5, 1), (PlayerPrefs.GetInt("EmtiazTavaliStp"), PlayerPrefs.GetInt("EmtiazTavaliScorrr"), PlayerPrefs.GetInt("EmtiazTavaliBfrStp")));
        // The step's gift of 25 is paid out, and the gift box is shown in state 501.
        Assert.Equal(615, ShownCoins);
        Assert.True(Gm.GiftEvnt.gameObject.activeSelf);
        Assert.Equal("X25", Text(Gm.GiftEvnt.GetChild(2).GetChild(0).GetChild(1)));
        Assert.Equal("5 / 40", Dialog.GetChild(0).GetChild(2).GetComponent<Text>().text);
        Tap(Dialog.GetChild(4));
        Assert.Equal(0, Gm.getGameState());
        Assert.Equal("EmtiazTavali", PlayerPrefs.GetString("chllActv"));

        // Clearing the last step pays the challenge's prize of 350 on top of the earlier 615,
        // resets the score and clears the active name.
        Running(2, 50, Now + 40 * 3600000L);
        Assert.Equal((3, 0), (PlayerPrefs.GetInt("EmtiazTavaliStp"), PlayerPrefs.GetInt("EmtiazTavaliScorrr")));
        Assert.Equal(615 + 350, ShownCoins);
        Assert.Equal("", PlayerPrefs.GetString("chllActv"));
        Assert.Equal(Fa.faConvert("پایان"), Text(Dialog.GetChild(4)));
        Assert.Equal(Fa.faConvert("تمام"), Dialog.GetChild(3).GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void AGiftBoxOpensAgainAfterAnotherChallengesDialogTookItsPlace()
    {
        // Two challenges are active at once, joined by an underscore, and the next index is 2.
        PlayerPrefs.SetString("chllActv", "EmtiazTavali_EmtiazZaman");
        PlayerPrefs.SetInt("chllNxtInx", 2);
        PlayerPrefs.SetString("EmtiazTavalitimSt", "" + (Now + 40 * 3600000L));
        PlayerPrefs.SetString("EmtiazZamantimSt", "" + (Now + 40 * 3600000L));
        Hub(300);
        // Opening the streak challenge, then the timed one, then the streak one again checks that
        // its gift box still opens after the other dialog replaced it.
        foreach (var name in new[] { "EmtiazTavali", "EmtiazZaman", "EmtiazTavali" })
        {
            Player.Call(name + ".Onclick_Challeng");
            if (name == "EmtiazTavali")
            {
                Tap(Dialog.GetChild(0).GetChild(3).GetChild(2));
                Assert.True(Dialog.GetChild(6).GetChild(0).gameObject.activeSelf);
            }
            Tap(Dialog.GetChild(2).GetChild(1));
        }
    }

    [Fact]
    public void TimeRunningOutEndsTheChallengeWithoutAGiftAndTheNextInTurnStarts()
    {
        // An end time one second in the past expires the challenge on load: the step stays 0, no
        // coins key is written and no gift shows.
        Running(0, 10, Now - 1000);
        Assert.Equal("", PlayerPrefs.GetString("chllActv"));
        Assert.Equal(0, PlayerPrefs.GetInt("EmtiazTavaliStp"));
        Assert.False(PlayerPrefs.HasKey("lxRvClFk"));
        Assert.False(Gm.GiftEvnt.gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("پایان"), Text(Dialog.GetChild(4)));

        // Tapping the end button removes the streak challenge's script and starts the next
        // challenge in turn.
        Tap(Dialog.GetChild(4));
        Player.Frames(100);
        Assert.Null(Player.Script<EmtiazTavali>());
        Assert.Equal(("Mozuee", 201), (PlayerPrefs.GetString("chllActv"), PlayerPrefs.GetInt("LLLstLbsEvn")));
        Assert.Equal(Fa.faConvert("شروع"), Text(Dialog.GetChild(4)));
        Assert.Equal("ادبیات", Gm.Get_MozuData("").Item1);
    }

    [Fact]
    public void TheTimedChallengesStepGiftsGiveFlowersAndDrinks()
    {
        // The flower count starts at 3 so the step gift's extra flower can be seen.
        PlayerPrefs.SetInt("DsHsEnn", 3);
        PlayerPrefs.SetString("TmEnrSttt", "" + Now);
        // Moving from step 1 to 2 gives one flower, so the count goes from 3 to 4.
        Running(1, 15, Now + 40 * 3600000L, "EmtiazZaman");
        Assert.Equal((2, 4), (PlayerPrefs.GetInt("EmtiazZamanStp"), PlayerPrefs.GetInt("DsHsEnn")));

        // The drink the game starts with and the third step's.
        Running(2, 20, Now + 40 * 3600000L, "EmtiazZaman");
        Assert.Equal((3, 2), (PlayerPrefs.GetInt("EmtiazZamanStp"), PlayerPrefs.GetInt("ZBvBshrbb")));

        // A timed gift given without its dialog reads its unit too.
        Gm.enableChallengGift(false, null, "limited_sharbat@2h");
        Assert.InRange(long.Parse(PlayerPrefs.GetString("SstimttShhrr")) - Now, 7200000 - 2000, 7200000);
    }

    [Fact]
    public void TheRaceWonFirstGivesItsPrizeCarAfterARestartButNotBehindARivalOfTheSameName()
    {
        // My name and rival 1's name are the same, so the win with this pref at 21 ends the race
        // without a car.
        PlayerPrefs.SetString("Reqabat5v5nmeMyy", "Ali");
        PlayerPrefs.SetString("Reqabat5v5nmeRqb1", "Ali");
        PlayerPrefs.SetInt("Reqabat5v5dore0", 21);
        PlayerPrefs.SetInt("LsssstMshEvn", 104);
        Running(0, 20, Now + 40 * 3600000L, "Reqabat5v5");
        Assert.Equal("", PlayerPrefs.GetString("chllActv"));
        Assert.Equal(0, PlayerPrefs.GetInt("SSooMashAchv104"));

        // With this pref at 0, the same win gives car 103: its pref is set to 1 and the
        // achievement pref is set to 103.
        PlayerPrefs.SetInt("Reqabat5v5dore0", 0);
        PlayerPrefs.SetInt("LsssstMshEvn", 103);
        Running(0, 20, Now + 40 * 3600000L, "Reqabat5v5");
        Assert.Equal((1, 103), (PlayerPrefs.GetInt("SSooMashAchv103"), PlayerPrefs.GetInt("AAchvMash")));
    }
}
