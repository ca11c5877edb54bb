/*
 * A base class for the game tests that gives each test a fresh data folder, a fixed random seed
 * and a new player, and resets the engine when it is disposed. The helpers load scenes, set up the
 * hub's prefs, and tap or read UI elements.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh device for each test: its own data folder, a seeded random, the player's tables.</summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A unique folder per test instance, passed to the game through GAME_DATA.
    /// </summary>
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "quizgame-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Directory.CreateDirectory(Data);
        Environment.SetEnvironmentVariable("GAME_DATA", Data);
        // Seed 7 makes random picks, such as questions, repeat from run to run.
        UnityEngine.Random.InitState(7);
        Player.Setup();
    }

    protected static void Load(string scene, int frames = 3)
    {
        SceneManager.Load(scene);
        Player.Frames(frames);
    }

    /// <summary>The game scene's hub on this day of this season, its tutorial and story chats read.</summary>
    protected static void LoadHub(int season, int day, int frames = 10)
    {
        // Step 28 and chat 9 skip the tutorial and story chats. The season and day are set in both
        // day prefs.
        PlayerPrefs.SetInt("GYOhpNm", 28);
        PlayerPrefs.SetInt("VHchtLast", 9);
        PlayerPrefs.SetInt("qWhfs", season);
        PlayerPrefs.SetInt("yWhlv", day);
        PlayerPrefs.SetInt("yWhbefl", day);
        Load("Scene1", frames);
    }

    protected static GameManagerScript Gm => Player.Script<GameManagerScript>();
    /// <summary>
    /// Milliseconds of local time, the unit used by the challenge end times.
    /// </summary>
    protected static long Now => DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
    protected static string Text(Transform t) => t.GetComponentInChildren<Text>().text;
    protected static void Tap(Transform t) => t.GetComponent<Button>().onClick.Invoke();
    /// <summary>
    /// Coins are stored as Base64 of their decimal string, so 1000 is stored as the Base64 of
    /// "1000".
    /// </summary>
    protected static void SetCoins(int c) => PlayerPrefs.SetString("lxRvCl", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("" + c)));

    public void Dispose()
    {
        Engine.Reset();
        // A folder still in use is left behind instead of failing the test.
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }
}
