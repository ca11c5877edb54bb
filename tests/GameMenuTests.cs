/*
 * Tests of the game scene's menus: the first-day and cafe tutorials, sound and back navigation,
 * the house, and question reports. Tutorial progress is read from the counters saved in
 * PlayerPrefs, so each tap is followed by a check of the saved step. Most tests load the hub
 * through the local Hub helper, which fixes the season and day and sets the round count before
 * loading. Scene changes are checked after enough frames or seconds for the cover animation to
 * finish.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameMenuTests : GameTest
{
    /// <summary>
    /// The help dialog's speech bubble; its first Text child holds the current tutorial line.
    /// </summary>
    static Transform Bubble => Gm.HlpDlog.transform.GetChild(2).GetChild(0);
    static string BubbleText => Bubble.GetComponentInChildren<Text>().text;

    [Fact]
    public void TheFirstDayTutorialPointsAtPlayThenExplainsStepByStepSavingEachStep()
    {
        // A bare Scene1 load leaves the tutorial step unset, so the first-day tutorial runs.
        Load("Scene1", 100);
        // Closing the opening speech saves step 1 and shows a hand pointing at play, with the
        // bubble still hidden.
        Tap(Gm.speakDlg.GetChild(2).GetChild(0));
        Player.Frames(100);
        Assert.True(Gm.HlpDlog.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("GYOhpNm"));
        Assert.Contains("Hnd0Mv", Gm.HlpDlog.GetComponent<Animator>().triggers);
        Assert.False(Gm.HlpDlog.transform.GetChild(2).gameObject.activeSelf);

        // Each action or bubble tap advances the saved counter by one. At step 5 the help dialog
        // closes.
        Player.Call("GameManagerScript.OpnKmk");
        Assert.Equal(2, PlayerPrefs.GetInt("GYOhpNm"));
        Assert.Equal("سوالات هر مرحله از دو موضوع هست، یک موضوع به انتخاب شما و یکی به انتخاب عمو", BubbleText);
        Assert.False(Bubble.GetChild(1).gameObject.activeSelf);

        Player.Call("GameManagerScript.SlctMozu", "0");
        Player.Frames(130);
        Assert.Equal(3, PlayerPrefs.GetInt("GYOhpNm"));
        Assert.Equal("عمو در هر روز (مرحله) تعدادی سوال میپرسه ", BubbleText);
        Tap(Bubble.GetChild(1));
        Assert.Equal(4, PlayerPrefs.GetInt("GYOhpNm"));
        Assert.True(Gm.HlpDlog.activeSelf);
        Assert.Equal("زمان جواب دادن به هر سوال محدود هست", BubbleText);
        Tap(Bubble.GetChild(1));
        Assert.Equal(5, PlayerPrefs.GetInt("GYOhpNm"));
        Assert.False(Gm.HlpDlog.activeSelf);
    }

    /// <summary>The hub of season 1, day 6, the game's tutorial and chats read, after these rounds.</summary>
    static void Hub(int rounds = 0)
    {
        // The round count decides which cafe tutorial step the hub shows.
        PlayerPrefs.SetInt("DvvNmtartib", rounds);
        LoadHub(1, 5);
    }

    [Fact]
    public void TheCafesTutorialHasItsOwnStepsAndHoldsTheCafeUntilRead()
    {
        // After 3 rounds the hub opens the cafe tutorial; reading it saves 101 while the main
        // tutorial counter stays at 28.
        Hub(3);
        Assert.True(Gm.HlpDlog.activeSelf);
        Assert.StartsWith("کافه عشق:", BubbleText);
        Tap(Bubble.GetChild(1));
        Assert.Equal((101, 28), (PlayerPrefs.GetInt("GXQhpTrtb"), PlayerPrefs.GetInt("GYOhpNm")));

        // At 5 rounds the board stays hidden until the next step is read (102). Only the second
        // open shows it along with step 103, which closes the help.
        Hub(5);
        Player.Call("GameManagerScript.inBrdTartib");
        Player.Frames(30);
        Assert.False(Gm.QuesGrpTrtb.gameObject.activeSelf);
        Assert.StartsWith("با برنده شدن مراحل کافه عشق", BubbleText);
        Tap(Bubble.GetChild(1));
        Assert.Equal(102, PlayerPrefs.GetInt("GXQhpTrtb"));

        Player.Call("GameManagerScript.inBrdTartib");
        Player.Frames(30);
        Assert.True(Gm.QuesGrpTrtb.gameObject.activeSelf);
        Assert.StartsWith("در این بازی کافیه انگشتت", BubbleText);
        Tap(Bubble.GetChild(1));
        Assert.Equal(103, PlayerPrefs.GetInt("GXQhpTrtb"));
        Assert.False(Gm.HlpDlog.activeSelf);
    }

    [Fact]
    public void SoundIsSwitchedAndSavedEscapeAsksToExitAndBackGoesToTheOtherAppsPage()
    {
        Hub();
        // The settings menu under the goal group; both calls pass its path so they act on this
        // menu.
        var menu = Gm.GoalGrp.GetChild(11).GetChild(0).gameObject;
        Player.Call("GameManagerScript.Setting", "@GoalGrp/11/0");
        Assert.True(menu.activeSelf);
        // A sound pref of 1 means off: the music clip is cleared and the off mark is shown.
        // Toggling back to 0 restores music clip 0 and plays effect 11.
        Player.Call("GameManagerScript.OffOn", "@GoalGrp/11/0");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(menu.transform.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.Null(Gm.audSource.clip);
        Player.Call("GameManagerScript.OffOn", "@GoalGrp/11/0");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.False(menu.transform.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.Equal(Gm.allaudio[0], Gm.audSource.clip);
        Assert.Equal(Gm.allaudio[11], Gm.audSourceEfx.played.Last());
        Player.Call("GameManagerScript.Setting", "@GoalGrp/11/0");
        Assert.False(menu.activeSelf);

        // Escape opens the exit dialog, and back("true") then switches to the other-apps scene,
        // setting both counters to 1.
        Input.Press(KeyCode.Escape);
        Player.Frames(1);
        Assert.True(Gm.ExitDialog.activeSelf);

        Player.Call("GameManagerScript.back", "true");
        Player.Frames(2);
        Assert.Equal("Amngr", SceneManager.GetActiveScene().name);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("BAddCnnn"), PlayerPrefs.GetInt("OpnMp")));
    }

    [Fact]
    public void FromTheThirdSeasonEverySecondBackShowsTheOtherApps()
    {
        PlayerPrefs.SetString("chllActv", "EmtiazTavali");
        PlayerPrefs.SetString("EmtiazTavalitimSt", "" + (Now + 40 * 3600000L));
        // Both of these prefs are 2, and from season 3 this first back goes to the map instead.
        PlayerPrefs.SetInt("LHEoffrShMx", 2);
        PlayerPrefs.SetInt("LHEoffrSh", 2);
        LoadHub(3, 3);
        Player.Call("GameManagerScript.back", "true");
        Player.Seconds(1.2f);
        Assert.Equal("Mp", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("BAddCnnn"));

        // The second back, in a new Scene1 load, goes to the other-apps scene, so the two
        // alternate.
        Load("Scene1", 10);
        Player.Call("GameManagerScript.back", "true");
        Player.Frames(2);
        Assert.Equal("Amngr", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ACarWonSendsTheGameBackToTheMapUntilTheMapHasShownIt()
    {
        // An unseen car achievement sends the hub to the map after about a second.
        PlayerPrefs.SetInt("AAchvMash", 103);
        Hub();
        Player.Seconds(1.2f);
        Assert.Equal("Mp", SceneManager.GetActiveScene().name);

        // The second load does not close the cover, since the map visit in between has shown the
        // car.
        Hub();
        Assert.DoesNotContain("Qclose", Gm.Cvr.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void TheGoldenTicketOpensTheHouseWhichLeadsBackToTheGame()
    {
        Hub();
        // Without the permission pref the golden-ticket dialog only explains itself, and closing
        // it goes back to state 0.
        Player.Call("GameManagerScript.opnDecor");
        Assert.True(Gm.WnItDlog.gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("با بلیط طلایی وارد خانه هوشنگ و اکرم شوید\nو دکوراسیون خانه آنها را تکمیل کنید\nتا برای زندگی عاشقانه آنها آماده شود"), Gm.WnItDlog.GetChild(0).GetChild(1).GetComponent<Text>().text);
        Tap(Gm.WnItDlog.GetChild(0).GetChild(4));
        Assert.False(Gm.WnItDlog.gameObject.activeSelf);
        Assert.Equal(0, Gm.getGameState());

        // With permission the cover closes, the house scene loads and records Scene1 as where it
        // came from, and its back goes there.
        PlayerPrefs.SetInt("KKKonePermis", 1);
        Player.Call("GameManagerScript.opnDecor");
        Assert.Contains("Qclose", Gm.Cvr.GetComponent<Animator>().triggers);
        Player.Seconds(1.2f);
        Assert.Equal("Khoone", SceneManager.GetActiveScene().name);
        Assert.Equal("Scene1", PlayerPrefs.GetString("khoone_ComeFrom"));
        Player.Call("DecorScript.back");
        Player.Frames(2);
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AWrongQuestionIsReportedByMailWithItsRowAndTheBanksState()
    {
        Hub();
        Player.Call("GameManagerScript.OpnKmk");
        // The hub is taken to the first question by opening a subject, playing, and picking
        // subject 0, so the report refers to a real row.
        Player.Call("GameManagerScript.PlyKmk");
        Player.Call("GameManagerScript.SlctMozu", "0");
        Player.Frames(130);
        var question = Gm.QuesGrp.GetChild(1).GetChild(0).GetComponent<Text>().text;
        var report = Player.Path("@cnvs/1/9");
        report.SetActive(true);
        var fields = report.transform.GetChild(0);
        // Only the name is filled, so the report is refused: no mail, effect 4 plays and the
        // dialog stays open.
        fields.GetChild(0).GetComponent<InputField>().text = "Sara";
        NativeShareScript.Calls.Clear();
        Player.Call("GameManagerScript.gozareshQu");
        Assert.Empty(NativeShareScript.Calls);
        Assert.True(report.activeSelf);
        Assert.Equal(Gm.allaudio[4], Gm.audSourceEfx.played.Last());

        fields.GetChild(1).GetComponent<InputField>().text = "the answer is wrong";
        Player.Call("GameManagerScript.gozareshQu");
        var mail = Assert.Single(NativeShareScript.Calls);
        // The test reads the bank from the test's data folder to get the row's answer, number, ask
        // count and the total word count the mail should hold.
        using var bank = new SQLite4Unity3d.SQLiteConnection(System.IO.Path.Combine(Data, "dicQu.db"), SQLite4Unity3d.SQLiteOpenFlags.ReadWrite, false);
        var row = bank.Table<Words>().First(w => w.Name == question);
        // The body starts with the name and text joined by an underscore, then the question and
        // its answer.
        Assert.StartsWith("[mail] to=reports@quizgame.example subject=گزارش سوال - خواستگاری body=Sara_the answer is wrong : \n + " + question + " + " + row.Answer + " + ", mail);
        Assert.EndsWith("  " + row.Num + "  1  0 1 ::: " + row.askCount + " " + bank.ExecuteScalar<int>("SELECT COUNT(*) FROM Words") + " false\n(لطفا گزارش را ارسال کنید)", mail);
        Assert.False(report.activeSelf);
        // After sending, the dialog closes and the text field is cleared, while the name is kept
        // for the next report.
        Assert.Equal(("Sara", ""), (fields.GetChild(0).GetComponent<InputField>().text, fields.GetChild(1).GetComponent<InputField>().text));
    }
}
