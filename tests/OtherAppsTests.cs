/*
 * Tests of the other-apps scene: which app banner is shown, how its button opens a store page and
 * counts the visit, and how back returns to the map. The saved banner index is read on load,
 * flagged apps are skipped, and the next index is saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OtherAppsTests : GameTest
{
    /// <summary>
    /// Reads the active state of the first n children under a path.
    /// </summary>
    static bool[] Shown(string path, int n) => Enumerable.Range(0, n).Select(i => Player.Path(path + "/" + i).activeSelf).ToArray();

    [Fact]
    public void ShowsTheNextAppOpensItsStorePageAndGoesBackToTheMap()
    {
        Load("Amngr");
        Assert.Equal(new[] { true, false, false, false, false, false }, Shown("@Adlist", 6));
        Assert.Equal(1, PlayerPrefs.GetInt("UXnmAsh"));
        Application.OpenedUrls.Clear();

        // The store button opens the shown app's page and sets the visit pref to 1.
        Tap(Player.Path("@uiBt/2").transform);
        Assert.Equal("https://cafebazaar.ir/app/ir.bririvan.Parchin/?l=fa", Application.OpenedUrls[^1]);
        Assert.Equal(1, PlayerPrefs.GetInt("SrvBnr"));

        Player.Call("mngA.back");
        Player.Seconds(1.1f);
        Assert.Equal("Mp", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AFlaggedAppIsSkippedAndTheSocialPageOpensWithoutCounting()
    {
        PlayerPrefs.SetInt("UXnmAsh", 4);
        // App 4 is flagged, so the scene shows app 5 and saves the index wrapped to 0.
        PlayerPrefs.SetInt("ZappinsFt4", 1);
        Load("Amngr");
        Assert.Equal(new[] { false, false, false, false, false, true }, Shown("@Adlist", 6));
        Assert.Equal(0, PlayerPrefs.GetInt("UXnmAsh"));
        Assert.False(Player.Path("@uiBt/2").activeSelf);
        Application.OpenedUrls.Clear();

        // The social button opens its page without setting the visit pref.
        Tap(Player.Path("@uiBt/3").transform);
        Assert.Equal("https://www.instagram.com/bririvan_app/", Application.OpenedUrls[^1]);
        Assert.False(PlayerPrefs.HasKey("SrvBnr"));
    }
}
