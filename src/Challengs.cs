/*
 * Base component for timed challenges. It keeps each challenge's step, counters and deadline in
 * PlayerPrefs under a keyBase prefix, drives a shared dialog under EventDlg, and counts down to
 * the deadline every frame. Subclasses override the virtual hooks. The dialog opens in game state
 * 500, or 501 at the end, after the previous state is saved in stateEnter, and its button
 * listeners restore that state on close. Update calls updateTime, which formats the remaining time
 * and starts OnEnd_ChallengTime once none is left. Dialogs, gift popups and the side panel are
 * reached by fixed child indexes, so prefab hierarchies must keep that layout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class Challengs : MonoBehaviour
{
    [HideInInspector] public GameManagerScript GameMngr;
    [HideInInspector] public Transform EventDlg;
    [HideInInspector] public Transform MoarefiDlg;
    [HeaderAttribute("icon-Parent ?   0=basePage   1=boosterPage")]
    public int iconParentChllng;
    public bool isRoutine;

    [SerializeField] private Text icontimer;
    [SerializeField] protected Image iconStep;

    [SerializeField] private GameObject dialogChallngPref;
    [SerializeField] private GameObject forsatUiPref;


    [SerializeField] protected Sprite[] stepsIcon;
    [SerializeField] protected AudioClip music;
    [SerializeField] protected AudioClip plus;
    [SerializeField] protected AudioClip giftOpen;

    [HeaderAttribute("**One Time Edit this**")]
    [SerializeField] protected string keyBase = "chl...";
    /// <summary>
    /// Challenge length in ms, 48 × 3,600,000. Subclasses may change it before StartChalleng runs.
    /// </summary>
    protected int challngMaxTime = 172800000;//2days*24hour*60minute*60seconds*1000miliSecond
    private string stepsGifts;
    /// <summary>
    /// stateEnter holds the game state that was active when the challenge dialog opened. Close
    /// listeners copy it and restore it.
    /// </summary>
    protected int itemCount, itemCountBfr, stateEnter;
    protected int step, befrStep;
    private readonly string dyStr = Fa.faConvert(" روز  "),
     hrsStr = Fa.faConvert(" ساعت  "), minStr = Fa.faConvert(" دقیقه "), secStr = Fa.faConvert(" ثانیه");
    private GameObject dialog;
    protected GameObject forsatUi;
    /// <summary>
    /// Starts at 1000, so a first click on a lower step index is never taken as a repeat click.
    /// </summary>
    private int lastGiftClick = 1000;
    protected Transform GiftInBoxObj;
    protected Transform parentTmp;

    protected readonly Color bgColor = new Color(0f, 0f, 0f, 0.7f);
    protected float delayTmp;
    float darsadWin;
    private long elapsedDays, elapsedHours, elapsedMinutes, elapsedSeconds;
    /// <summary>
    /// challngStrtTm holds the deadline in milliseconds (Ticks / 10000), not the start time.
    /// differUnlk is scratch space for the countdown arithmetic.
    /// </summary>
    protected long challngStrtTm, differUnlk;
    string timForm;

    protected string myName;

    /// <summary>
    /// *)Set challng Variables to zero
    /// </summary>
    public virtual void StartChalleng()
    {
        // Resets and saves every counter, then stores the deadline as now plus challngMaxTime.
        // Calling this on a running challenge therefore restarts its full time.
        itemCount = 0; itemCountBfr = 0;
        step = 0; befrStep = 0;

        PlayerPrefs.SetInt(keyBase + "Stp", step);
        PlayerPrefs.SetInt(keyBase + "BfrStp", befrStep);
        PlayerPrefs.SetInt(keyBase + "Scorrr", itemCount);
        PlayerPrefs.SetInt(keyBase + "Scorrr_Bfr", itemCountBfr);

        challngStrtTm = System.DateTime.Now.Ticks / 10000 + challngMaxTime;
        PlayerPrefs.SetString(keyBase + "timSt", challngStrtTm.ToString());


    }





    /// <summary>
    /// /**Har Challeng**/
    /// </summary>
    public virtual IEnumerator LoadOnceAtStart(bool firstTime, Transform parentTmp, int siblingBase)
    {

        // Subclasses restore their state here; the base only yields once.
        yield return null;
    }


    protected void creatDialogIfNotExcited()
    {
        // Makes sure EventDlg's first child is this challenge's dialog, replacing any other dialog
        // there. Destroy is deferred to the end of the frame, so DetachChildren removes the old
        // child at once and the new dialog becomes child 0. The instance takes the prefab's name
        // because later checks compare names, and it starts hidden.
        if (((EventDlg.childCount > 0) && EventDlg.GetChild(0).name != dialogChallngPref.name) || EventDlg.childCount == 0)
        {
            if (EventDlg.childCount > 0 && EventDlg.GetChild(0).name != dialogChallngPref.name)
            {
                Destroy(EventDlg.GetChild(0).gameObject);
                EventDlg.DetachChildren();
            }
            dialog = Instantiate(dialogChallngPref);
            dialog.name = dialogChallngPref.name;
            dialog.transform.SetParent(EventDlg, false);
            dialog.SetActive(false);
        }
    }


    public virtual IEnumerator UpdateChallengIcon_AftrWin(int situation)
    {
        yield return null;
    }

    public virtual void ChengeParent_Icon(Transform newParnt = null, int situation = -1)
    {

        // -1 sends the icon back to its stored parent. Any other situation moves it only if the
        // subclass permits the icon for that situation.
        if (situation == -1)
        {
            transform.SetParent(parentTmp, false);
        }

        else
        {
            if (ChallengePermission("", "+", situation).enableIcon)
            {
                transform.SetParent(newParnt, false);
            }
        }

    }
    /// <summary>
    /// /**Your Challeng**/
    /// </summary>
    public virtual void checkChalleng_Steps()
    {
    }

    /// <summary>
    /// For Creat Dialog:
    /// 
    /// KEEP GAME BEFORE AND SEND IT BEFORE THIS PAGE>EXIT
    /// </summary>

    protected void EnableChallng_ParntAndState(int this_state = 500)
    {
        // Nothing changes if the game is already in this_state, so reopening never overwrites
        // stateEnter with the dialog's own state. On entry the dialog root is shown, but its
        // content child stays hidden until the caller activates it.
        creatDialogIfNotExcited();
        if (GameMngr.getGameState() != this_state)
        {
            stateEnter = GameMngr.getGameState();
            GameMngr.setState(this_state);
            EventDlg.gameObject.SetActive(true);
            EventDlg.GetChild(0).gameObject.SetActive(false);
        }
    }








    /// <summary>
    /// at first of every Else,Creat Dialog:
    /// if state is ======(500-->show_Main, ===( 501-->show_OnEnd)
    /// </summary>
    public virtual void Onclick_Challeng()
    {
        Debug.Log("((((((((((((((((((((((((( what is Onclick state: " + GameMngr.getGameState());
        // Enters state 500 only if the dialog root is hidden.
        if (!EventDlg.gameObject.activeSelf)
        {
            EnableChallng_ParntAndState(500);
        }

        // Copied at bind time, so each listener restores the state from this opening and not a
        // later value of stateEnter.
        int stateTmp = stateEnter;
        // The child 2/1 button and the fourth button close the dialog the same way.
        // RemoveAllListeners first keeps repeated openings from stacking listeners.
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
        {
            EventDlg.gameObject.SetActive(false);
            EventDlg.GetChild(0).gameObject.SetActive(false);
            GameMngr.setState(stateTmp);
            GameMngr.playEventSound(null, 0, 0);
            GameMngr.ActivateChallenges();
            GameMngr.playEventSound(plus, 4, 10);
        });
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
        {
            EventDlg.gameObject.SetActive(false);
            EventDlg.GetChild(0).gameObject.SetActive(false);
            GameMngr.setState(stateTmp);
            GameMngr.playEventSound(null, 0, 0);
            GameMngr.ActivateChallenges();
            GameMngr.playEventSound(plus, 4, 10);
        });

        GameMngr.playEventSound(plus, 4, 11);
        // With false, the time text is refreshed but the challenge cannot end from this call.
        updateTime(false);

    }

    /// <summary>
    /// 
    ///      (501)challng_parent_Show-OnEnd_nextTicket_barandazi_Click_OK.    :>:>:>:>
    /// </summary>
    public virtual IEnumerator OnEnd_ChallengTime()
    {

        // Rebinds both buttons so that closing destroys the dialog and this challenge object, then
        // reactivates challenges. DetachChildren follows Destroy so that the next dialog creation
        // finds EventDlg empty.
        int stateTmp = stateEnter;

        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
        {
            EventDlg.gameObject.SetActive(false);

            GameMngr.setState(stateTmp);
            GameMngr.playEventSound(null, 0, 0);

            Destroy(EventDlg.GetChild(0).gameObject);
            EventDlg.DetachChildren();
            Destroy(gameObject);

            GameMngr.ActivateChallenges();

        });

        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.RemoveAllListeners();
        EventDlg.GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
        {
            EventDlg.gameObject.SetActive(false);

            GameMngr.setState(stateTmp);
            GameMngr.playEventSound(null, 0, 0);

            Destroy(EventDlg.GetChild(0).gameObject);
            EventDlg.DetachChildren();
            Destroy(gameObject);

            GameMngr.ActivateChallenges();
        });




        yield return null;
    }

    /// <summary>
    /// challng_parent_status.
    /// </summary>
    public void PlusStep(bool permiss = true)
    {
        // Callers pass false to hold the step at its maximum.
        if (permiss) { step++; }
    }

    /// <summary>
    /// challng_parent_Neveshtan.
    /// </summary>
    public virtual void plusChallngItem()
    {
    }

    /// <summary>
    /// The base denies both; subclasses decide by game type, level and situation.
    /// </summary>
    public virtual (bool enablePermission_parnt, bool enableIcon) ChallengePermission(string gameTyp, string mozuatLevel, int situation)
    {
        return (false, false);
    }

    public void CreatOrUpdateForsat(Transform parent, string lastShwEvnt, string gameTyp, string mozuatLevel)
    {


        // Situation 100 is used for the side panel check. An empty parent gets a new panel, and a
        // parent whose last child is already this panel has it refreshed. A parent holding
        // something else is cleared and given this panel, unless lastShwEvnt already names this
        // panel. When permission is refused, the panel is removed only if it is this challenge's
        // own.
        if (ChallengePermission(gameTyp, mozuatLevel, 100).enablePermission_parnt)
        {
            if (parent.childCount == 0)
            {
                forsatUi = Instantiate(forsatUiPref);
                forsatUi.name = forsatUiPref.name;
                forsatUi.transform.SetParent(parent, false);

                updateForsatUi(parent);
            }
            else if (forsatUiPref.name == parent.GetChild(parent.childCount - 1).name)
            {
                updateForsatUi(parent);
            }
            else if (forsatUiPref.name != lastShwEvnt)
            {
                Destroy(parent.GetChild(0).gameObject);
                parent.DetachChildren();

                forsatUi = Instantiate(forsatUiPref);
                forsatUi.name = forsatUiPref.name;
                forsatUi.transform.SetParent(parent, false);
                updateForsatUi(parent);
            }

        }
        else if (parent.childCount > 0 && forsatUiPref.name == parent.GetChild(parent.childCount - 1).name)
        {
            Destroy(parent.GetChild(0).gameObject);
            parent.DetachChildren();
        }
    }

    protected virtual void updateForsatUi(Transform parent)
    {
    }


    protected virtual string GiftBaseStep(int stepTmp)
    {
        return "";
    }


    protected void submitName()
    {
        // The trimmed name is rejected if it is empty or only underscores, longer than 10
        // characters, or contains a listed word; two words count only as whole words and the rest
        // count anywhere. It is also rejected if no profile picture key is saved. Each rejection
        // shows a message and returns.
        string nameTmp = EventDlg.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<InputField>().text.Trim();

        if (!string.IsNullOrEmpty(nameTmp.Replace("_", "")))
        {
            if (nameTmp.Length > 10)
            {
                GameMngr.ErrorText("نام باید کمتر از 10 حرف داشته باشد");
                return;
            }
            if (Regex.IsMatch(nameTmp, @"\b" + Regex.Escape("کس") + @"\b") || Regex.IsMatch(nameTmp, @"\b" + Regex.Escape("ممه") + @"\b"))
            {
                GameMngr.ErrorText("لطفا بخش های نامناسب نام\nرا حذف کن");
                return;
            }
            if (nameTmp.Contains("کیر") || nameTmp.Contains("کير") || nameTmp.Contains("تخم") || nameTmp.Contains("کون") || nameTmp.Contains("لاشی") || nameTmp.Contains("لاشي") || nameTmp.Contains("جنده") || nameTmp.Contains("گایید") || nameTmp.Contains("گاييد") || nameTmp.Contains("سکس"))
            {
                GameMngr.ErrorText("لطفا بخش های نامناسب نام\nرا حذف کن");
                return;
            }
            if (!PlayerPrefs.HasKey("PPrflIconSlc"))
            {
                GameMngr.ErrorText("یک عکس برای خودت انتخاب کن");
                return;
            }
            // Underscores are stripped because names are likely joined with '_'; a name of only
            // underscores counts as empty above.
            myName = nameTmp.Replace("_", "");

            // Saved under this challenge's prefix; the name panel is hidden only on success.
            PlayerPrefs.SetString(keyBase + "nmeMyy", myName);
            EventDlg.GetChild(0).GetChild(1).gameObject.SetActive(false);
            GameMngr.ErrorText("موفق باشی " + myName);

        }
        else
        {
            GameMngr.ErrorText("برای ادامه یک نام بنویسید");
        }


    }


    protected void GiftBoxDisable()
    {
        GiftInBoxObj.GetChild(0).gameObject.SetActive(false);
        GameMngr.playEventSound(plus, 4, 10);
    }


    protected void OnClickGiftBox(int stepTmp, int firstGiftstep, Transform giftButtonPrnt, float paddingX = 0)
    {
        // A second click on the same step while the popup is showing closes it instead of
        // redrawing it.
        if (stepTmp == lastGiftClick && GiftInBoxObj.childCount > 0 && GiftInBoxObj.GetChild(0).gameObject.activeSelf)
        {
            GiftInBoxObj.GetChild(0).gameObject.SetActive(false);
            GameMngr.playEventSound(plus, 4, 10);
            return;
        }

        lastGiftClick = stepTmp;

        // firstGiftstep offsets the clicked index into GiftBaseStep's steps, so with firstGiftstep
        // 1 the first button shows the gifts of step 1.
        string[] gifts = GiftBaseStep(stepTmp + firstGiftstep).Split('+');

        if (GiftInBoxObj.childCount == 0)
        {
            // The popup prefab is loaded and created once, on the first click, and reused
            // afterwards as child 0.
            ItemObjectHoldr holderTmp = Resources.Load<ItemObjectHoldr>("Challengs/GiftInBox");
            GameObject obj = Instantiate(holderTmp.prefab);
            obj.transform.SetParent(GiftInBoxObj, false);
        }
        GiftInBoxObj.GetChild(0).gameObject.SetActive(true);

        // If the button parent has children, the popup sits over child stepTmp, shifted by
        // paddingX; otherwise it sits over the parent itself.
        if (giftButtonPrnt.childCount > 0)
        {
            GiftInBoxObj.GetChild(0).position = new Vector2(giftButtonPrnt.GetChild(stepTmp).position.x + paddingX, giftButtonPrnt.GetChild(stepTmp).position.y);
        }
        else
        {
            GiftInBoxObj.GetChild(0).position = new Vector2(giftButtonPrnt.position.x + paddingX, giftButtonPrnt.position.y);
        }
        // The popup has five slots. Slots past the gift count are hidden, and gifts beyond the
        // fifth are not shown.
        for (int i = 0; i < 5; i++)
        {
            GiftInBoxObj.GetChild(0).GetChild(1).GetChild(i).gameObject.SetActive(i <= (gifts.Length - 1));
            if (i <= (gifts.Length - 1))
            {
                // Each entry has the form id@details, and the id names a sprite under
                // Resources/Gift.
                ItemSprite tempSource = Resources.Load<ItemSprite>("Gift/" + gifts[i].Split('@')[0]);
                GiftInBoxObj.GetChild(0).GetChild(1).GetChild(i).GetComponent<Image>().sprite = tempSource.itmSprite;
                var details = gifts[i].Split('@')[1];

                // For ids starting with limited, the last character of details is a unit: "30m"
                // shows 30 with the minutes word, and any other suffix shows the hours word. For
                // other ids, non-empty details show as a count, so "3" becomes "X3".
                if (gifts[i].Split('@')[0].StartsWith("limited"))
                {
                    if (details.Contains("m"))
                    {
                        GiftInBoxObj.GetChild(0).GetChild(1).GetChild(i).GetComponentInChildren<Text>().text = Fa.faConvert(details.Remove(details.Length - 1) + "دقیقه");
                    }
                    else
                    {
                        GiftInBoxObj.GetChild(0).GetChild(1).GetChild(i).GetComponentInChildren<Text>().text = Fa.faConvert(details.Remove(details.Length - 1) + "ساعت");
                    }
                }
                else if (!string.IsNullOrEmpty(details))
                {
                    GiftInBoxObj.GetChild(0).GetChild(1).GetChild(i).GetComponentInChildren<Text>().text = "X" + details;
                }
                else
                {
                    GiftInBoxObj.GetChild(0).GetChild(1).GetChild(i).GetComponentInChildren<Text>().text = "";
                }
            }

        }

        GameMngr.playEventSound(plus, 4, 20);
    }

    public(string notifyTx, long diffTm) Get_notifyData()
    {
        // Returns the remaining whole hours: with 30 h 20 min left, days = 1 and hours = 6, giving
        // 30. Past the deadline the result is zero or negative.
        differUnlk = challngStrtTm - System.DateTime.Now.Ticks / 10000;
        elapsedDays = differUnlk / (24 * 60 * 60 * 1000);
        differUnlk = differUnlk % (24 * 60 * 60 * 1000);
        elapsedHours = differUnlk / (60 * 60 * 1000); // hours               
        return (Get_notifyTx(), (elapsedDays * 24) + elapsedHours);
    }

    protected virtual string Get_notifyTx()
    {
        return "";
    }

    private void updateTime(bool runInUpdate)
    {
        // The remaining milliseconds are split into days, hours, minutes and seconds by repeated
        // division and remainder; 90,061,000 ms gives 1 d 1 h 1 min 1 s.
        differUnlk = challngStrtTm - System.DateTime.Now.Ticks / 10000;
        elapsedDays = differUnlk / (24 * 60 * 60 * 1000);
        differUnlk = differUnlk % (24 * 60 * 60 * 1000);
        elapsedHours = differUnlk / (60 * 60 * 1000); // hours               
        differUnlk = differUnlk % (60 * 60 * 1000);
        elapsedMinutes = differUnlk / (60 * 1000);
        differUnlk = differUnlk % (60 * 1000);
        elapsedSeconds = differUnlk / 1000;
        // Only the two largest units are shown, starting from the first non-zero one, and each
        // number follows its unit word. With no time left every part is zero or negative, so only
        // the last branch can apply.
        if (elapsedDays > 0)
        {
            timForm = hrsStr + elapsedHours + dyStr + elapsedDays;
        }
        else if (elapsedHours > 0)
        {
            timForm = minStr + elapsedMinutes + hrsStr + elapsedHours;
        }
        else if (elapsedMinutes > 0 || elapsedSeconds > 0)
        {
            timForm = secStr + elapsedSeconds + minStr + elapsedMinutes;
        }
        else if (runInUpdate && GameMngr.getGameState() != 501 && !GameMngr.Get_HlpOvred())
        {
            if (GameMngr.getGameState() != 105 || (GameMngr.getGameState() == 105 && iconParentChllng == 1))
            {
                timForm = "---";
                StartCoroutine(OnEnd_ChallengTime());
            }
        }
        icontimer.text = timForm;

        // The dialog's timer text is updated only in states 500 or 501, and only while child 0 is
        // this challenge's dialog, matched by name.
        if (GameMngr.getGameState() == 500 || GameMngr.getGameState() == 501)
        {
            if (EventDlg.GetChild(0).name == dialogChallngPref.name)
            {
                EventDlg.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = timForm;
            }
        }


    }

    void Update()
    {
        // The countdown runs only while the game manager permits it and the game is in state 0,
        // 500 or 105.
        if (GameMngr.get_challngUpdatePermitt())
        {
            if (GameMngr.getGameState() == 0 || GameMngr.getGameState() == 500 || GameMngr.getGameState() == 105)
            {
                updateTime(true);
            }

        }
    }






}
