/*
 * Checks the prizes the hub hands out when a challenge ends. clsItems judges the challenge
 * counters in preferences, shows WnItDlog and writes the prize flags. opnItems then opens the
 * garage for the character its argument names and marks new finds. Pages and Found walk the item
 * group's hierarchy: a prize page counts as found when its fourth child is active.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardsTests : GameTest
{
    static Transform Pages(int who) => Gm.ItmGrp.GetChild(2).GetChild(who).GetChild(1);
    static bool Found(int who, int page) => Pages(who).GetChild(page).GetChild(3).gameObject.activeSelf;

    [Fact]
    public void FourWinsInARowGiveHooshangAnOutfitThatTheGarageRevealsAndHeWears()
    {
        // The outfit is loaded, given a named sprite and served through Engine.Assets, so the worn
        // outfit can later be recognised on hooshi.
        var outfit = Resources.Load<ItemLebas>("LebasHa/1");
        outfit.story0 = new Sprite { name = "outfit 1" };
        Engine.Assets["LebasHa/1"] = () => outfit;
        PlayerPrefs.SetInt("CHwnMtvl", 4);
        LoadHub(1, 5);
        // Opened before the challenge is judged, the garage still shows the first page unfound.
        Player.Call("GameManagerScript.opnItems", "0");
        Assert.True(Gm.ItmGrp.gameObject.activeSelf);
        Assert.False(Found(0, 0));
        Player.Call("GameManagerScript.clsItems");
        Assert.False(Gm.ItmGrp.gameObject.activeSelf);
        Assert.True(Gm.WnItDlog.gameObject.activeSelf);
        Assert.Equal(Fa.faConvert("آفرین.. چالش 4 برد متوالی، رو بردی\nو جایزه هوشنگ رو گرفتی"), Gm.WnItDlog.GetChild(0).GetChild(1).GetComponent<Text>().text);
        // A streak counter of 4 pays out: the prize count and outfit count become 1, outfit 1 is
        // selected and the counter restarts at 0.
        Assert.Equal((1, 1, 1, 0), (PlayerPrefs.GetInt("FnItHOO"), PlayerPrefs.GetInt("FnHOOLeb"), PlayerPrefs.GetInt("SlctHOOLebNw"), PlayerPrefs.GetInt("CHwnMtvl")));

        // Opening the garage again hides the dialog, fires NewItem, marks the first page found and
        // sets FnItHOObfr; after 110 frames hooshi wears the outfit.
        Player.Call("GameManagerScript.opnItems", "0");
        Assert.False(Gm.WnItDlog.gameObject.activeSelf);
        Assert.Contains("NewItem", Gm.ItmGrp.GetComponent<Animator>().triggers);
        Assert.True(Found(0, 0));
        Assert.False(Found(0, 1));
        Assert.Equal(1, PlayerPrefs.GetInt("FnItHOObfr"));
        Assert.True(Gm.ItmGrp.GetChild(0).gameObject.activeSelf);
        Player.Frames(110);
        Assert.Equal("outfit 1", Gm.hooshi.GetComponent<Image>().sprite.name);

        Player.Call("GameManagerScript.clsItems");
        Assert.True(Gm.GoalGrp.gameObject.activeSelf);
        Assert.False(Gm.WnItDlog.gameObject.activeSelf);
    }

    [Fact]
    public void EveryOtherPrizeIsACarShownOnTheGaragesSecondPanel()
    {
        PlayerPrefs.SetInt("FnItHOO", 1);
        PlayerPrefs.SetInt("FnItHOObfr", 1);
        PlayerPrefs.SetInt("FnHOOLeb", 1);
        PlayerPrefs.SetInt("CHwnMtvl", 4);
        LoadHub(1, 5);
        Player.Call("GameManagerScript.clsItems");
        // With one prize already won, the second is a car: FnItHOO goes to 2 and FnHOOMsh to 1,
        // and the outfit count stays at 1.
        Assert.Equal((2, 1, 1), (PlayerPrefs.GetInt("FnItHOO"), PlayerPrefs.GetInt("FnHOOMsh"), PlayerPrefs.GetInt("FnHOOLeb")));

        Player.Call("GameManagerScript.opnItems", "0");
        Assert.False(Gm.ItmGrp.GetChild(0).gameObject.activeSelf);
        Assert.True(Gm.ItmGrp.GetChild(1).gameObject.activeSelf);
        Assert.True(Gm.ItmGrp.GetChild(1).GetChild(3).gameObject.activeSelf);
        Assert.Equal((true, true, false), (Found(0, 0), Found(0, 1), Found(0, 2)));
    }

    [Fact]
    public void NineWinsInTimeGiveAkramHerPrizeAndTimeRunningOutStartsAgain()
    {
        long now = Now;
        PlayerPrefs.SetInt("CHwnTmm", 9);
        // The time window still has an hour left, so nine wins inside it pay out.
        PlayerPrefs.SetString("CHzmRem", "" + (now + 3600000));
        PlayerPrefs.SetInt("FnAKRJah", 2);
        LoadHub(1, 8);
        Player.Call("GameManagerScript.clsItems");
        Assert.Equal(Fa.faConvert("آفرین.. چالش 9 برد در زمان، رو بردی\nو جایزه اکرم رو گرفتی"), Gm.WnItDlog.GetChild(0).GetChild(1).GetComponent<Text>().text);
        Assert.Equal((1, 1, 1, 0), (PlayerPrefs.GetInt("FnItAKR"), PlayerPrefs.GetInt("FnAKRLeb"), PlayerPrefs.GetInt("SlctAKRLebNw"), PlayerPrefs.GetInt("CHwnTmm")));
        // After the payout the window is reset to five hours ahead (18000000 ms), allowing two
        // seconds for elapsed time.
        Assert.InRange(long.Parse(PlayerPrefs.GetString("CHzmRem")) - now, 18000000, 18002000);

        Player.Call("GameManagerScript.opnItems", "1");
        Assert.Equal(Fa.faConvert("انباری"), Gm.ItmGrp.GetChild(0).GetChild(4).GetChild(0).GetComponentInChildren<Text>().text);
        Assert.Equal((true, false), (Found(1, 0), Found(1, 1)));
        Assert.Equal(1, PlayerPrefs.GetInt("FnItAKRbfr"));
        var dowry = Gm.ItmGrp.GetChild(1).GetChild(4);
        // With FnAKRJah at 2, only the first two of the three entries under the second panel show.
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(i => dowry.GetChild(i).gameObject.activeSelf));

        PlayerPrefs.SetInt("CHwnTmm", 5);
        // Once the window has passed, clsItems announces the loss and clears the win counter; the
        // earlier prize count stays at 1.
        PlayerPrefs.SetString("CHzmRem", "" + (now - 1000));
        LoadHub(1, 8);
        Player.Call("GameManagerScript.clsItems");
        Assert.Equal(Fa.faConvert("ای واااای زمان رو از دست دادی\nباید از اول تلاش کنی"), Gm.WnItDlog.GetChild(0).GetChild(1).GetComponent<Text>().text);
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("CHwnTmm"), PlayerPrefs.GetInt("FnItAKR")));
    }
}
