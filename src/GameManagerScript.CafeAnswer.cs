/*
 * Plays the result sequence of the love-cafe ordering round and refreshes the goal screen.
 * testRotate adds one step to darajEshq and starts the CorrectAnsTartib coroutine with check 3, or
 * with check 4 on the fifth step. It then saves the step and the round count to PlayerPrefs.
 * CorrectAnsTartib grants the reward box for check 4 before its first yield, then runs timed
 * animations, or calls SlctQuTartibi for check 2. goalUiMng rebuilds the goal screen from shared
 * fields such as lvl, beforlv, dama and darajEshq, and from the PlayerPrefs counters the reward
 * box writes, including when the discount offer expires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using Google;
using Google.Play.Review;
using System.Security.Permissions;
using GoogleMobileAds.Api;
using UnityEngine.Networking;
using UnityEngine.Events;


public partial class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// Runs the answer feedback as a timed coroutine. check 2 moves to the next question, 3
    /// animates one gauge step and 4 also opens the reward box. Darje is the gauge step being
    /// reached, from 1 to 5. The code before the first yield runs at once inside StartCoroutine, so
    /// the prizes are written before the caller's next line runs.
    /// </summary>
    public IEnumerator CorrectAnsTartib(int check, int AtashNum, int Darje)
    {
        // Shows the result panel (child 8) and hides panel 5 before the needle is placed.
        QuesGrpTrtb.GetChild(8).gameObject.SetActive(true);
        QuesGrpTrtb.GetChild(5).gameObject.SetActive(false);
        // Puts the needle at the previous step's angle, so the later animation starts from there.
        // Each step is 38 degrees down from 5: Darje 1 gives 5, Darje 3 gives -71.
        QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 5 - (Darje - 1) * 38);

        // Holds the animator trigger fired after the 350 ms wait. Only check 4 replaces it.
        string endTrigger = "Win";
        if (check == 3)
        {
            // For an ordinary step, child 1 of the result panel is shown, child 3 (the box) is
            // hidden and the panel's AudioSource is turned off.
            QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(8).GetChild(0).GetComponent<AudioSource>().enabled = false;
        }
        else if (check == 4)
        {
            endTrigger = "End";
            QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive(true);
            // Sets the four children under child 0/1 of the question group for the box view: three
            // on, one off.
            QuesGrpTrtb.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
            QuesGrpTrtb.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
            QuesGrpTrtb.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(true);
            QuesGrpTrtb.GetChild(0).GetChild(1).GetChild(3).gameObject.SetActive(false);
            QuesGrpTrtb.GetChild(8).GetChild(0).GetComponent<AudioSource>().enabled = true;
            changePrnt(12);

            // The box number is read before testRotate adds one to DvvLvtartib. That add comes
            // after StartCoroutine returns. With 4 earlier rounds, this is the 5th: (4 + 1) / 5 -
            // 1 = 0. With 9 earlier rounds the result is 1. Calling this branch in any other order
            // would shift every box by one.
            int indx = (PlayerPrefs.GetInt("DvvLvtartib", 0) + 1) / 5 - 1;

            string[] items = { "ZBvBshrbb+1", "QqKmTrtb+1_TUKmOn+1", "DsHsEnn+3_takhfff+1", "kmk", "DsHsEnn+2" };
            // The counters' starting values, as load0 reads them.
            Dictionary<string, int> przDflt = new Dictionary<string, int> { { "ZBvBshrbb", 1 }, { "DsHsEnn", 13 }, { "QqKmTrtb", 1 }, { "PpKmHzz", 3 }, { "GgKmTmm", 3 }, { "TUKmOn", 4 }, { "NTKmTw", 3 } };
            // This is the fractional part of indx/5. Scaled by 10, rounded and halved, it picks one
            // of the five entries in items. For indx 5 the fraction is 0, which gives items[0].
            float itPer = (float)indx / 5 - indx / 5;
            // Logs the round number, box index, fraction and chosen slot so the item pick can be
            // traced.
            Debug.Log("lvl:  " + (PlayerPrefs.GetInt("DvvLvtartib", 0) + 1) + "   boxNum: " + indx + "    ashaar: " + itPer + "   indx: " + (int)Math.Round(itPer * 10) / 2);
            // Traced for each box: indx 1 has fraction 0.2, so Round(2) / 2 = 1. indx 3 gives 0.6,
            // so 6 / 2 = 3, which is "kmk". indx 4 gives 8 / 2 = 4. The list repeats every five
            // boxes.
            string item = items[(int)Math.Round(itPer * 10) / 2];
            // The first box, indx 0, ignores the table and always gives one of each of two fixed
            // prizes.
            if (indx == 0)
            {
                item = "ZBvBshrbb+1_DsHsEnn+1";
            }

            // Each entry holds one or two prizes joined by '_'. Each prize is a PlayerPrefs key,
            // then '+', then the amount.
            items = item.Split('_');
            string prz1 = items[0];
            // "kmk" switches between two keys by box parity. indx 3 is odd and gives "GgKmTmm+1",
            // indx 8 is even and gives "PpKmHzz+1". Only the first prize is checked for "kmk".
            if (prz1 == "kmk")
            {
                if (indx % 2 == 0)
                    prz1 = "PpKmHzz+1";
                else
                    prz1 = "GgKmTmm+1";
            }

            // Two prizes use slots 0 and 1 of the box. A single prize uses slot 2 instead, so the
            // slots the other prize count doesn't use are hidden.
            if (items.Length > 1)
            {
                string prz2 = items[1];

                // Turns on the two-prize slots and hides the single slot.
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(true);
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(true);
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(false);
                // The icon is copied from the child of box child 4 whose name equals the prize
                // key. A key with no child of that name would make Find return null here.
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<Image>().sprite = QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(4).Find(prz1.Split('+')[0]).GetComponent<Image>().sprite;
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Text>().text = "+" + prz1.Split('+')[1];
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetChild(0).GetComponent<Image>().sprite = QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(4).Find(prz2.Split('+')[0]).GetComponent<Image>().sprite;
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetChild(1).GetComponent<Text>().text = "+" + prz2.Split('+')[1];

                // A key never set starts from load0's default.
                PlayerPrefs.SetInt(prz1.Split('+')[0], PlayerPrefs.GetInt(prz1.Split('+')[0], przDflt.GetValueOrDefault(prz1.Split('+')[0])) + int.Parse(prz1.Split('+')[1]));
                // The amount is parsed from the text after '+'. "DsHsEnn+3" with no saved key
                // gives 13 + 3 = 16. A key missing from przDflt, such as "takhfff", starts from 0
                // through GetValueOrDefault, so an unset "takhfff+1" becomes 1.
                PlayerPrefs.SetInt(prz2.Split('+')[0], PlayerPrefs.GetInt(prz2.Split('+')[0], przDflt.GetValueOrDefault(prz2.Split('+')[0])) + int.Parse(prz2.Split('+')[1]));

                // Granting the discount records the current play count. goalUiMng uses it to clear
                // the offer once more than 3 plays have passed.
                if (prz1.Split('+')[0] == "takhfff" || prz2.Split('+')[0] == "takhfff")
                {
                    PlayerPrefs.SetInt("LevelOfferShow", plyAll);
                }
            }
            else
            {
                // Single-prize layout: hides the two paired slots and shows slot 2.
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(0).gameObject.SetActive(false);
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(2).gameObject.SetActive(true);
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetChild(0).GetComponent<Image>().sprite = QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(4).Find(prz1.Split('+')[0]).GetComponent<Image>().sprite;
                QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetChild(1).GetComponent<Text>().text = "+" + prz1.Split('+')[1];

                // Same payout rule as the two-prize case, with the same defaults.
                PlayerPrefs.SetInt(prz1.Split('+')[0], PlayerPrefs.GetInt(prz1.Split('+')[0], przDflt.GetValueOrDefault(prz1.Split('+')[0])) + int.Parse(prz1.Split('+')[1]));

                if (prz1.Split('+')[0] == "takhfff")
                {
                    PlayerPrefs.SetInt("LevelOfferShow", plyAll);
                }
            }

            // Reloads the cached counters from PlayerPrefs so the rest of the game sees the prizes
            // just saved. The defaults here match the przDflt values above.
            shrbaat = PlayerPrefs.GetInt("ZBvBshrbb", 1);
            enrg = PlayerPrefs.GetInt("DsHsEnn", 13);
            KmTrtib = PlayerPrefs.GetInt("QqKmTrtb", 1);
            KmHzf = PlayerPrefs.GetInt("PpKmHzz", 3);
            KmTim = PlayerPrefs.GetInt("GgKmTmm", 3);
            itKm1 = PlayerPrefs.GetInt("TUKmOn", 4);
            itKm2 = PlayerPrefs.GetInt("NTKmTw", 3);
            itKm3 = PlayerPrefs.GetInt("HsKmThre");
        }

        // Time from the start: 2 s, then the question switches out. At 2.35 s the end trigger
        // fires, at 4.25 s the branch below runs. The check-4 path adds 1.8 s, 2.7 s, 0.7 s and 1
        // s of effects and sounds.
        yield return new WaitForSeconds(2);
        // Fires the question-change animation, plays the sound, hides the drawn line and turns on
        // effect 9. testRotate turns effect 9 off again.
        QuesGrpTrtb.GetComponent<Animator>().SetTrigger("chngQu");
        PlaySound(allaudio[10]);
        cnvs.GetComponent<GraphicRaycasterScript>().hideLine();
        Effcts.GetChild(9).gameObject.SetActive(true);

        yield return new WaitForSeconds(350f / 1000);
        // The answer uses "Win" for check 2 and 3, and "End" only for a full gauge.
        QuesGrpTrtb.GetComponent<Animator>().SetTrigger(endTrigger);
        // Shows the result panel's first child again after the end trigger.
        QuesGrpTrtb.GetChild(8).GetChild(0).gameObject.SetActive(true);

        // Clears child 2 of every answer entry under question-group child 2 before the next view.
        for (int i = 0; i < QuesGrpTrtb.GetChild(2).childCount; i++)
        {
            QuesGrpTrtb.GetChild(2).GetChild(i).GetChild(2).gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(1.9f);
        // The same sound plays at 4.25 s for every check value.
        PlaySound(allaudio[5]);
        // check 2 moves on to the next question. Values 3 and 4 animate the love gauge instead.
        if (check == 2)
        {
            // Shows the next question 0.15 s before SlctQuTartibi fills it, then hides the first
            // child of wnPr.
            QuesGrpTrtb.GetComponent<Animator>().SetTrigger("QuShow");
            yield return new WaitForSeconds(0.15f);
            SlctQuTartibi();
            wnPr.GetChild(0).gameObject.SetActive(false);
            PlaySound(allaudio[10]);
        }
        else if (check >= 3)
        {
            // Sets the start and target angles for one 38-degree step and raises strtRotat. For
            // the fifth step, Darje 5 goes from -147 to -185. The needle is set to the start angle
            // right away.
            curValue = 5 - ((Darje - 1) * 38);
            valueHadaf = 5 - (Darje * 38);
            strtRotat = true;
            QuesGrpTrtb.GetChild(8).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, curValue);

            if (check == 3)
            {
                // An ordinary step only plays a sound 1.8 s after the gauge starts.
                yield return new WaitForSeconds(1.8f);
                PlaySound(allaudio[40]);
            }
            else if (check == 4)
            {
                yield return new WaitForSeconds(1.8f);
                // On a full gauge both character animators get the same trigger. Then effect 2
                // starts at 2.7 s, followed by two sounds.
                hooshi.GetComponent<Animator>().SetTrigger("AbMive");
                akrm.GetComponent<Animator>().SetTrigger("AbMive");

                yield return new WaitForSeconds(2.7f);
                Effcts.GetChild(2).gameObject.SetActive(true);
                PlaySound(allaudio[5]);

                yield return new WaitForSeconds(0.7f);
                PlaySound(allaudio[3]);
                yield return new WaitForSeconds(1);
                PlaySound(allaudio[3]);
            }
        }
    }

    /// <summary>
    /// Starts the answer sequence for one more gauge step. end is not read.
    /// </summary>
    public void testRotate(bool end)
    {
        // Hides the panels and effects the previous sequence left on. This must happen before the
        // coroutine turns panel 8 back on.
        QuesGrpTrtb.GetChild(5).GetChild(0).gameObject.SetActive(false);
        QuesGrpTrtb.GetChild(8).gameObject.SetActive(false);
        QuesGrpTrtb.GetChild(8).GetChild(0).gameObject.SetActive(false);
        Effcts.GetChild(9).gameObject.SetActive(false);
        Effcts.GetChild(2).gameObject.SetActive(false);

        // Five steps fill the gauge. The fifth step opens the reward box (check 4) and wraps the
        // count to 0.
        darajEshq++;
        // The step number reaches the coroutine by value, so a full gauge still passes 5 even
        // though darajEshq is reset to 0 on the next line.
        if (darajEshq >= 5)
        {
            StartCoroutine(CorrectAnsTartib(4, 2, darajEshq));
            darajEshq = 0;
        }
        else
            StartCoroutine(CorrectAnsTartib(3, 2, darajEshq));

        // Saves the wrapped step (0 after a box) and adds one to the round count. The count rises
        // after the coroutine has already read it, which the box numbering depends on.
        PlayerPrefs.SetInt("DvvDRJtartib", darajEshq);
        PlayerPrefs.SetInt("DvvLvtartib", PlayerPrefs.GetInt("DvvLvtartib", 0) + 1);
    }

    /// <summary>
    /// Rebuilds the goal screen. It sets state to 0, shows tutorial hints, tick marks, the cafe
    /// button, the offer badges and the warning gauge, then starts the menu music when needed.
    /// </summary>
    void goalUiMng()
    {
        state = 0;

        // Help steps 11–13 and 19–21 run HlpMngr. Steps 12 and 13 then open item group 0, and
        // steps 20 and 21 open group 1.
        if ((hlpNm >= 11 && hlpNm <= 13) || (hlpNm >= 19 && hlpNm <= 21))
        {
            HlpMngr();
            if (hlpNm < 2)
            {
                GoalGrp.GetChild(3).gameObject.SetActive(false);
            }
            else if (hlpNm == 12 || hlpNm == 13)
            {
                opnItems(0);
            }
            else if (hlpNm == 20 || hlpNm == 21)
            {
                opnItems(1);
            }
        }
        else if (hlpNmTrtib == 100 && PlayerPrefs.GetInt("DvvNmtartib", 0) >= 3)
        {
            // Cafe hints 100 and 101 appear once at least 3 rounds are counted, ahead of the
            // 5-round unlock checked further down. Both point at the cafe button, child 3 of goal
            // panel 0.
            showHlp(100, true, new Vector2(GoalGrp.GetChild(0).GetChild(3).position.x - 1, GoalGrp.GetChild(0).GetChild(3).position.y), "کافه عشق:\nبرای ورود به این بخش باید 5 دور بازی کنی (مهم نیست اون 5 دور رو ببری یا ببازی)", true, true, new Vector2(GoalGrp.GetChild(0).GetChild(3).position.x - 0.3f, GoalGrp.GetChild(0).GetChild(3).position.y), 180, "FlashMv");
        }
        else if (hlpNmTrtib == 101 && PlayerPrefs.GetInt("DvvNmtartib", 0) >= 3)
        {
            showHlp(101, true, new Vector2(GoalGrp.GetChild(0).GetChild(3).position.x - 1, GoalGrp.GetChild(0).GetChild(3).position.y), "با برنده شدن مراحل کافه عشق، درجه عشق پر میشه و »صندوق جوایز عشق« باز میشه", true, true, new Vector2(GoalGrp.GetChild(0).GetChild(3).position.x - 0.3f, GoalGrp.GetChild(0).GetChild(3).position.y), 180, "FlashMv");
        }

        GoalGrp.gameObject.SetActive(true);
        QuesGrp.gameObject.SetActive(false);
        familyGrp.GetComponent<Animator>().SetTrigger("ZoomIn");

        // While levels remain, the day label is set. A new gain in lastlvl over beforlv is
        // animated. Otherwise the ticks are only redrawn.
        if (lvl < numLvs)
        {
            GoalGrp.GetChild(0).GetChild(2).GetChild(1).GetComponentInChildren<Text>().text = Fa.faConvert("روز " + Famil.getDay(lvl));
            if (beforlv < lastlvl)
            {
                delayShwTik = 1.5f;
                // Ticks up to the old level. The marker (slot 60) is moved to slot beforlv, then
                // the effect and particles play for the newly reached level.
                for (int i = 0; i < beforlv; i++)
                {
                    GoalGrp.GetChild(0).GetChild(1).GetChild(i).GetChild(1).gameObject.SetActive(true);
                }

                GoalGrp.GetChild(0).GetChild(1).GetChild(60).gameObject.SetActive(true);
                GoalGrp.GetChild(0).GetChild(1).GetChild(60).GetChild(1).position = new Vector2(GoalGrp.GetChild(0).GetChild(1).GetChild(beforlv).position.x, GoalGrp.GetChild(0).GetChild(1).GetChild(beforlv).GetChild(1).position.y);

                chlshEffctChallng(delayShwTik);
                GameObject.Find("EndEff").transform.GetChild(4).gameObject.SetActive(true);
                GameObject.Find("EndEff").transform.GetChild(4).GetComponent<ParticleSystem>().Play();

                // Saving beforlv = lastlvl makes the next visit take the plain branch until
                // lastlvl rises again.
                beforlv = lastlvl;
                PlayerPrefs.SetInt("yWhbefl", beforlv);
                PlaySound(allaudio[5]);
            }
            else
            {
                delayShwTik = 1;
                for (int i = 0; i < lastlvl; i++)
                {
                    GoalGrp.GetChild(0).GetChild(1).GetChild(i).GetChild(1).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // Past the last level, every tick except the final slot is drawn, and the marker is
            // placed at beforlv as in the gain case.
            delayShwTik = 1.5f;
            for (int i = 0; i < numLvs - 1; i++)
            {
                GoalGrp.GetChild(0).GetChild(1).GetChild(i).GetChild(1).gameObject.SetActive(true);
            }

            GoalGrp.GetChild(0).GetChild(1).GetChild(60).gameObject.SetActive(true);
            GoalGrp.GetChild(0).GetChild(1).GetChild(60).GetChild(1).position = new Vector2(GoalGrp.GetChild(0).GetChild(1).GetChild(beforlv).position.x, GoalGrp.GetChild(0).GetChild(1).GetChild(beforlv).GetChild(1).position.y);

            chlshEffctChallng(delayShwTik);
            GameObject.Find("EndEff").transform.GetChild(4).gameObject.SetActive(true);
            GameObject.Find("EndEff").transform.GetChild(4).GetComponent<ParticleSystem>().Play();

            beforlv = lastlvl;
            PlayerPrefs.SetInt("yWhbefl", beforlv);

        }

        chkEnrgy();
        // Builds the goal line from numLvs and the name for fsl, converted with Fa.faConvert.
        GoalGrp.GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = Fa.faConvert("در " + numLvs + " روز باید " + Famil.getName(fsl) + " رو راضی کنیم");
        GoalGrp.GetChild(3).GetComponentInChildren<Text>().text = "" + (xRvC - 10);

        // The offer badge stays visible for 3 plays after the grant. Granted at plyAll 10, it is
        // still shown at 13 and cleared on a visit at 14.
        if (PlayerPrefs.GetInt("takhfff", 0)>0)
        {
            GoalGrp.GetChild(3).GetChild(4).gameObject.SetActive(true);
            if (plyAll - PlayerPrefs.GetInt("LevelOfferShow", 0) > 3)
            {                
                PlayerPrefs.SetInt("takhfff", 0);
                PlayerPrefs.SetInt("LevelOfferShow", 0);
                GoalGrp.GetChild(3).GetChild(4).gameObject.SetActive(false);
            }
        }

        // The "_3" offer follows the same 3-play rule, using its own keys and badge (child 9).
        if (PlayerPrefs.GetInt("takhfff_3", 0) > 0)
        {
            GoalGrp.GetChild(9).gameObject.SetActive(true);
            if (plyAll - PlayerPrefs.GetInt("LevelOfferShow_3", 0) > 3)
            {
                PlayerPrefs.SetInt("takhfff_3", 0);
                PlayerPrefs.SetInt("LevelOfferShow_3", 0);
                GoalGrp.GetChild(9).gameObject.SetActive(false);
            }
        }


        // The cafe button exists only when fsl is above 0. It shows the round count and is
        // unlocked at 5 counted rounds.
        if (fsl > 0)
        {
            GoalGrp.GetChild(0).GetChild(3).gameObject.SetActive(true);
            GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(5).GetComponent<Text>().text = PlayerPrefs.GetInt("DvvLvtartib", 0) + "";
            if (PlayerPrefs.GetInt("DvvNmtartib", 0) >= 5)
            {
                // Unlocked style: green colors, label moved to y -42, gauge animator on. Locked
                // style: shows "n / 5" at y -48 with the animator off.
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetComponent<Text>().text = Fa.faConvert("ورود");
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(true);
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Image>().color = sabz;
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetComponent<Text>().color = sabzTire;
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -42);
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(4).GetComponent<Animator>().enabled = true;
            }
            else
            {
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("DvvNmtartib", 0) + " / 5";
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(false);
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Image>().color = banfshTire;
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetComponent<Text>().color = Color.white;
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -48);
                GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(4).GetComponent<Animator>().enabled = false;
            }

            // Uses the same scale as CorrectAnsTartib: darajEshq 0 gives 5 degrees, 2 gives -71.
            GoalGrp.GetChild(0).GetChild(3).GetChild(0).GetChild(4).GetChild(0).GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 5 - darajEshq * 38);
        }

        // Resets the warning markers and animators on both copies of the gauge (goal panel and
        // booster dialog) before dama sets them again.
        GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(0).gameObject.SetActive(false);
        BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(false);
        GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetComponent<Animator>().enabled = false;
        BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Animator>().enabled = false;

        // Three dama steps fill the bar: 1 gives 0.33, 3 gives 0.99. Higher values go above 1.
        GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = dama * 0.33f;
        BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = dama * 0.33f;
        angosht.SetActive(false);

        // dama 0 is green, 1 and 2 are orange (naranj), and 3 or more is red. Red also turns on
        // the marker and the animators. Each state copies one of three icon sprites kept under
        // child 2.
        if (dama == 0)
        {
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().sprite;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().sprite;
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(1).GetComponent<Image>().color = Color.green;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Image>().color = Color.green;
        }
        else if (dama == 1 || dama == 2)
        {
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().sprite;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().sprite;
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(1).GetComponent<Image>().color = naranj;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Image>().color = naranj;
        }
        else if (dama >= 3)
        {
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(3).GetComponent<Image>().sprite;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetChild(3).GetComponent<Image>().sprite;
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(1).GetComponent<Image>().color = Color.red;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<Image>().color = Color.red;
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetChild(0).gameObject.SetActive(true);
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(true);
            GoalGrp.GetChild(0).GetChild(2).GetChild(0).GetComponent<Animator>().enabled = true;
            BoostrDlg.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Animator>().enabled = true;

            // With fsl 2, the hand pointer is moved into the booster dialog at (199, 27). The
            // false argument to SetParent keeps its local layout rather than its world position.
            if (fsl == 2)
            {
                angosht.transform.SetParent(BoostrDlg.transform.GetChild(0), false);
                angosht.GetComponent<RectTransform>().anchoredPosition = new Vector2(199, 27);
                angosht.SetActive(true);
            }

            // Stores the angry trigger name in familTrigrTmp as well as firing it on FamilCurrnt.
            familTrigrTmp = "Famil_Angry";
            FamilCurrnt.GetComponent<Animator>().SetTrigger("Famil_Angry");

        }

        CheckVdEnable();

        // With sound 0, the menu music starts only if the current clip is clip 13, clip 14 or
        // none, so music already playing is not restarted. Any other sound value clears the clip.
        if (sound == 0)
        {
            if (audSource.clip == allaudio[13] || audSource.clip == allaudio[14] || audSource.clip == null)
            {
                audSource.clip = allaudio[0];
                audSource.Play();
            }
        }
        else
            audSource.clip = null;
    }
}
