/*
 * Drives the café's ordering game through Player: Hub seeds the PlayerPrefs keys and loads the
 * hub, Player.Call runs a GameManagerScript method, and Drag moves a finger over the answer
 * circles. Each test enters with inBrdTartib, waits 30 frames for the board, then drags and reads
 * the outcome from PlayerPrefs and the UI tree under QuesGrpTrtb. The round is saved in
 * YWYalltartib as question#item_item_...#category, with several questions joined by '@', and is
 * emptied once the round is won.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CafeTests : GameTest
{
    /// <summary>
    /// The answer circles: in each, child 0 holds the connecting line's Image, child 1 the item's
    /// Text and child 2 the hint badge.
    /// </summary>
    static Transform Circles => Gm.QuesGrpTrtb.GetChild(2);
    static string Question => Gm.QuesGrpTrtb.GetChild(1).GetChild(0).GetComponent<Text>().text;

    /// <summary>The hub of season 1, day 6, after the given rounds, with the café's tutorial read and its love meter and level.</summary>
    static void Hub(int rounds = 5, int meter = 0, int level = 0, string saved = null)
    {
        PlayerPrefs.SetInt("GXQhpTrtb", 104);
        PlayerPrefs.SetInt("DvvNmtartib", rounds);
        PlayerPrefs.SetInt("DvvDRJtartib", meter);
        PlayerPrefs.SetInt("DvvLvtartib", level);
        // DsHsEnn starts at 5, so a prize shows as the rise above 5.
        PlayerPrefs.SetInt("DsHsEnn", 5);
        PlayerPrefs.SetString("TmEnrSttt", "" + Now);
        if (saved != null) PlayerPrefs.SetString("YWYalltartib", saved);
        LoadHub(1, 5);
    }

    /// <summary>A finger put down off the circles, drawn over the circles showing these items, then lifted.</summary>
    static void Drag(params string[] items)
    {
        // The press starts at (-500, -500), away from every circle, and gets a frame of its own so
        // the game sees the key go down before the finger moves.
        Input.mousePosition = new Vector3(-500, -500);
        Input.Press(KeyCode.Mouse0);
        Player.Frames(1);
        foreach (var item in items)
        {
            // Only active circles are matched; First throws, failing the test, when none shows the
            // item. Two frames per item let the game follow the finger onto each circle.
            Input.mousePosition = Enumerable.Range(0, Circles.childCount).Select(Circles.GetChild)
                .First(c => c.gameObject.activeSelf && c.GetChild(1).GetComponent<Text>().text == item).position;
            Player.Frames(2);
        }
        Input.Release(KeyCode.Mouse0);
        Player.Frames(1);
    }

    [Fact]
    public void AnOrderingQuestionIsDrawnAndTheFifthWinFillsTheLoveMeterWithPrizes()
    {
        Hub(meter: 4, level: 4);
        Player.Call("GameManagerScript.inBrdTartib");
        Player.Frames(30);
        Assert.True(Gm.QuesGrpTrtb.gameObject.activeSelf);
        var saved = PlayerPrefs.GetString("YWYalltartib").Split('#');
        Assert.Equal(3, saved.Length);
        Assert.Equal(saved[0], Question);
        Assert.Equal(Fa.faConvert(saved[2]), Gm.QuesGrpTrtb.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text);
        var order = saved[1].Split('_');
        Assert.Equal(order.OrderBy(x => x), Enumerable.Range(0, order.Length).Select(i => Circles.GetChild(i).GetChild(1).GetComponent<Text>().text).OrderBy(x => x));

        // With distinct items, the reversed order is wrong: meter and level stay at 4 and the
        // first circle's line turns red (r 1, g 0).
        Drag(order.Reverse().ToArray());
        Assert.Equal((4, 4), (PlayerPrefs.GetInt("DvvDRJtartib"), PlayerPrefs.GetInt("DvvLvtartib")));
        var line = Circles.GetChild(0).GetChild(0).GetComponent<Image>().color;
        Assert.Equal((1f, 0f), (line.r, line.g));

        // The right order is the fifth win: level goes from 4 to 5, while the meter and the rounds
        // go back to 0.
        Drag(order);
        Assert.Equal((0, 5, 0), (PlayerPrefs.GetInt("DvvDRJtartib"), PlayerPrefs.GetInt("DvvLvtartib"), PlayerPrefs.GetInt("DvvNmtartib")));
        Assert.Equal("", PlayerPrefs.GetString("YWYalltartib"));
        // The drink a fresh player starts with is kept.
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("ZBvBshrbb"), PlayerPrefs.GetInt("DsHsEnn") - 5));
        Assert.Equal("+1", Gm.QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Text>().text);
        Player.Frames(500);
        Assert.Contains("AbMive", Gm.akrm.GetComponent<Animator>().triggers);

        Player.Call("GameManagerScript.closTartibGame");
        Player.Frames(60);
        Assert.False(Gm.QuesGrpTrtb.gameObject.activeSelf);
        Assert.True(Gm.GoalGrp.gameObject.activeSelf);
        Player.Call("GameManagerScript.OpnKmk");
        var boosters = Gm.BoostrDlg.transform.GetChild(0).GetChild(2);
        Assert.Equal(("4", "3"), (Text(boosters.GetChild(0).GetChild(0)), Text(boosters.GetChild(1).GetChild(0))));
    }

    [Fact]
    public void TheEighthFullMeterGivesTheThirdPrizeOfTheTable()
    {
        // Level 39 plus this win makes 40, the eighth multiple of five, and the prize raises
        // DsHsEnn from 5 to 8 and sets takhfff to 1.
        Hub(meter: 4, level: 39);
        Player.Call("GameManagerScript.inBrdTartib");
        Player.Frames(30);
        Drag(PlayerPrefs.GetString("YWYalltartib").Split('#')[1].Split('_'));
        Assert.Equal((8, 1), (PlayerPrefs.GetInt("DsHsEnn"), PlayerPrefs.GetInt("takhfff")));
    }

    [Fact]
    public void TheCheckWantsEveryItemInOrderAndAWinBelowAFullMeterGivesNoPrize()
    {
        Hub(rounds: 4);
        Player.Call("GameManagerScript.inBrdTartib");
        // With four rounds, this message is shown and no question is saved.
        Assert.Equal("5 دور بازی کن تا بتونی وارد کافه بشی!", Gm.txError.GetComponentInChildren<Text>().text);
        Assert.False(PlayerPrefs.HasKey("YWYalltartib"));

        Hub();
        Player.Call("GameManagerScript.inBrdTartib");
        Player.Frames(30);
        var saved = PlayerPrefs.GetString("YWYalltartib").Split('#');
        Assert.Equal("اطلاعات عمومی", saved[2]);
        var order = saved[1].Split('_');
        // The one hint a fresh player has shows where the first item goes; with none left the helps' dialog opens.
        Player.Call("GameManagerScript.UseKmTrtib");
        var shown = Enumerable.Range(0, order.Length).Select(Circles.GetChild).Where(c => c.GetChild(2).gameObject.activeSelf).ToList();
        Assert.Equal((order[0], "1"), (Assert.Single(shown).GetChild(1).GetComponent<Text>().text, Text(shown[0].GetChild(2))));
        // The default of 1 makes this check fail if the key was never written.
        Assert.Equal(0, PlayerPrefs.GetInt("QqKmTrtb", 1));
        Player.Call("GameManagerScript.UseKmTrtib");
        Assert.True(Gm.KmkOvrDlg.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("SrSKmtartib"));
        // All items but the last give 1 from checkTartibValid without counting a win: the meter
        // and the rounds stay unchanged.
        Assert.Equal(1, Player.Call("GameManagerScript.checkTartibValid", string.Join("_", order.Take(order.Length - 1))));
        Assert.Equal((0, 5), (PlayerPrefs.GetInt("DvvDRJtartib"), PlayerPrefs.GetInt("DvvNmtartib")));

        Drag(order);
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("DvvDRJtartib"), PlayerPrefs.GetInt("DvvLvtartib"), PlayerPrefs.GetInt("DvvNmtartib")));
        // A win below a full meter gives no prize: ZBvBshrbb stays 0 and DsHsEnn stays at its
        // seeded 5.
        Assert.Equal((0, 5), (PlayerPrefs.GetInt("ZBvBshrbb"), PlayerPrefs.GetInt("DsHsEnn")));
        Assert.True(Gm.QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("YWYalltartib"));
    }

    [Fact]
    public void ARoundOfTwoQuestionsIsKeptAndGoesOnToTheSecondEvenAfterLeaving()
    {
        Hub(saved: "q1#a_b_c#اطلاعات عمومی@q2#d_e_f_g#تاریخ");
        Player.Call("GameManagerScript.inBrdTartib");
        Player.Frames(30);
        Assert.Equal("q1", Question);
        // The cast drops z, so only the layout position is compared.
        Assert.Equal(new Vector2(0, 190), (Vector2)Circles.GetChild(0).localPosition);
        Drag("a", "b", "c");
        // A right answer inside a round only advances YWYansNm; the meter waits for the whole
        // round.
        Assert.Equal(1, PlayerPrefs.GetInt("YWYansNm"));
        Assert.Equal(0, PlayerPrefs.GetInt("DvvDRJtartib"));
        Player.Frames(250);
        Assert.Equal("q2", Question);
        Assert.Equal(4, Enumerable.Range(0, Circles.childCount).Count(i => Circles.GetChild(i).gameObject.activeSelf));

        Player.Call("GameManagerScript.closTartibGame");
        Player.Frames(60);
        Assert.False(Gm.QuesGrpTrtb.gameObject.activeSelf);
        // Hub is called without saved, so the board resumes from the stored second question.
        Hub();
        Player.Call("GameManagerScript.inBrdTartib");
        Player.Frames(30);
        Assert.Equal("q2", Question);
        Drag("d", "e", "f", "g");
        Assert.Equal((1, 0, ""), (PlayerPrefs.GetInt("DvvDRJtartib"), PlayerPrefs.GetInt("YWYansNm"), PlayerPrefs.GetString("YWYalltartib")));
    }
}
