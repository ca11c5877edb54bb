/*
 * Checks the map shop's coin sources: Zarinpal packs, an in-game paid offer, free coins, rewarded
 * video, page follows and the server calls after a purchase. OpenMapShop writes the season and
 * level prefs before loading Mp, so the map reads them when the shop opens. Zarinpal.PayNext
 * decides whether the next payment succeeds, and every balance is read from lxRvClFk, starting at
 * 590.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZarinpalIAB;
using Xunit;

public class StoreTests : GameTest
{
    static MenuButtonScript Map => Player.Script<MenuButtonScript>();
    static string DialogText => Map.Dialog.GetComponentInChildren<Text>().text;
    static string Balance => Map.SS.transform.GetChild(1).GetComponentInChildren<Text>().text;

    /// <summary>
    /// The prefs are written before Load so the map scene reads them on startup.
    /// </summary>
    static void OpenMapShop(int season, int level = 0)
    {
        PlayerPrefs.SetInt("qWhfs", season);
        PlayerPrefs.SetInt("yWhlv", level);
        Load("Mp");
        Player.Call("MenuButtonScript.enterShop", "0");
    }

    [Fact]
    public void APackStaysUnpaidUntilPaidAndThenCreditsItsCoinsAndItemsOnce()
    {
        OpenMapShop(3);
        Assert.True(Map.SS.activeSelf);
        Player.Call("MenuButtonScript.bItmOne");
        Assert.Equal(Fa.faConvert("خرید تکمیل نشد..."), DialogText);
        // The 590 default keeps this check passing whether or not the key was ever written, so it
        // only proves the balance did not change.
        Assert.Equal(590, PlayerPrefs.GetInt("lxRvClFk", 590));
        Assert.Equal("۵۹۰", Balance);

        Zarinpal.PayNext = true;
        Player.Call("MenuButtonScript.bItmOne");
        // 590 plus the pack's 1500 gives 2090, and the shop label shows it in Persian digits.
        Assert.Equal(Fa.faConvert("+1500  سکه و 2 کمک\nاضافه شد"), DialogText);
        Assert.Equal((2090, 1, 4, 4), (PlayerPrefs.GetInt("lxRvClFk"), PlayerPrefs.GetInt("itemPk1"), PlayerPrefs.GetInt("PpKmHzz"), PlayerPrefs.GetInt("GgKmTmm")));
        Assert.Equal("۲۰۹۰", Balance);

        // Calling again after the pack was credited leaves coins and items unchanged.
        Player.Call("MenuButtonScript.bItmOne");
        Assert.Equal((2090, 1, 4), (PlayerPrefs.GetInt("lxRvClFk"), PlayerPrefs.GetInt("itemPk1"), PlayerPrefs.GetInt("PpKmHzz")));
    }

    [Fact]
    public void ZarinpalKeepsTheShopClosedUntilTheSecondSeasonsFifthLevel()
    {
        // Level 4 of season 1 keeps the shop closed with the error text, and level 5 opens it.
        OpenMapShop(1, 4);
        Assert.False(Map.SS.activeSelf);
        Assert.Equal(Fa.faConvert("سکه رایگان هنوز آماده نیست"), Map.txError.GetComponentInChildren<Text>().text);

        OpenMapShop(1, 5);
        Assert.True(Map.SS.activeSelf);
    }

    [Fact]
    public void APaidOfferInTheGameGivesItsOutfitCarAndCoins()
    {
        // The offer fields 201, 101 and 1000 show up as the outfit key suffix, the car key suffix
        // and the coins added.
        PlayerPrefs.SetString("NERjyzeee", "2@2@1@0@0@201@101@1000");
        Load("Scene1");
        int before = PlayerPrefs.GetInt("lxRvClFk", 590);
        Zarinpal.PayNext = true;
        Player.Call("GameManagerScript.bItmOffer");
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("MMooLebsAchv201"), PlayerPrefs.GetInt("SSooMashAchv101"), PlayerPrefs.GetInt("itemPk_Offr")));
        Assert.Equal(before + 1000, PlayerPrefs.GetInt("lxRvClFk"));
        Assert.Equal((5, 5, 5, 3), (PlayerPrefs.GetInt("PpKmHzz"), PlayerPrefs.GetInt("GgKmTmm"), PlayerPrefs.GetInt("TUKmOn"), PlayerPrefs.GetInt("NTKmTw")));
    }

    [Fact]
    public void TheFreeCoinsAreGivenOncePerSeason()
    {
        OpenMapShop(2);
        Player.Call("MenuButtonScript.bIfreeCoin");
        Player.Call("MenuButtonScript.bIfreeCoin");
        // The second call adds nothing: 590 plus 100 gives 690. The next season gives 100 more,
        // for 790.
        Assert.Equal((690, 2), (PlayerPrefs.GetInt("lxRvClFk"), PlayerPrefs.GetInt("JKJfreCc")));
        Assert.Equal(Fa.faConvert("بعدا دوباره میتونی سکه بگیری"), Map.txError.GetComponentInChildren<Text>().text);

        OpenMapShop(3);
        Player.Call("MenuButtonScript.bIfreeCoin");
        Assert.Equal(790, PlayerPrefs.GetInt("lxRvClFk"));
    }

    [Fact]
    public void ARewardedVideoGivesSixtyCoinsAndLocksTheVideoForTenHours()
    {
        OpenMapShop(3);
        long now = Now;
        Player.Call("MenuButtonScript.inV", "0");
        Assert.Equal((650, 1), (PlayerPrefs.GetInt("lxRvClFk"), PlayerPrefs.GetInt("EFgnnCn")));
        // The lock time must lie 36000000 to 36001000 past Now, which allows up to one second for
        // the call itself.
        Assert.InRange(long.Parse(PlayerPrefs.GetString("EFzmUnL")) - now, 36000000, 36001000);

        Player.Call("MenuButtonScript.hideShop");
        Player.Call("MenuButtonScript.enterShop", "0");
        Assert.False(Map.SS.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable);
    }

    [Fact]
    public void FollowingAPageGivesFiftyCoinsOncePerPage()
    {
        OpenMapShop(3);
        // Two rounds of following and pausing still credit only once: 590 plus 50 gives 640.
        Application.OpenedUrls.Clear();
        for (int i = 0; i < 2; i++)
        {
            Player.Call("MenuButtonScript.TeleButton");
            Engine.Broadcast("OnApplicationPause", true);
            Engine.Broadcast("OnApplicationPause", false);
        }
        Assert.Equal("tg://join?invite=INVITE_CODE", Application.OpenedUrls[^1]);
        Assert.Equal((640, "MQ=="), (PlayerPrefs.GetInt("lxRvClFk"), PlayerPrefs.GetString("FGLtl")));
        Assert.Equal("-", Map.SS.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(0).GetComponent<Text>().text);

        // A different page pays again, and a pause alone is enough: 640 plus 50 gives 690.
        Player.Call("MenuButtonScript.InsButton");
        Engine.Broadcast("OnApplicationPause", true);
        Assert.Equal((690, "MQ=="), (PlayerPrefs.GetInt("lxRvClFk"), PlayerPrefs.GetString("PVGLin")));
    }

    [Fact]
    public void APaidPurchaseRegistersTheDeviceThenSendsItsStatistics()
    {
        OpenMapShop(3);
        int seen;
        // Counting what has already arrived lets Skip keep only the requests caused by this
        // purchase.
        lock (GameServer.Received) seen = GameServer.Received.Count;
        Zarinpal.PayNext = true;
        Player.Call("MenuButtonScript.bItmOne");
        Player.Frames(3);
        GameServer.Request[] sent;
        lock (GameServer.Received) sent = GameServer.Received.Skip(seen).ToArray();
        // The device registration must come before the statistics request.
        Assert.Equal(new[] { "/PeldeVex/InsVsGvdvv.php", "/PeldeVex/gvdvv.php" }, sent.Select(r => r.Path));
        string id = PlayerPrefs.GetString("HDmDDDv");
        Assert.Equal("id:" + id, sent[0].Reply.Split('_')[0]);
        Assert.Equal(id, sent[1].Form["dvmy"]);
        // The third '@' field of the statistics is the new 2090 balance.
        Assert.Equal("2090", sent[1].Form["DatMy"].Split('@')[2]);
    }
}
