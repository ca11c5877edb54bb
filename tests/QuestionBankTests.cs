/*
 * Drives DataService against the question bank file dicQu.db. It builds a day's question list,
 * records answer outcomes, merges upgrade blocks and draws single rows for the ordering mode. Each
 * test opens a fresh service, so counts start from 288 rows. UpgradeDb reads and writes the DbVer
 * and DbVerTrtb preferences to decide which blocks are already merged.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestionBankTests : GameTest
{
    const string Geo = "جغرافیا", Hist = "تاریخ", General = "اطلاعات عمومی";

    [Fact]
    public void ADaysListHoldsBothTopicsByDifficultyWithTheExtrasAfter()
    {
        var db = new DataService("dicQu.db", 1);
        Assert.Equal("288 false", db.DbRowCount());
        // Asked for 7 easy, 5 medium and 2 hard rows, the list holds 14 distinct questions. The
        // first ten are five easy, four medium and one hard, alternating the two topics, and the
        // other four follow.
        var list = db.CreatListQu(10, 7, 5, 2, Geo, Hist, 10000);
        Assert.Equal(14, list.Select(w => w.Num).Distinct().Count());
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 2 }, list.Take(10).Select(w => w.hard));
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i % 2 == 0 ? Geo : Hist), list.Take(10).Select(w => w.daste));
        Assert.Equal(new[] { 7, 5, 2 }, new[] { 0, 1, 2 }.Select(h => list.Count(w => w.hard == h)));

        var puzzle = db.CreatListQu(10, 7, 5, 2, "جورچین", Hist, 10000);
        // A puzzle topic takes no rows from the bank: all its slots carry 100000, while the
        // difficulty layout stays the same.
        Assert.All(puzzle.Where(w => w.daste == "جورچین"), w => Assert.Equal(100000, w.Num));
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 2 }, puzzle.Take(10).Select(w => w.hard));
    }

    [Fact]
    public void AnOutcomeIsRecordedAndTheLeastAskedThenUnansweredComeFirst()
    {
        var db = new DataService("dicQu.db", 1);
        int[] easyGeo = { 26, 27, 28, 29, 30, 32, 33, 34 };
        // Every easy question but 26 and 27 is asked twice and answered right; 27 is asked twice
        // with a wrong last outcome, and 26 is never asked.
        foreach (var n in easyGeo.Skip(2)) { db.increaseCountQu(n, 1); db.increaseCountQu(n, 1); }
        db.increaseCountQu(27, 1);
        db.increaseCountQu(27, 0);

        var list = db.CreatListQu(10, 4, 4, 2, Geo, Hist, 10000);
        // So 26, with no asks, opens the list, and 27, tied at two asks but unanswered, takes
        // index 2, the first topic's second slot, ahead of those answered right.
        Assert.Equal(new[] { 26, 27 }, new[] { list[0].Num, list[2].Num });
        Assert.Equal((2, 0), (list[2].askCount, list[2].ansState));
    }

    [Fact]
    public void AnUpgradeBlockIsMergedOnceAndItsCopyRemoved()
    {
        var db = new DataService("dicQu.db", 1);
        var cover = new GameObject("Cvr");
        // The first block adds 26 rows (288 to 314) and sets DbVerTrtb to 1; calling again, even
        // with that preference cleared, adds nothing.
        db.UpgradeDb(3, 2, 1, cover);
        Assert.Equal("314 false", db.DbRowCount());
        Assert.Equal(1, PlayerPrefs.GetInt("DbVerTrtb"));
        db.UpgradeDb(3, 2, 1, cover);
        PlayerPrefs.SetInt("DbVerTrtb", 0);
        db.UpgradeDb(3, 2, 1, cover);
        Assert.Equal("314 false", db.DbRowCount());
        Assert.Equal(1, PlayerPrefs.GetInt("DbVerTrtb"));

        // A last argument of 3 merges the other block, 12 more rows, sets DbVer to 1 and deletes
        // dicQu2.db.
        db.UpgradeDb(3, 2, 3, cover);
        Assert.Equal("326 false", db.DbRowCount());
        Assert.Equal(1, PlayerPrefs.GetInt("DbVer"));
        Assert.False(File.Exists(Path.Combine(Data, "dicQu2.db")));
    }

    [Fact]
    public void ABankThatLostAMergedBlockIsDroppedBehindTheCover()
    {
        var db = new DataService("dicQu.db", 1);
        var cover = new GameObject("Cvr");
        cover.SetActive(false);
        PlayerPrefs.SetInt("DbVer", 1);
        PlayerPrefs.SetInt("DbVerTrtb", 1);
        // The preferences claim both blocks are merged while the bank holds 288 rows, so UpgradeDb
        // shows the cover, deletes the bank file and resets the versions to its first two
        // arguments.
        db.UpgradeDb(3, 2, 1, cover);
        Assert.True(cover.activeSelf);
        Assert.False(File.Exists(Path.Combine(Data, "dicQu.db")));
        Assert.Equal((3, 2), (PlayerPrefs.GetInt("DbVer"), PlayerPrefs.GetInt("DbVerTrtb")));
    }

    [Fact]
    public void AnOrderingRowComesLeastAskedFromItsTopicAndDifficulty()
    {
        var db = new DataService("dicQu.db", 1);
        db.UpgradeDb(3, 2, 1, new GameObject("Cvr"));
        var checker = new GameObject("t").AddComponent<Text>();
        // Each call returns one row. Four calls give four different questions, all of the named
        // topic at difficulty 3 or 4.
        var rows = Enumerable.Range(0, 4).Select(_ => Assert.Single(db.CreatListQuTrtib(checker, 1, 3, General, "", "", ""))).ToList();
        Assert.All(rows, w => Assert.True(w.daste == General && (w.hard == 3 || w.hard == 4)));
        Assert.Equal(4, rows.Select(w => w.Num).Distinct().Count());
        Assert.Equal(General, db.CreatListQuTrtib(checker, 1, 7, General, "", "", "")[0].daste);
    }
}
