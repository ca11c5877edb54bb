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

        // Escape leaves as back() does; from anywhere but the game scene it returns to the map.
        Input.Press(KeyCode.Escape);
        Player.Frames(2);
        Assert.Equal("Mp", SceneManager.GetActiveScene().name);
    }
}
