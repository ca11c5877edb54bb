/*
 * Exercises the hub's purchase dialogs through GameManagerScript calls: flowers spent to play and
 * bought with coins or a video, flowers growing back over time, calming an angry family with a
 * drink, and the season-three offer. Hub seeds flowers, their timer start, coins, mood and drinks
 * in preferences before loading the hub, so each check starts from known numbers. Shown coins run
 * ten below stored ones, so each price check sets the stored coins one short of the price, or
 * exactly enough, in shown terms.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopDialogsTests : GameTest
{
    /// <summary>
    /// Reads the message the dialogs write into txError.
    /// </summary>
    static string Error => Text(Gm.txError);

    /// <summary>The hub of season 1, day 6, tutorial and chats read, with these flowers, coins and mood.</summary>
    static void Hub(int flowers, int coins, int mood = 0, int drinks = 0)
    {
        PlayerPrefs.SetInt("DsHsEnn", flowers);
        // TmEnrSttt is set to now, so no flowers grow back during a test.
        PlayerPrefs.SetString("TmEnrSttt", "" + Now);
        SetCoins(coins);
        PlayerPrefs.SetInt("HQOdmm", mood);
        PlayerPrefs.SetInt("ZBvBshrbb", drinks);
        LoadHub(1, 5);
    }

    [Fact]
    public void WithNoFlowersLeftPlayOpensTheFlowersAVideoGivesOneAndSixHundredCoinsFillThem()
    {
        Hub(0, 1000);
        Player.Call("GameManagerScript.OpnKmk");
        Player.Call("GameManagerScript.PlyKmk");
        // With no flowers, play opens the flower dialog instead of the picker; 1000 stored coins
        // show as 990.
        Assert.True(Gm.enrgDlg.activeSelf);
        Assert.Equal("990", Text(Gm.enrgDlg.transform.GetChild(1)));
        var video = Gm.enrgDlg.transform.GetChild(0).GetChild(4).GetComponent<Button>();
        Assert.True(video.interactable);

        // GetEnrg with true is the video path: one flower, the booster dialog's label updated, and
        // a message.
        Player.Call("GameManagerScript.GetEnrg", "true");
        Assert.Equal(1, PlayerPrefs.GetInt("DsHsEnn"));
        Assert.Equal("1", Gm.BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
        Assert.Equal(Fa.faConvert("یک شاخه گل گرفتی\nبریم خواستگاری"), Text(Gm.Dialog.transform));
        // The video locks every video button for ten hours.
        Player.Call("GameManagerScript.hidEnergy");
        Player.Call("GameManagerScript.opnEnergy", "105");
        Assert.False(video.interactable);
        Assert.False(Gm.jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetComponent<Button>().interactable);
        // EFzmUnL is checked within 2000 ms below now plus 36000000, to allow for time spent in
        // the test.
        Assert.InRange(long.Parse(PlayerPrefs.GetString("EFzmUnL")) - Now, 36000000 - 2000, 36000000);

        // Buying with coins fills the bunch from 1 to 7 and takes 600 of the 990 shown, leaving
        // 390; the next play spends one, leaving 6.
        Player.Call("GameManagerScript.GetEnrg", "false");
        Assert.Equal((7, 390), (PlayerPrefs.GetInt("DsHsEnn"), PlayerPrefs.GetInt("lxRvClFk")));
        Assert.Equal("7", Gm.BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
        Assert.False(Gm.enrgDlg.activeSelf);
        Player.Call("GameManagerScript.PlyKmk");
        Assert.Equal(6, PlayerPrefs.GetInt("DsHsEnn"));
    }

    [Fact]
    public void TheFreeFlowersPanelCountsDownAndIsTurnedOffAtItsEnd()
    {
        Hub(0, 600);
        // The free-flowers timer ends 2500 ms from now. After one frame the panel reads 0 minutes
        // and 1 or 2 seconds; after three seconds it is off and the flower count shows again.
        PlayerPrefs.SetString("SstimttGll", "" + (Now + 2500));
        Player.Call("GameManagerScript.OpnKmk");
        var panel = Gm.BoostrDlg.transform.GetChild(4);
        Player.Frames(1);
        Assert.Matches("^" + Fa.faConvert("ثانیه") + "[12]" + Fa.faConvert("دقیقه ") + "0$", Text(panel));
        Player.Seconds(3);
        Assert.False(panel.gameObject.activeSelf);
        Assert.True(Gm.BoostrDlg.transform.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void FlowersCostSixHundredShownCoinsAndAFullBunchCannotBeBought()
    {
        // 609 stored is 599 shown, one short of 600. The error shows, the shop opens and lxRvClFk
        // is never written.
        Hub(3, 609);
        Player.Call("GameManagerScript.opnEnergy", "0");
        Player.Call("GameManagerScript.GetEnrg", "false");
        Assert.Equal("سکه کافی ندارید!", Error);
        Assert.True(Gm.Ss.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("DsHsEnn"));
        Assert.False(PlayerPrefs.HasKey("lxRvClFk"));

        // With 7 flowers the dialog does not open and buying is refused, so 7 is a full bunch.
        Hub(7, 1000);
        Player.Call("GameManagerScript.opnEnergy", "0");
        Assert.False(Gm.enrgDlg.activeSelf);
        Player.Call("GameManagerScript.GetEnrg", "false");
        Assert.Equal("شاخه گل ها کامل هست", Error);
        Assert.Equal(7, PlayerPrefs.GetInt("DsHsEnn"));
    }

    [Fact]
    public void FlowersGrowBackOneEveryThirtyFiveMinutesKeepingTheRest()
    {
        Hub(2, 600);
        // Eighty minutes since the timer start cover two 35-minute intervals of 2100000 ms. So 2
        // flowers become 4, and the start moves forward by exactly those two intervals, keeping
        // the leftover ten minutes toward the next.
        long start = Now - 80 * 60000;
        PlayerPrefs.SetString("TmEnrSttt", "" + start);
        Player.Call("GameManagerScript.OpnKmk");
        Assert.Equal(4, PlayerPrefs.GetInt("DsHsEnn"));
        Assert.Equal(start + 2 * 2100000, long.Parse(PlayerPrefs.GetString("TmEnrSttt")));
        Assert.Equal("4", Gm.BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void AnAngryFamilyIsCalmedWithADrinkBeforeTheDayStarts()
    {
        // No flowers left, but free ones from a challenge's gift.
        PlayerPrefs.SetInt("CheeEnGlFre", 1);
        Hub(0, 600, mood: 3, drinks: 1);
        Player.Call("GameManagerScript.OpnKmk");
        Player.Call("GameManagerScript.PlyKmk");
        var joosh = Gm.jooshDlg;
        Assert.True(joosh.gameObject.activeSelf);
        // A mood of 3 opens the angry dialog instead of the picker, naming getName(1) and showing
        // the one drink.
        Assert.Equal(Fa.faConvert(new Familly().getName(1) + " حسابی ازت عصبانی شده"), joosh.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("1", Text(joosh.GetChild(0).GetChild(2).GetChild(3)));

        // Option 2 spends the drink: mood and drinks go to 0, the dialog closes and the family
        // animation returns to normal. The next play then reaches the picker with flowers still at
        // 0.
        Player.Call("GameManagerScript.BuyYakh", "2");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("HQOdmm"), PlayerPrefs.GetInt("ZBvBshrbb")));
        Assert.False(joosh.gameObject.activeSelf);
        Assert.Contains("Famil_norm", Gm.FamilCurrnt.GetComponent<Animator>().triggers);
        Player.Call("GameManagerScript.PlyKmk");
        Assert.True(Gm.BoostrDlg.transform.GetChild(6).gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("DsHsEnn"));
    }

    [Fact]
    public void CalmingCostsAHundredCoinsOrTwoFlowersAndAVideoGivesADrink()
    {
        // 109 stored is 99 shown, under the 100-coin price. One flower is under the two needed,
        // and that refusal opens the flower dialog.
        Hub(1, 109, mood: 3);
        Player.Call("GameManagerScript.opnJoosh", "0");
        Player.Call("GameManagerScript.BuyYakh", "1");
        Assert.Equal("سکه کافی ندارید!", Error);
        Assert.Equal(3, PlayerPrefs.GetInt("HQOdmm"));
        Player.Call("GameManagerScript.BuyYakh", "3");
        Assert.Equal("شاخه گل کافی ندارید!", Error);
        Assert.True(Gm.enrgDlg.activeSelf);

        // Option 0, the video, adds a drink without calming, and the dialog's count shows it.
        Player.Call("GameManagerScript.BuyYakh", "0");
        Assert.Equal((1, 3), (PlayerPrefs.GetInt("ZBvBshrbb"), PlayerPrefs.GetInt("HQOdmm")));
        Assert.Equal("1", Text(Gm.jooshDlg.GetChild(0).GetChild(2).GetChild(3)));

        // 110 stored is exactly 100 shown, so option 1 calms the family and leaves lxRvClFk at 0.
        Hub(1, 110, mood: 3);
        Player.Call("GameManagerScript.opnJoosh", "0");
        Player.Call("GameManagerScript.BuyYakh", "1");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("HQOdmm"), PlayerPrefs.GetInt("lxRvClFk")));

        // Two flowers pay option 3, leaving 0, and play goes straight on to the picker.
        Hub(2, 600, mood: 3);
        Player.Call("GameManagerScript.opnJoosh", "0");
        Player.Call("GameManagerScript.BuyYakh", "3");
        Assert.Equal(0, PlayerPrefs.GetInt("DsHsEnn"));
        Assert.False(Gm.jooshDlg.gameObject.activeSelf);
        Assert.True(Gm.BoostrDlg.transform.GetChild(6).gameObject.activeSelf);
    }

    /// <summary>The hub of season 3 with a streak challenge running (so no new one opens first).</summary>
    static void ThirdSeasonHub()
    {
        PlayerPrefs.SetString("chllActv", "EmtiazTavali");
        PlayerPrefs.SetString("EmtiazTavalitimSt", "" + (Now + 40 * 3600000L));
        LoadHub(3, 3);
    }

    [Fact]
    public void TheThirdSeasonOffersAnOutfitACarAndCoinsForADay()
    {
        // The offer appears on load. Its contents are saved in NERjyzeee, its end is one day
        // (86400000 ms) ahead, and LHEoffrShMx records one showing.
        ThirdSeasonHub();
        var offer = Gm.offerDlg;
        Assert.True(offer.gameObject.activeSelf);
        Assert.Equal("2@2@1@0@0@201@101@1000", PlayerPrefs.GetString("NERjyzeee"));
        Assert.InRange(long.Parse(PlayerPrefs.GetString("FFendOfrTm")) - Now, 86400000 - 2000, 86400000);
        Assert.Equal(1, PlayerPrefs.GetInt("LHEoffrShMx"));
        Assert.Equal(Fa.faConvert(" سکه") + 1000, offer.GetChild(0).GetChild(2).GetChild(2).GetChild(1).GetComponent<Text>().text);
        // One day minus the seconds spent loading reads as 23 hours and 59 minutes.
        string left = Fa.faConvert("دقیقه ") + 59 + Fa.faConvert("ساعت  ") + 23;
        Assert.Equal(left, offer.GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text);

        // Once hidden, the offer leaves its countdown on the goal group with the same text, and no
        // further showing is counted.
        Player.Call("GameManagerScript.hideOffer");
        Player.Frames(2);
        Assert.False(offer.gameObject.activeSelf);
        Assert.True(Gm.GoalGrp.GetChild(8).gameObject.activeSelf);
        Assert.Equal(left, Gm.GoalGrp.GetChild(8).GetChild(1).GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("LHEoffrShMx"));
    }

    [Fact]
    public void TheOfferSkipsWhatIsOwnedAndEndsWhenItsDayIsOver()
    {
        // Owning outfit 201 and every car turns the fields that held 201, 101 and 1000 into 302, 0
        // and 4500.
        PlayerPrefs.SetInt("MMooLebsAchv201", 1);
        foreach (var car in new Familly().carIds) PlayerPrefs.SetInt("SSooMashAchv" + car, 1);
        ThirdSeasonHub();
        Assert.Equal("2@2@1@0@0@302@0@4500", PlayerPrefs.GetString("NERjyzeee"));

        // An end time already passed stops the offer: no dialog, no countdown on the hub, and
        // LHEoffrSh set to 1.
        PlayerPrefs.SetString("FFendOfrTm", "" + (Now - 1000));
        ThirdSeasonHub();
        Assert.False(Gm.offerDlg.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LHEoffrSh"));
        Assert.False(Gm.GoalGrp.GetChild(8).gameObject.activeSelf);
    }
}
