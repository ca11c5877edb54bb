/*
 * Plays TapsellPlus rewarded videos and credits the reward by zone id, drives the shared modal
 * message box, builds and sends a question report, and runs a numbered tutorial overlay on
 * HlpDlog. Ad rewards update counters stored in PlayerPrefs, refresh the matching labels in
 * several dialogs, and then lock all video buttons behind a shared unlock time. HlpMngr chooses
 * what to show from the persisted step number hlpNm and hands it to showHlp, which lays out
 * HlpDlog by child index. For some steps, showCutOutDly runs later through Invoke and reads hlpNm
 * again to reveal the cut-out and fill in the text.
 */
using System;
using System.Collections;
using Google.Play.Review;
using GoogleMobileAds.Api;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using TapsellPlusSDK;

public partial class GameManagerScript : MonoBehaviour
{
    #region Ads

    /// <summary>
    /// Asks TapsellPlus to show the rewarded video for responseId and passes four callbacks, in
    /// this order: open, reward, close and error. The game changes state only in the reward
    /// callback.
    /// </summary>
    private void loadV(string responseId)
    {
        TapsellPlusSDK.TapsellPlus.ShowRewardedVideoAd(responseId,
        (tapsellPlusAdModel) =>
        {
            UnityEngine.Debug.Log("onOpenAd " + tapsellPlusAdModel.zoneId);
            // Opening the ad puts up the modal dialog with its close button shown, so the message
            // stays on screen after the video.
            showDialog("برای دریافت جایزه  ،  ویدیو \n را تا انتها ببینید", true);

        }, (tapsellPlusAdModel) =>
        {
            UnityEngine.Debug.Log("onReward " + tapsellPlusAdModel.zoneId);
            PlaySound(allaudio[5]);
            // The zone id reported back with the reward picks what is granted: coins for the first
            // zone, one energy point for the second, one shrbaat for the third. Any other zone
            // still runs the shared locking steps below.
            if (tapsellPlusAdModel.zoneId == "YOUR_TAPSELL_ZONE_ID_0")
            {
                // Adds 60 coins. The encoded total goes under "lxRvCl", and xRvC - 10 goes under
                // "lxRvClFk". For example, 110 becomes 170 and 160 is stored and shown.
                xRvC += 60;
                PlayerPrefs.SetString("lxRvCl", encoood(xRvC.ToString()));
                PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
                showDialog(" +60 سکه اضافه شد", true);

                // Each coin label shows xRvC - 10, not xRvC. The Ss label passes through
                // Fa.faConvert and the other two do not.
                GoalGrp.GetChild(3).GetComponentInChildren<Text>().text = "" + (xRvC - 10);

                Ss.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = Fa.faConvert("" + (xRvC - 10));

                FrstDlog.GetChild(1).GetComponentInChildren<Text>().text = "" + (xRvC - 10);
                // Counts coin rewards in a separate PlayerPrefs counter.
                PlayerPrefs.SetInt("SrvSeVdCC", PlayerPrefs.GetInt("SrvSeVdCC", 0) + 1);//ad
            }
            else if (tapsellPlusAdModel.zoneId == "YOUR_TAPSELL_ZONE_ID_1")
            {
                // The new energy count is saved right away under "DsHsEnn" and then copied into
                // the three dialogs that display it.
                enrg++;
                PlayerPrefs.SetInt("DsHsEnn", enrg);
                showDialog("یک شاخه گل گرفتی\nبریم خواستگاری", true);

                BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "" + enrg;
                jooshDlg.GetChild(0).GetChild(3).GetChild(3).GetComponentInChildren<Text>().text = "" + enrg;
                enrgDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponentInChildren<Text>().text = "" + enrg;
                // Runs only when the count equals exactly 7 after the increment. It hides and
                // clears the booster's second child and sets the energy dialog's status text.
                if (enrg == 7)
                {
                    BoostrDlg.transform.GetChild(2).GetChild(1).GetComponentInChildren<Text>().text = "";
                    BoostrDlg.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
                    enrgDlg.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = Fa.faConvert("کامل شد");
                }
                PlayerPrefs.SetInt("SrvSeVd", PlayerPrefs.GetInt("SrvSeVd", 0) + 1);//ad

                PlaySound(allaudio[24]);
                // Finds the "Effect" object by name on each call, moves its particle system to the
                // rewarded item and plays it.
                GameObject.Find("Effect").GetComponent<ParticleSystem>().transform.position = BoostrDlg.transform.GetChild(2).position;
                GameObject.Find("Effect").GetComponent<ParticleSystem>().Play();
            }
            else if (tapsellPlusAdModel.zoneId == "YOUR_TAPSELL_ZONE_ID_2")
            {
                showDialog("یک لیوان شربت خنک گرفتی\nبریم آرومش کنیم", true);

                // Increments and saves the shrbaat count. Then it swaps children 4 and 5 in the
                // same jooshDlg row, so the ad entry is hidden and child 5 is shown.
                shrbaat++;
                PlayerPrefs.SetInt("ZBvBshrbb", shrbaat);
                jooshDlg.GetChild(0).GetChild(2).GetChild(3).GetComponentInChildren<Text>().text = "" + shrbaat;
                jooshDlg.GetChild(0).GetChild(2).GetChild(4).gameObject.SetActive(false);
                jooshDlg.GetChild(0).GetChild(2).GetChild(5).gameObject.SetActive(true);
                PlayerPrefs.SetInt("SrvByYakh", PlayerPrefs.GetInt("SrvByYakh", 0) + 1);//ad

                PlaySound(allaudio[5]);
                GameObject.Find("Effect").GetComponent<ParticleSystem>().transform.position = jooshDlg.GetChild(0).GetChild(2).GetChild(3).position;
                GameObject.Find("Effect").GetComponent<ParticleSystem>().Play();
            }

            // Runs for every reward whatever the zone. It counts the video, saves the count under
            // "EFgnnCn" and sets the time when videos unlock again.
            countVd++;
            PlayerPrefs.SetInt("EFgnnCn", countVd);
            // The current time in milliseconds plus 36,000,000 ms. That is 36,000 seconds, so the
            // unlock time is 10 hours from now, saved as a string under "EFzmUnL".
            unlockStrtTm = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond + 36000000;
            PlayerPrefs.SetString("EFzmUnL", unlockStrtTm.ToString());//ad
            // Makes the video buttons in Ss, enrgDlg and jooshDlg non-interactable and shows each
            // one's child 1. It also hides the fourth child of GoalGrp's third child.
            Ss.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable = false;
            Ss.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(true);
            enrgDlg.transform.GetChild(0).GetChild(4).GetComponent<Button>().interactable = false;
            enrgDlg.transform.GetChild(0).GetChild(4).GetChild(1).gameObject.SetActive(true);
            jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetComponent<Button>().interactable = false;
            jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
            GoalGrp.GetChild(3).GetChild(3).gameObject.SetActive(false);
        },
        (tapsellPlusAdModel) =>
        {
            UnityEngine.Debug.Log("onCloseAd " + tapsellPlusAdModel.zoneId);
        },
        (error) =>
        {
            // Failures are only logged and shown to the player in the dialog. No counter or lock
            // changes.
            UnityEngine.Debug.Log("onError " + error.errorMessage);
            showDialog("لطفا اینترنت را چک کنید و\nدوباره امتحان کنید ...", true);
        });

    }

    #endregion
    #region Functions
    public void hideDialog()
    {
        // Plays sound 10 and hides the shared Dialog. This is the reverse of showDialog.
        PlaySound(allaudio[10]);
        Dialog.SetActive(false);
    }
    public void showDialog(string expl, bool showBtn)
    {
        // Text is passed through Fa.faConvert before display. showBtn switches Dialog's child 2 on
        // or off, so callers pick whether the player can dismiss the dialog.
        PlaySound(allaudio[11]);
        Dialog.SetActive(true);
        Dialog.GetComponentInChildren<Text>().text = Fa.faConvert(expl);
        Dialog.transform.GetChild(2).gameObject.SetActive(showBtn);
    }
    public void gozareshQu()
    {
        // Builds the report in this order: the name field, then the explanation, then the current
        // question's name, answer and number, the question list count, fsl, both DB version prefs,
        // askCount and the DB row count.
        string matnn = "";
        matnn += cnvs.transform.GetChild(1).GetChild(9).GetChild(0).GetChild(0).GetComponent<InputField>().text + "_";//NAME
        matnn += cnvs.transform.GetChild(1).GetChild(9).GetChild(0).GetChild(1).GetComponent<InputField>().text + " : \n";//EXPLANATION
        matnn += " + " + QuesDetail.Name + " + " + QuesDetail.Answer + " + " + db.getQuesList().Count + "  " + QuesDetail.Num + "  " + fsl + "  " + PlayerPrefs.GetInt("DbVer") + " " + PlayerPrefs.GetInt("DbVerTrtb") + " ::: " + QuesDetail.askCount + " " + db.DbRowCount() + "\n(لطفا گزارش را ارسال کنید)";

        // The report is sent only when the explanation field has text. On success the report panel
        // closes and the field is cleared. An empty explanation plays sound 4 and leaves the panel
        // open.
        if (cnvs.transform.GetChild(1).GetChild(9).GetChild(0).GetChild(1).GetComponent<InputField>().text != "")
        {
            // Passes the composed text to NativeShareScript.GmailToUs together with a recipient, a
            // mail app package name and a subject.
            GetComponent<NativeShareScript>().GmailToUs("reports@quizgame.example", matnn, "com.google.android.gm", "گزارش سوال - خواستگاری");
            cnvs.transform.GetChild(1).GetChild(9).gameObject.SetActive(false);
            cnvs.transform.GetChild(1).GetChild(9).GetChild(0).GetChild(1).GetComponent<InputField>().text = "";
        }
        else
        {
            PlaySound(allaudio[4]);
        }
    }
    #endregion
    #region Helping Scripts
    /// <summary>
    /// Lays out HlpDlog for one tutorial step. Child 0 is the cut-out placed at cutposs, child 2
    /// holds the text panel, and child 3 is the hand placed at Hndposs and rotated by Hnddegg.
    /// hlpStep picks the panel parent, dimming, panel height and which cut-out parts show.
    /// </summary>
    void showHlp(int hlpStep, bool cutOut, Vector2 cutposs, string expl, bool showBtn, bool showHnd, Vector2 Hndposs, float Hnddegg, string trigger)
    {
        // Sets HlpOvred to true on every call. Nothing in this method clears it.
        HlpOvred = true;
        PlaySound(allaudio[20]);
        HlpDlog.SetActive(true);
        // The text panel is shown only when expl is not empty. With an empty expl the text and
        // parent handling below is skipped, and the last text stays in place.
        HlpDlog.transform.GetChild(2).gameObject.SetActive(expl != "");

        if (expl != "")
        {
            // Turning the middle panel off and then on in the same call makes Unity run its
            // disable and enable handling again, so it restarts even when it was already visible.
            HlpDlog.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);//mid
            HlpDlog.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);//mid
            HlpDlog.transform.GetChild(2).GetChild(0).GetComponentInChildren<Text>().text = expl;
            // Steps 100–102, 10, 11, 18 and 19 use parent 0, steps 14–17 use parent 7, and every
            // other step uses parent 6.
            if (hlpStep == 100 || hlpStep == 101 || hlpStep == 102 || hlpStep == 10 || hlpStep == 11 || hlpStep == 18 || hlpStep == 19)
            {
                changePrnt(0);//bottom
            }
            else if (hlpStep == 14 || hlpStep == 15 || hlpStep == 16 || hlpStep == 17)
            {
                changePrnt(7);//above boosters
            }
            else
            {
                changePrnt(6);//above goals
            }
            // With the continue button shown, the text moves up to y 24 so it sits clear of the
            // button. Without the button it stays at y 0.
            if (showBtn)
            {
                HlpDlog.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(21.1f, 24f);
            }
            else
            {
                HlpDlog.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(21.1f, 0f);
            }
        }
        HlpDlog.transform.GetChild(0).gameObject.SetActive(cutOut);
        HlpDlog.transform.GetChild(0).position = cutposs;
        // showBtn decides three things together: the background Image, the continue button and
        // that button's click handler. A step without the button waits for some other action to
        // move on.
        HlpDlog.GetComponent<Image>().enabled = showBtn;
        HlpDlog.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<Button>().enabled = showBtn;
        HlpDlog.transform.GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(showBtn);
        if (showBtn)
        {
            // Old listeners are removed first so earlier steps' handlers do not pile up on the
            // shared button. The new lambda captures this call's hlpStep.
            HlpDlog.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
            HlpDlog.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<Button>().onClick.AddListener(
            () =>
            {
                // Steps of 100 and above close with CloseHlpBtn(true), and lower steps close with
                // CloseHlpBtn(false).
                if (hlpStep >= 100)
                {
                    CloseHlpBtn(true);
                }
                else
                {
                    CloseHlpBtn(false);
                }
            });
        }
        HlpDlog.transform.GetChild(3).gameObject.SetActive(showHnd);
        HlpDlog.transform.GetChild(3).position = Hndposs;
        HlpDlog.transform.GetChild(3).GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, Hnddegg);
        // hlpStep <= 1 also covers 0 and any negative value. Those steps and 10, 11 and 18 mirror
        // the hand horizontally.
        if (hlpStep <= 1 || hlpStep == 10 || hlpStep == 11 || hlpStep == 18)
        {
            HlpDlog.transform.GetChild(3).localScale = new Vector2(-1, 1);
        }
        else
        {
            HlpDlog.transform.GetChild(3).localScale = Vector2.one;
        }
        // An empty trigger leaves the Animator as it is. A non-empty one such as "Hnd0Mv" or
        // "FlashMv" fires that trigger.
        if (trigger != "")
        {
            HlpDlog.GetComponent<Animator>().SetTrigger(trigger);
        }
        // Only steps 3, 10, 14, 17 and 18 tint the background black at 0.7 alpha; other steps make
        // it transparent. The tint is visible only while the Image is enabled, which depends on
        // showBtn.
        if (hlpStep == 3 || hlpStep == 10 || hlpStep == 14 || hlpStep == 17 || hlpStep == 18)
        {
            HlpDlog.GetComponent<Image>().color = new Color(0, 0, 0, 0.7f);
        }
        else
        {
            HlpDlog.GetComponent<Image>().color = Color.clear;
        }
        // The panel sits at y 1122 for step 2, at y 940 for steps 101 and 102, and at y 620 for
        // all other steps.
        if (hlpStep == 2)
        {
            HlpDlog.transform.GetChild(2).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-29, 1122);
        }
        else if (hlpStep == 101 || hlpStep == 102)
        {
            HlpDlog.transform.GetChild(2).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-29, 940);
        }
        else
        {
            HlpDlog.transform.GetChild(2).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-29, 620);
        }
        // && binds tighter than ||, so this covers steps 4, 8 and 16 and the range 22–24. Those
        // steps hide both cut-out children, step 7 shows only the first, and all others show both.
        if (hlpStep == 4 || hlpStep == 8 || hlpStep == 16 || hlpStep >= 22 && hlpStep <= 24)
        {
            HlpDlog.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            HlpDlog.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else if (hlpStep == 7)
        {
            HlpDlog.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            HlpDlog.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            HlpDlog.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            HlpDlog.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Runs the tutorial step stored in hlpNm. Most branches call showHlp with that number and then
    /// set which helper buttons can be pressed. Values with no branch, such as 11–13, 19–21 or
    /// above 27, do nothing.
    /// </summary>
    void HlpMngr()
    {
        if (hlpNm == 0)
        {
            // Only step 0 advances hlpNm here, saving 1 under "GYOhpNm" before it shows anything.
            // showHlp therefore gets step 1 and shows the same hand hint as the hlpNm == 1 branch.
            hlpNm++;
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
            showHlp(hlpNm, false, Vector2.zero, "", false, true, new Vector2(GoalGrp.GetChild(0).GetChild(2).position.x - 3.5f, GoalGrp.GetChild(0).GetChild(2).position.y - 0.3f), 0f, "Hnd0Mv");
        }
        else if (hlpNm == 1)
        {
            showHlp(hlpNm, false, Vector2.zero, "", false, true, new Vector2(GoalGrp.GetChild(0).GetChild(2).position.x - 3.5f, GoalGrp.GetChild(0).GetChild(2).position.y - 0.3f), 0f, "Hnd0Mv");
        }
        else if (hlpNm == 2)
        {//with 1
            showHlp(hlpNm, false, Vector2.zero, "سوالات هر مرحله از دو موضوع هست، یک موضوع به انتخاب شما و یکی به انتخاب عمو", false, true, new Vector2(0f, -0.2f), 0f, "Hnd0Mv");
        }
        else if (hlpNm == 3)//with 1
        {
            showHlp(hlpNm, false, Vector2.zero, "عمو در هر روز (مرحله) تعدادی سوال میپرسه ", true, false, Vector2.zero, 0f, "");
        }
        else if (hlpNm == 4)
        {
            showHlp(hlpNm, true, new Vector2(0f, 2.4f), "زمان جواب دادن به هر سوال محدود هست", true, true, new Vector2(-2.2f, 2.4f), 0f, "FlashMv");
        }
        else if (hlpNm == 5)
        {
            // Shows the hand with no text and no cut-out yet, although cutposs is already set.
            // After 2.5 seconds showCutOutDly reveals the cut-out and sets the step 5 text.
            showHlp(hlpNm, false, goalGr.position, "", true, true, new Vector2(goalGr.position.x + 0.5f, goalGr.position.y), 180, "FlashMv");
            Invoke("showCutOutDly", 2.5f);
        }
        else if (hlpNm == 6)
        {
            // At level 4 the step's text and cut-out appear at once. Other levels show only the
            // hand and bring in the same text 1.5 seconds later through showCutOutDly.
            if (lvl == 4)
            {
                showHlp(hlpNm, true, frstGr.position, "عمو کم حوصله هست و فقط تعداد محدودی سوال میپرسه", true, true, new Vector2(frstGr.position.x - 0.5f, frstGr.position.y), 0f, "FlashMv");
            }
            else
            {
                showHlp(hlpNm, false, frstGr.position, "", true, true, new Vector2(frstGr.position.x - 0.5f, frstGr.position.y), 0f, "FlashMv");
                Invoke("showCutOutDly", 1.5f);
            }
        }
        else if (hlpNm == 7)
        {
            // The message includes the current goalAns value. For example, with goalAns 5 the
            // number 5 is inserted into the text.
            showHlp(hlpNm, true, QuesGrp.GetChild(4).GetChild(3).position, "بی بی هر روز مهره های تسبیحشو گم میکنه ؛ قبل از تمام شدن این زمان ، " + goalAns + " تا مهره امروز رو جمع کن", true, true, new Vector2(QuesGrp.GetChild(4).GetChild(3).position.x, QuesGrp.GetChild(4).GetChild(3).position.y - 0.5f), 90, "FlashMv");
        }
        else if (hlpNm == 8)
        {//with 7
            showHlp(hlpNm, true, new Vector2(0f, 2.4f), "اگر در نیمه اول زمان هر سوال، جواب بدی 3 امتیاز ویژه »سرعت« رو میگیری", true, true, new Vector2(0f, 2.4f), 0f, "FlashMv");
        }
        else if (hlpNm == 9)
        {
            showHlp(hlpNm, true, QuesGrp.GetChild(2).GetChild(3).position, "اگر پشت هم جواب درست بدی 1 تا 10 امتیاز ویژه »توالی« میگیری", true, true, new Vector2(QuesGrp.GetChild(2).GetChild(3).position.x + 0.5f, QuesGrp.GetChild(2).GetChild(3).position.y - 0.3f), 180, "FlashMv");
        }
        else if (hlpNm == 10)
        {
            // Before the step is shown, GoalGrp child 7 is activated with only its second child
            // visible. Both the cut-out and the hand are then placed relative to that child.
            GoalGrp.GetChild(7).gameObject.SetActive(true);
            GoalGrp.GetChild(7).GetChild(0).gameObject.SetActive(false);
            GoalGrp.GetChild(7).GetChild(1).gameObject.SetActive(true);
            GoalGrp.GetChild(7).GetChild(2).gameObject.SetActive(false);
            showHlp(hlpNm, true, new Vector2(GoalGrp.GetChild(7).GetChild(1).position.x + 1, GoalGrp.GetChild(7).GetChild(1).position.y + 0.5f), "", false, true, new Vector2(GoalGrp.GetChild(7).GetChild(1).position.x + 0.5f, GoalGrp.GetChild(7).GetChild(1).position.y), 0f, "Hnd0Mv");
        }
        else if (hlpNm == 14)
        {
            showHlp(hlpNm, false, Vector2.zero, "اگر نیاز به کمک داشتی من با کمک هام در کنارتم", true, false, Vector2.zero, 0f, "");
            // Step 14 only explains the help buttons, so the first help button is disabled. Step
            // 15 enables it so the player can try it.
            kmkHaa.GetChild(0).GetComponent<Button>().interactable = false;
        }
        else if (hlpNm == 15)
        {
            showHlp(hlpNm, true, kmkHaa.GetChild(0).position, "حالا برای نمونه از کمک »حذف گزینه« استفاده کن تا نصف گزینه ها برات حذف بشه", false, true, kmkHaa.GetChild(0).position, 0, "Hnd0Mv");//with 14
            kmkHaa.GetChild(0).GetComponent<Button>().interactable = true;
        }
        else if (hlpNm == 16)
        {//with 14
            showHlp(hlpNm, true, new Vector2(0f, 2.4f), "اگر نیاز به زمان بیشتری برای یک سوال داشتی میتونی زمان اون سوال رو افزایش بدی", true, true, new Vector2(-2.2f, 2.4f), 0f, "FlashMv");
            kmkHaa.GetChild(0).GetComponent<Button>().interactable = false;
            kmkHaa.GetChild(1).GetComponent<Button>().interactable = false;
        }
        else if (hlpNm == 17)
        {
            showHlp(hlpNm, true, kmkHaa.GetChild(1).position, "حالا برای نمونه از کمک »وقت اضافه« استفاده کن", false, true, kmkHaa.GetChild(1).position, 0, "Hnd0Mv");
            kmkHaa.GetChild(0).GetComponent<Button>().interactable = false;
            kmkHaa.GetChild(1).GetComponent<Button>().interactable = true;
        }
        else if (hlpNm == 18)
        {
            GoalGrp.GetChild(7).gameObject.SetActive(true);
            GoalGrp.GetChild(7).GetChild(0).gameObject.SetActive(true);
            GoalGrp.GetChild(7).GetChild(1).gameObject.SetActive(false);
            GoalGrp.GetChild(7).GetChild(2).gameObject.SetActive(false);
            showHlp(hlpNm, true, new Vector2(GoalGrp.GetChild(7).GetChild(0).position.x + 1, GoalGrp.GetChild(7).GetChild(0).position.y + 0.5f), "", false, true, new Vector2(GoalGrp.GetChild(7).GetChild(0).position.x + 0.5f, GoalGrp.GetChild(7).GetChild(0).position.y), 0f, "Hnd0Mv");
        }
        else if (hlpNm == 22)
        {
            showHlp(hlpNm, true, new Vector2(0f, -3.5f), "کمک جدید از طرف عمو اسی رسید", true, true, new Vector2(1.5f, -3.4f), 0f, "FlashMv");
            // Steps 22 and 23 keep the first booster button disabled during the explanation. Step
            // 24 enables it and shows no continue button, so the player moves on by pressing it.
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().interactable = false;
        }
        else if (hlpNm == 23)
        {
            showHlp(hlpNm, true, new Vector2(0f, -3.5f), "با استفاده از این کمک، با انتخاب گزینه اشتباه، یک شانس دیگه بهت داده میشه", true, true, new Vector2(1.5f, -3.4f), 0f, "FlashMv");
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().interactable = false;
        }
        else if (hlpNm == 24)
        {
            showHlp(hlpNm, true, new Vector2(0f, -3.5f), "حالا ببرش توی بازی", false, true, new Vector2(1.6f, -3.8f), 0f, "Hnd0Mv");
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().interactable = true;
        }
        else if (hlpNm == 25)
        {
            // Steps 25–27 do the same for the second booster. Only step 27 makes the second button
            // interactable, and the first stays disabled.
            showHlp(hlpNm, true, new Vector2(0f, -3.5f), "کمک جدید از طرف بی بی گل رسید", true, true, new Vector2(0.3f, -3.4f), 180, "FlashMv");
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().interactable = false;
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().interactable = false;
        }
        else if (hlpNm == 26)
        {
            showHlp(hlpNm, true, new Vector2(0f, -3.5f), "با استفاده از این کمک، با رسیدن به سومین توالی، سپر محافظ توالی فعال میشه", true, true, new Vector2(0.3f, -3.4f), 180, "FlashMv");
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().interactable = false;
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().interactable = false;
        }
        else if (hlpNm == 27)
        {
            showHlp(hlpNm, true, new Vector2(0f, -3.5f), "و حتی با جواب غلط، میتونی توالی رو از همونجا ادامه بدی، حالا ببرش توی بازی ", false, true, new Vector2(0f, -3.8f), 0f, "Hnd0Mv");
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Button>().interactable = false;
            BoostrDlg.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Button>().interactable = true;
        }
    }
    void showCutOutDly()
    {
        HlpDlog.transform.GetChild(0).gameObject.SetActive(true);
        HlpDlog.transform.GetChild(2).gameObject.SetActive(true);
        HlpDlog.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);//mid
        HlpDlog.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);//mid
        // Texts are set only for steps 5, 6, 12 and 20. For any other step the panel keeps its
        // previous text.
        if (hlpNm == 5)
        {
            HlpDlog.transform.GetChild(2).GetChild(0).GetComponentInChildren<Text>().text = "با جواب درست به هر سوال، 10 ماهی بدست میاری\n عمو عاشق ماهیه و برای امروز 20 تا ماهی ازت میخواد";
        }
        else if (hlpNm == 6)
        {
            HlpDlog.transform.GetChild(2).GetChild(0).GetComponentInChildren<Text>().text = "دقت کن! عمو کم حوصله هست و فقط تعداد محدودی سوال میپرسه";
        }
        else if (hlpNm == 12)
        {
            HlpDlog.transform.GetChild(2).GetChild(0).GetComponentInChildren<Text>().text = "باید 4 مرحله پشت هم بی بی رو راضی کنیم";
        }
        else if (hlpNm == 20)
        {
            HlpDlog.transform.GetChild(2).GetChild(0).GetComponentInChildren<Text>().text = "باید توی 5 ساعت 9 بار برنده بشی.. عجله کن نباید وقت رو از دست بدی";
        }
        // Moves the text up to y 24, the same layout showHlp uses when the continue button is
        // shown.
        HlpDlog.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(21.1f, 24f);
    }
    #endregion
}
