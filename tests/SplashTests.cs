/*
 * Drives the splash scene through the player harness to check the first-launch age dialog and the
 * later launches that skip it. Each test loads Splash, calls goNow, and waits for time or frames
 * before reading the dialog, the active scene and the stored prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SplashTests : GameTest
{
    // Hidden until shown, so it is looked up among all the scene's objects.
    static GameObject AgeDialog() => Engine.SceneObjects().First(g => g.name == "ageDilog");

    [Fact]
    public void AFirstLaunchAsksTheAgeSavesItAndLoadsTheMap()
    {
        MultiStore.page = 0;
        Load("Splash");
        var dialog = AgeDialog();
        // Loading Splash moves MultiStore.page from 0 to 100.
        Assert.Equal(100, MultiStore.page);

        Player.Call("Splashplay.goNow");
        Player.Seconds(1.2f);
        Assert.True(dialog.activeSelf);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);

        // Setting the dropdown alone, without OnAgeChange, is not enough to leave Splash.
        var age = dialog.transform.GetChild(0).GetChild(2).GetComponent<Dropdown>();
        age.value = 4;
        Player.Call("Splashplay.goNow");
        Player.Frames(3);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);

        age.value = 2;
        Player.Call("Splashplay.OnAgeChange");
        Player.Call("Splashplay.goNow");
        Player.Frames(3);
        // Dropdown index 2 is stored as 3.
        Assert.Equal(3, PlayerPrefs.GetInt("AAAgeRang"));
        Assert.Equal("Mp", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("XCkfrt"));
    }

    [Fact]
    public void ASecondLaunchSkipsTheAgeDialog()
    {
        // Loading the map and saving prefs before Player.Setup leaves a finished first launch
        // behind, so goNow goes straight to Mp.
        Load("Mp");
        PlayerPrefs.Save();
        Player.Setup();

        Load("Splash");
        var dialog = AgeDialog();
        Player.Call("Splashplay.goNow");
        Player.Seconds(1.2f);
        Assert.False(dialog.activeSelf);
        Assert.Equal("Mp", SceneManager.GetActiveScene().name);
    }
}
