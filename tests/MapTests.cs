/*
 * Tests of the map scene: the balance, outfits, sharing and mail, the other-apps banner, reminders
 * and the tutorial. Each test seeds prefs, loads "Mp", then checks the share, mail, URL or
 * notification calls the stubs record. Recorded calls are cleared before an action, so the last
 * entry is that action's result. Banner and tutorial indexes are saved back to prefs on load or
 * close.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    static MenuButtonScript Map => Player.Script<MenuButtonScript>();

    [Fact]
    public void TheMapShowsTheBalanceAndItsPlayButtonOpensTheGame()
    {
        SetCoins(1000);
        // A stale store page of 100 is reset to 1 on load, and the store's manager is set to the
        // map.
        MultiStore.page = 100;
        Load("Mp");
        Assert.Equal("۹۹۰", Map.SS.transform.GetChild(1).GetComponentInChildren<Text>().text);
        Assert.Equal(1, MultiStore.page);
        Assert.Same(Map.gameObject, MultiStore.gmmngr);

        Player.Call("MenuButtonScript.goGame");
        Player.Seconds(1.1f);
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ANewOutfitIsRevealedOnceInItsOwnersList()
    {
        // A new outfit, 302, is shown in its owner's list first and recorded so it is not revealed
        // again.
        PlayerPrefs.SetInt("AAchvLbbb", 302);
        Load("Mp");
        var dialog = Map.lebasDlg.GetChild(0);
        var lists = dialog.GetChild(3).GetChild(0);
        Player.Call("MenuButtonScript.updateLebsTab", "0");
        Assert.True(lists.GetChild(1).gameObject.activeSelf);
        Assert.False(lists.GetChild(0).gameObject.activeSelf);
        Assert.Equal(302, PlayerPrefs.GetInt("AAchvLbbbBfr"));
        Assert.Equal(302, PlayerPrefs.GetInt("SlctAKRLebNw"));
        Assert.DoesNotContain("HooshBeAkrm", Map.lebasDlg.GetComponent<Animator>().triggers);

        // After 60 frames the next update switches to the other list and plays the opposite
        // trigger.
        Player.Frames(60);
        Player.Call("MenuButtonScript.updateLebsTab", "0");
        Assert.True(lists.GetChild(0).gameObject.activeSelf);
        Assert.Equal("AkrmBeHoosh", Map.lebasDlg.GetComponent<Animator>().triggers[^1]);
    }

    [Fact]
    public void RateShareContactAndSuggestAQuestionGoToTheDevice()
    {
        Load("Mp");
        NativeShareScript.Calls.Clear();
        Player.Call("MenuButtonScript.givStar");
        Assert.StartsWith("[share] rate the game", NativeShareScript.Calls[^1]);
        Assert.Equal(5, PlayerPrefs.GetInt("strdlg"));

        Player.Call("MenuButtonScript.ShareWith", "org.telegram.messenger");
        Assert.StartsWith("[share] org.telegram.messenger: سلام", NativeShareScript.Calls[^1]);
        Assert.Equal(1, PlayerPrefs.GetInt("SrvDvt"));

        Player.Call("MenuButtonScript.ContactUs");
        Assert.StartsWith("[mail] to=support@mail.example", NativeShareScript.Calls[^1]);

        var fields = Enumerable.Range(0, 5).Select(i => Map.QuDlg.GetChild(0).GetChild(i).GetComponent<InputField>()).ToArray();
        // Only the first field is filled, so the error shows and the last mail is still the
        // contact one.
        fields[0].text = "تاریخ";
        Player.Call("MenuButtonScript.pishnahad_Qu");
        Assert.Equal(Fa.faConvert("لطفا تمام گزینه ها را پر کنید"), Map.txError.GetComponentInChildren<Text>().text);
        Assert.StartsWith("[mail] to=support", NativeShareScript.Calls[^1]);
        for (int i = 1; i < 5; i++) fields[i].text = "" + i;
        Player.Call("MenuButtonScript.pishnahad_Qu");
        // The subject comes first, then the four other fields joined by underscores.
        Assert.Equal("[mail] to=feedback@mail.example subject=پیشنهاد سوال - خواستگاری body=تاریخ  :   1_2_3_4", NativeShareScript.Calls[^1]);
    }

    [Fact]
    public void TheMapRotatesTheOtherAppsBannerAndFillsTheNativeAd()
    {
        Load("Mp");
        var banners = Map.ovrUi.GetChild(3).GetChild(0).GetChild(1);
        // The banner index is advanced on load from 0 to 1, while banner 0 is the one shown.
        Assert.Equal(1, PlayerPrefs.GetInt("UXnmAsh"));
        Assert.Equal(new[] { true, false, false, false, false, false }, Enumerable.Range(0, 6).Select(i => banners.GetChild(i).gameObject.activeSelf));
        Assert.Equal("Sample ad", Map.gardne.GetChild(2).GetChild(1).GetComponent<Text>().text);
        Application.OpenedUrls.Clear();

        Player.Call("MenuButtonScript.showWtAd");
        Assert.True(Map.adDlog.activeSelf);
        Assert.NotNull(Map.adDlog.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite);
        Tap(Map.adDlog.transform.GetChild(0).GetChild(2));
        Assert.Equal("https://cafebazaar.ir/app/ir.bririvan.Parchin/?l=fa", Application.OpenedUrls[^1]);
        Assert.Equal(1, PlayerPrefs.GetInt("SrvBnr"));
    }

    [Fact]
    public void TheLastBannerWrapsToTheFirstAndOpensTheStudioPage()
    {
        // Index 5 is the last banner: it is shown, and the saved index wraps to 0.
        PlayerPrefs.SetInt("UXnmAsh", 5);
        Load("Mp");
        Assert.Equal(0, PlayerPrefs.GetInt("UXnmAsh"));
        Assert.True(Map.ovrUi.GetChild(3).GetChild(0).GetChild(1).GetChild(5).gameObject.activeSelf);
        Application.OpenedUrls.Clear();
        Player.Call("MenuButtonScript.showWtAd");
        Tap(Map.adDlog.transform.GetChild(0).GetChild(2));
        Assert.Equal("https://studio.example/app/", Application.OpenedUrls[^1]);
    }

    [Fact]
    public void GoingToTheBackgroundSchedulesRemindersAndComingBackCancelsThem()
    {
        Load("Mp");
        LocalNotification.Calls.Clear();
        Engine.Broadcast("OnApplicationPause", true);
        var wheel = LocalNotification.Calls.Single(c => c.StartsWith("[notify] id=3 delay="));
        // For "delay=1750000ms", Split gives that token as index 2; Substring(6) drops "delay="
        // and TrimEnd drops "ms", leaving 1750000.
        long delay = long.Parse(wheel.Split(' ')[2].Substring(6).TrimEnd('m', 's'));
        Assert.InRange(delay, 1700000, 1800000);
        Assert.Contains(LocalNotification.Calls, c => c.StartsWith("[notify] id=4 delay=10800000ms"));
        // The daily reminder starts one day after the first one and repeats every day.
        Assert.Contains(LocalNotification.Calls, c => c.StartsWith("[notify] id=2 delay=" + (86400000 + delay) + "ms every=86400000ms"));
        // With no flowers counted, the flower reminder (id 1) is not scheduled.
        Assert.DoesNotContain(LocalNotification.Calls, c => c.StartsWith("[notify] id=1 "));

        LocalNotification.Calls.Clear();
        Engine.Broadcast("OnApplicationPause", false);
        // Resuming cancels ids 1 to 7 in order, then clears everything.
        Assert.Equal(Enumerable.Range(1, 7).Select(i => "[notify] cancel id=" + i).Append("[notify] clear"), LocalNotification.Calls);
    }

    [Fact]
    public void FlowerAndChallengeRemindersTakeTheirSavedDelays()
    {
        PlayerPrefs.SetInt("DsHsEnn", 3);
        PlayerPrefs.SetInt("CHListNotfCount", 1);
        // The saved value 5 becomes an 18000000 ms (5 hour) delay. The saved text's part before
        // "+" becomes the title.
        PlayerPrefs.SetInt("CHzmNotf0", 5);
        PlayerPrefs.SetString("ChtxNotf0", "مسابقه+notify_akrm");
        Load("Mp");
        LocalNotification.Calls.Clear();
        Engine.Broadcast("OnApplicationPause", true);
        Assert.Contains("[notify] id=1 delay=7200000ms title=شاخه گلها آمادست text=بریم خواستگاری...", LocalNotification.Calls);
        Assert.Contains("[notify] id=4 delay=18000000ms title=مسابقه text=فقط 5 ساعت وقت باقی مونده", LocalNotification.Calls);
    }

    [Fact]
    public void TheTutorialShowsTheSavedStepAndClosingSavesTheNext()
    {
        // The map shows the saved help step, and closing it saves the next one.
        PlayerPrefs.SetInt("HYOhpNmzz", 3);
        Load("Mp");
        var help = GameObject.Find("Sahne").transform.GetChild(4);
        Assert.Equal(Fa.faConvert("ننه بتول بذار حرفمو بزنم!\nایشون هم همسایه بنده\nهستن"), help.GetChild(0).GetComponentInChildren<TextMesh>().text);
        Player.Call("MenuButtonScript.CloseHlpBtn");
        Assert.Equal(4, PlayerPrefs.GetInt("HYOhpNmzz"));
        Assert.Equal(Fa.faConvert("برای کاشت محصول به\nآب احتیاج داریم"), help.GetChild(0).GetComponentInChildren<TextMesh>().text);

        // Closing step 8 hides the help and saves 9.
        PlayerPrefs.SetInt("HYOhpNmzz", 8);
        Load("Mp");
        help = GameObject.Find("Sahne").transform.GetChild(4);
        Player.Call("MenuButtonScript.CloseHlpBtn");
        Assert.False(help.gameObject.activeSelf);
        Assert.Equal(9, PlayerPrefs.GetInt("HYOhpNmzz"));
    }
}
