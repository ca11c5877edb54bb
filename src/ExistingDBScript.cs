/*
 * Sends messages both to a UI Text and to the Unity log; the collection overload prints each Words
 * item's ToString, stopping after ten. Words holds seven properties that ToString joins into one
 * bracketed line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ExistingDBScript : MonoBehaviour
{
    public Text DebugText;
    // Use this for initialization
    void Start()
    {
    }
    private void ToConsole(IEnumerable<Words> people)
    {
        int i = 0;
        foreach (var item in people)
        {
            ToConsole(item.ToString());
            i++;
            // The count rises after each print, so at most ten items appear; shorter sequences
            // print in full.
            if (i == 10)
                return;
        }
    }
    private void ToConsole(string msg)
    {
        DebugText.text += System.Environment.NewLine + msg;
        Debug.Log(msg);
    }
}

public class Words
{
    public int Num { get; set; }
    public string Name { get; set; }
    public string Answer { get; set; }
    public int askCount { get; set; }
    public int ansState { get; set; }
    public string daste { get; set; }
    public int hard { get; set; }
    public override string ToString()
    {
        return string.Format("[Person: Num={0},Name={1},  Answer={2}, askCount={3}, ansState={4}, daste={5}, hard={6}]", Num, Name, Answer, askCount, ansState, daste, hard);
    }
}
