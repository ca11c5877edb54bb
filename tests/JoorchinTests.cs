/*
 * Checks Joorchin puzzle generation by laying out a grid and comparing the answer ids with the
 * cells whose shown content repeats. It runs eight rounds in mode 0 with argument 2, then one
 * round in mode 4 with argument 1, setting PlayerPrefs before each NewJoorchin call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JoorchinTests : GameTest
{
    // What a cell shows: its picture, or its text in letter and number rounds.
    static string Shown(Transform cell) =>
        cell.GetChild(0).gameObject.activeSelf ? cell.GetChild(0).GetComponent<Image>().sprite.name : cell.GetChild(1).GetComponent<Text>().text;

    // The cells named by the answer ids must be exactly those whose content occurs `times` times.
    static void AssertAnswerCells(Joorchin puzzle, Transform grid, int times)
    {
        var cells = Enumerable.Range(0, grid.childCount).Where(i => grid.GetChild(i).gameObject.activeSelf).ToList();
        // Only active cells count, and their number must equal getTedadBlock.
        Assert.Equal(puzzle.getTedadBlock(), cells.Count);
        var shown = cells.ToDictionary(i => i, i => Shown(grid.GetChild(i)));
        // With times 2, a cell is expected when exactly one other active cell shows the same
        // content. The indices stay ascending because Range yields them in order.
        var expected = cells.Where(i => shown.Values.Count(s => s == shown[i]) == times);
        // The ids are sorted, so their order in the comma-separated string does not matter, but a
        // repeated id would still fail.
        Assert.Equal(expected, puzzle.getAnsIds().Split(',').Select(int.Parse).OrderBy(i => i));
    }

    [Fact]
    public void TheAnswerIdsPointAtTheRepeatedOrTheSingleCell()
    {
        var grid = new GameObject("AnsPrnt").transform.GetChild(0);
        grid.GetChild(24);
        var puzzle = new Joorchin();
        PlayerPrefs.SetInt("SrvNmPlyJor", 20);
        for (int round = 0; round < 8; round++)
        {
            PlayerPrefs.SetInt("lastGameMode", 0);
            puzzle.NewJoorchin(grid, 2, "");
            AssertAnswerCells(puzzle, grid, 2);
        }
        // This mode expects exactly one cell whose content appears nowhere else.
        PlayerPrefs.SetInt("lastGameMode", 4);
        PlayerPrefs.SetInt("lastTasvirOr", 0);
        puzzle.NewJoorchin(grid, 1, "");
        AssertAnswerCells(puzzle, grid, 1);
    }
}
