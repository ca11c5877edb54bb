/*
 * Runs the game scene's hub through one day: saved values set before loading Scene1 decide what
 * the goals panel shows, frames are stepped so the story chat opens after the tick and closes
 * after its last line, and nextLvl is then called to check which dialog the play button opens.
 * Texts are compared through Fa.faConvert, so they match the shaped form the scene displays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HubTests : GameTest
{
    [Fact]
    public void TheHubShowsTheDayItsTicksFlowersAndCoinsThenPlaysTheStoryChat()
    {
        // Season 1, day 4 just reached (its tick not yet animated), story pack 2 waiting.
        PlayerPrefs.SetInt("qWhfs", 1);
        PlayerPrefs.SetInt("yWhlv", 3);
        PlayerPrefs.SetInt("yWhbefl", 2);
        PlayerPrefs.SetInt("GYOhpNm", 28);
        PlayerPrefs.SetInt("VHchtLast", 2);
        PlayerPrefs.SetInt("DsHsEnn", 5);
        PlayerPrefs.SetString("TmEnrSttt", "" + Now);
        SetCoins(1000);
        Load("Scene1");
        var goals = Gm.GoalGrp;
        Assert.Equal(Fa.faConvert("روز چهارم"), Text(goals.GetChild(0).GetChild(2).GetChild(1)));
        Assert.Equal(Fa.faConvert("در 10 روز باید " + new Familly().getName(1) + " رو راضی کنیم"), Text(goals.GetChild(0).GetChild(0)));
        Assert.True(GameObject.Find("EndEff").transform.GetChild(4).GetComponent<ParticleSystem>().isPlaying);
        // Loading has already raised yWhbefl from 2 to the 3 in yWhlv while the tick effect is
        // still playing.
        Assert.Equal(3, PlayerPrefs.GetInt("yWhbefl"));
        Assert.Equal("990", Text(goals.GetChild(3)));
        // The booster dialog's count is the 5 stored under DsHsEnn.
        Assert.Equal("5", Gm.BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);

        // The chat of pack 2 opens after the tick; each tap shows the next line, the last closes it.
        Player.Frames(100);
        var chat = Gm.speakDlg;
        Assert.True(chat.gameObject.activeSelf);
        Assert.Equal("هوشنگ پسر خوبیه ها ولی چرا تیپش اینجوری", chat.GetChild(4).GetChild(0).GetComponent<Text>().text);
        Assert.Equal(new Familly().getName(1), chat.GetChild(4).GetChild(1).GetChild(1).GetComponent<Text>().text);
        // The chat's line count is the number of '#'-separated parts in the third '@' field of
        // GetChatDataFsl(1), so this many taps passes its last line.
        int lines = new Familly().GetChatDataFsl(1).Split('@')[2].Split('#').Length;
        for (int i = 0; i < lines; i++)
            Tap(chat.GetChild(4));
        Assert.Equal("روز بعد", chat.GetChild(6).GetComponentInChildren<Text>().text);
        Player.Frames(80);
        Assert.False(chat.gameObject.activeSelf);
        Assert.True(goals.gameObject.activeSelf);
        // Closing the chat raised VHchtLast from 2 to 3.
        Assert.Equal(3, PlayerPrefs.GetInt("VHchtLast"));

        // Pack 3 waits for day 5, so the hub's play opens the booster dialog.
        Player.Call("GameManagerScript.nextLvl", "true");
        Assert.True(Gm.BoostrDlg.activeSelf);
        Assert.False(chat.gameObject.activeSelf);
    }
}
