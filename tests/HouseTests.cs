using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HouseTests : GameTest
{
    [Fact]
    public void ShowsTheEarnedDecorAndBackReturnsToWhereItCameFrom()
    {
        PlayerPrefs.SetInt("FnAKRJah", 3);
        Load("Khoone");
        var items = Player.Path("@Decor/0/0/0/1").transform;
        Assert.True(items.GetChild(2).gameObject.activeSelf);
        Assert.False(items.GetChild(3).gameObject.activeSelf);

        Player.Call("DecorScript.back");
        Player.Frames(2);
        Assert.Equal("Mp", SceneManager.GetActiveScene().name);

        PlayerPrefs.SetString("khoone_ComeFrom", "Scene1");
        Load("Khoone");
        Input.Press(KeyCode.Escape);
        Player.Frames(2);
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
    }
}
