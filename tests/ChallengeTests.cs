using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests : GameTest
{
    static GameManagerScript Gm => Player.Script<GameManagerScript>();
    static Transform Dialog => Gm.EventDlg.GetChild(0).GetChild(0);
    static string Text(Transform t) => t.GetComponentInChildren<Text>().text;
    static void Tap(Transform t) => t.GetComponent<Button>().onClick.Invoke();
    static long Now => DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
    static int ShownCoins => PlayerPrefs.GetInt("lxRvClFk");

    /// <summary>The hub of season 2 on this day index (3, the fourth day, by default), tutorial and chats read.</summary>
    static void Hub(int frames = 10, int day = 3)
    {
        PlayerPrefs.SetInt("GYOhpNm", 28);
        PlayerPrefs.SetInt("VHchtLast", 9);
        PlayerPrefs.SetInt("qWhfs", 2);
        PlayerPrefs.SetInt("yWhlv", day);
        PlayerPrefs.SetInt("yWhbefl", day);
        Load("Scene1", frames);
    }

    /// <summary>The streak challenge running with this step and score, ending at this time.</summary>
    static void Running(int step, int score, long end, int day = 3, int frames = 300)
    {
        PlayerPrefs.SetString("chllActv", "EmtiazTavali");
        PlayerPrefs.SetInt("chllNxtInx", 1);
        PlayerPrefs.SetInt("EmtiazTavaliStp", step);
        PlayerPrefs.SetInt("EmtiazTavaliBfrStp", step);
        PlayerPrefs.SetInt("EmtiazTavaliScorrr", score);
        PlayerPrefs.SetString("EmtiazTavalitimSt", "" + end);
        Hub(frames, day);
    }

    [Fact]
    public void TheHubStartsTheStreakChallengeWithItsTimerAndItsIconReopensIt()
    {
        Hub();
        Assert.Equal(500, Gm.getGameState());
        Assert.True(Gm.EventDlg.gameObject.activeSelf);
        Assert.Equal(("EmtiazTavali", 1), (PlayerPrefs.GetString("chllActv"), PlayerPrefs.GetInt("chllNxtInx")));
        Assert.InRange(long.Parse(PlayerPrefs.GetString("EmtiazTavalitimSt")) - Now, 176400000 - 2000, 176400000);
        Player.Frames(80);
        Assert.True(Dialog.gameObject.activeSelf);
        Assert.True(Dialog.GetChild(1).gameObject.activeSelf);
        Assert.False(Dialog.GetChild(2).GetChild(1).gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("شروع"), Text(Dialog.GetChild(4)));
        Assert.Equal(Fa.faConvert(" ساعت  ") + 0 + Fa.faConvert(" روز  ") + 2, Dialog.GetChild(3).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("0 / 30", Dialog.GetChild(0).GetChild(2).GetComponent<Text>().text);

        Tap(Dialog.GetChild(4));
        Assert.False(Dialog.GetChild(1).gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("بریم انجامش بدیم"), Text(Dialog.GetChild(4)));
        Assert.Equal("X350", Text(Dialog.GetChild(6).GetChild(0).GetChild(1).GetChild(0)));
        Tap(Dialog.GetChild(4));
        Assert.False(Gm.EventDlg.gameObject.activeSelf);
        Assert.Equal(0, Gm.getGameState());
        Assert.Equal("EmtiazTavali", PlayerPrefs.GetString("chllActv"));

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
        Running(0, 35, Now + 40 * 3600000L);
        Assert.Equal(501, Gm.getGameState());
        Assert.Equal((1, 5, 1), (PlayerPrefs.GetInt("EmtiazTavaliStp"), PlayerPrefs.GetInt("EmtiazTavaliScorrr"), PlayerPrefs.GetInt("EmtiazTavaliBfrStp")));
        Assert.Equal(615, ShownCoins);
        Assert.True(Gm.GiftEvnt.gameObject.activeSelf);
        Assert.Equal("X25", Text(Gm.GiftEvnt.GetChild(2).GetChild(0).GetChild(1)));
        Assert.Equal("5 / 40", Dialog.GetChild(0).GetChild(2).GetComponent<Text>().text);
        Tap(Dialog.GetChild(4));
        Assert.Equal(0, Gm.getGameState());
        Assert.Equal("EmtiazTavali", PlayerPrefs.GetString("chllActv"));

        Running(2, 50, Now + 40 * 3600000L);
        Assert.Equal((3, 0), (PlayerPrefs.GetInt("EmtiazTavaliStp"), PlayerPrefs.GetInt("EmtiazTavaliScorrr")));
        Assert.Equal(615 + 350, ShownCoins);
        Assert.Equal("", PlayerPrefs.GetString("chllActv"));
        Assert.Equal(Fa.faConvert("پایان"), Text(Dialog.GetChild(4)));
        Assert.Equal(Fa.faConvert("تمام"), Dialog.GetChild(3).GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void TimeRunningOutEndsTheChallengeWithoutAGiftAndTheNextInTurnStarts()
    {
        Running(0, 10, Now - 1000);
        Assert.Equal("", PlayerPrefs.GetString("chllActv"));
        Assert.Equal(0, PlayerPrefs.GetInt("EmtiazTavaliStp"));
        Assert.False(PlayerPrefs.HasKey("lxRvClFk"));
        Assert.False(Gm.GiftEvnt.gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("پایان"), Text(Dialog.GetChild(4)));

        Tap(Dialog.GetChild(4));
        Player.Frames(100);
        Assert.Null(Player.Script<EmtiazTavali>());
        Assert.Equal(("Mozuee", 201), (PlayerPrefs.GetString("chllActv"), PlayerPrefs.GetInt("LLLstLbsEvn")));
        Assert.Equal(Fa.faConvert("شروع"), Text(Dialog.GetChild(4)));
        Assert.Equal("ادبیات", Gm.Get_MozuData("").Item1);
    }

    [Fact]
    public void ADayWonAddsItsStreakPointsToTheStreakChallengeAndItsIconShowsThem()
    {
        PlayerPrefs.SetInt("jorchnInSlction", 1);
        Running(0, 0, Now + 40 * 3600000L, day: 4, frames: 3);
        Player.Call("GameManagerScript.OpnKmk");
        Player.Call("GameManagerScript.PlyKmk");
        Player.Call("GameManagerScript.SlctMozu", "0");
        Player.Frames(130);
        Tap(Gm.QuesGrp.GetChild(8).GetChild(0).GetChild(7));
        using var db = new SQLite4Unity3d.SQLiteConnection(System.IO.Path.Combine(Data, "dicQu.db"), SQLite4Unity3d.SQLiteOpenFlags.ReadWrite, false);
        var ended = Gm.QuesGrp.GetChild(3).GetComponent<Animator>().triggers;
        var won = Gm.wnPr.GetChild(0).GetChild(0);
        for (int q = 0; q < 20 && PlayerPrefs.GetInt("yWhlv") == 4; q++)
        {
            var question = Gm.QuesGrp.GetChild(1).GetChild(0).GetComponent<Text>().text;
            var answer = db.Table<Words>().First(w => w.Name == question).Answer.Split('_')[0];
            var choices = Gm.QuesGrp.GetChild(2).GetChild(2);
            Player.Call("GameManagerScript.chooseAns", "@QuesGrp/2/2/" + Enumerable.Range(0, 4).First(i => Text(choices.GetChild(i)) == answer));
            int count = ended.Count;
            for (int f = 0; f < 1000 && ended.Count == count && PlayerPrefs.GetInt("yWhlv") == 4; f++) Player.Frames(1);
            if (ended.Count > count) Player.Call("GameManagerScript.slctQues");
        }
        int points = Gm.Get_comboTavaliTmp();
        Assert.True(points > 0);
        Assert.Equal(points, PlayerPrefs.GetInt("EmtiazTavaliScorrr"));

        Tap(won.GetChild(7));
        Player.Frames(150);
        var icon = Player.Script<EmtiazTavali>().transform;
        Assert.Equal("+" + points, icon.GetChild(3).GetChild(1).GetComponent<Text>().text);
        Assert.Equal(points, PlayerPrefs.GetInt("EmtiazTavaliScorrr_Bfr"));
    }
}
