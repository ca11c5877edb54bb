/*
 * Ends a question round. shwAnsEnd applies the result of the last answer: chance loss, combo and
 * bar resets, highlighting the correct choice, and per-question statistics. It then picks a win, a
 * loss with a paid continue offer, or a plain loss. The continue dialog's decline button leads to
 * notExtra, which either shows a second confirm stage or builds the failure screen. yesExtra
 * charges coins and grants the AddChnc and Addtm values that shwAnsEnd computes, so shwAnsEnd must
 * run before it.
 */
using System;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Text;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public partial class GameManagerScript : MonoBehaviour {
	
	/// <summary>
	/// Runs once the answer has been revealed. falseSlc decides the path: 1 only sets quesSet and
	/// plays a sound. 0 also costs a chance and breaks the combo. 2 also costs a chance, but it
	/// plays the effect on the correct block and calls Goal_Managr.
	/// </summary>
	void shwAnsEnd(){
		// Clears the clip so no earlier question audio is left on the shared source.
		audSource.clip = null;
		// Every falseSlc except 1 enters here, including 2, so that case also loses one chance.
		if (falseSlc != 1) {//اشتباه زدی!
			chance -= 1;
			frstGr.GetChild (1).GetComponent<Text> ().text = "" + chance;
			QuesGrp.GetChild (3).gameObject.SetActive (true);	
			angosht.SetActive (false);
			QuesGrp.GetChild (3).GetChild (0).GetComponentInChildren<Image> ().color = ErrColor;
			QuesGrp.GetChild (
				3).GetChild (0).GetComponentInChildren<Text> ().text = AnsErr;
			QuesGrp.GetChild (4).GetChild (3).GetComponent<Animator> ().enabled = false;
			QuesGrp.GetChild (4).GetChild (3).GetChild (3).GetComponent<Text> ().text = "";				

			// Once the KmHzf or KmTim counts are used up, this turns on the extra child under that
			// helper's button.
			if ( KmHzf <= 0 ){ kmkHaa.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true); }
			if ( KmTim <= 0 ){ kmkHaa.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true); }

			// Inside this branch falseSlc is already not 1, so this block runs only for 0 or lower
			// values.
			if (falseSlc <= 1) {
				//---
				if (currntDst != "جورچین") {
					// EndDly is read later by both the next-question Invoke and the EndDlogs
					// coroutine. The "جورچین" destination waits one second longer.
					EndDly = 2f;
				} else {
					EndDly = 3f;
				}
				Effcts.GetChild (7).gameObject.SetActive (true);
				// combo separation
				if (separCombo && combo >= 3) {// test ya aslan
					// With separation on and a streak of three or more, combo is kept. The
					// separation animation plays, and the next question waits one extra second.
					QuesGrp.GetChild (2).GetChild (4).GetChild (3).GetComponent<Animator> ().SetTrigger ("Run_Separ");
					PlaySound (allaudio [37]); // sound
					Invoke ("showNextQuDlg", EndDly + 1f);
				} else {
					combo = 0;
					// A key day needs the whole streak again, then the lock.
					if (gameType == "key_Lock" && !readyToWin) { needQuToWn = 1 + comboStreakMax; }
					Invoke ("showNextQuDlg", EndDly);
				}
				//--
				for (int cb = 0; cb < QuesGrp.GetChild (2).GetChild (3).childCount - 1; cb++) {
					if (cb < combo) {
						QuesGrp.GetChild (2).GetChild (3).GetChild (cb).gameObject.SetActive (true);
					} else {
						QuesGrp.GetChild (2).GetChild (3).GetChild (cb).gameObject.SetActive (false);
					}
				}
				//complete bar
					if (gameType == "Muuuusahk") {
						// curValue keeps the old fill fraction and valueHadaf becomes 0. A
						// negative AdderFill with startFill then drains the bar. Example:
						// comboTimMax 4 and comboTimAll 3 give curValue 0.75, a target of 0, and
						// needQuToWn 4.
						curValue = comboTimAll * (1f / comboTimMax);
						comboTimAll = 0;
						valueHadaf = comboTimAll * (1f / comboTimMax);
						AdderFill = -AdderFillConst;
						startFill = 10;
						// comboTimMax equal to 4 selects the first bar layout and the matching
						// dialog bar. Any other value selects the second one.
						if (comboTimMax == 4) {
							TempObjectFillr = QuesGrp.GetChild (4).GetChild (4).GetChild (1).GetChild (0).GetChild (0).GetComponent<Image> ();
							FrstDlog.GetChild (0).GetChild (3).GetChild (0).GetChild (2).GetChild (2).GetChild (0).GetChild (0).GetComponent<Image> ().fillAmount = valueHadaf;
						} else {
							TempObjectFillr = QuesGrp.GetChild (4).GetChild (4).GetChild (1).GetChild (1).GetChild (0).GetComponent<Image> ();
							FrstDlog.GetChild (0).GetChild (3).GetChild (0).GetChild (2).GetChild (2).GetChild (1).GetChild (0).GetComponent<Image> ().fillAmount = valueHadaf;
						}
						// comboTimAll was just set to 0, so this always gives the full comboTimMax
						// again.
						needQuToWn = (comboTimMax - comboTimAll);
						FrstDlog.GetChild(0).GetChild(3).GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>().text = needQuToWn + "";
					}
				// kansel kamel bodan showo bad az ans msh
				QuesGrp.GetChild (3).GetChild (0).gameObject.SetActive (true);
				QuesGrp.GetChild (7).gameObject.SetActive (false);
				// The trigger is only set when that state is not already playing, so the angry
				// animation does not restart on every miss.
				if (!akrm.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("akrm_Majls_Naraht")) {
					akrm.GetComponent<Animator> ().SetTrigger ("MajlesAngry");
				}
				//----
			}
			// Only counts rounds where falseSlc is not 1.
			ansredNum+=1;
			// ansHa jvb nrsid
			for (int g = TedadBlock - 1; g >= 0; g--) {
				
				quesSet = 2;
				if (currntDst != "جورچین") {
					// A block is matched by its visible text equal to correct. Several blocks with
					// the same text would all turn green.
					if (AnsPrnt.GetChild (g).GetComponentInChildren<Text> ().text == correct) {
						
						AnsPrnt.GetChild (g).GetChild (0).GetComponent<Image> ().color = sabz;
						AnsPrnt.GetChild (g).GetChild (1).GetComponent<Image> ().color = sabz;
						// Only falseSlc 2 plays the success effect at the block and reports it
						// with Goal_Managr.
						if (falseSlc == 2) {
							Effcts.GetChild (6).gameObject.SetActive (true);
							Effcts.GetChild (6).position = AnsPrnt.GetChild (g).position;
							if (niro_QuAns1 == currntDst || niro_QuAns2 == currntDst) {
								Effcts.GetChild (6).GetChild (0).GetChild (0).gameObject.SetActive (true);
							}
							Goal_Managr (false,g);
						} else if (ErrColor == zardd) { // zard
							AnsPrnt.GetChild (g).GetChild (0).GetComponent<Image> ().color = zardd;
							AnsPrnt.GetChild (g).GetChild (1).GetComponent<Image> ().color = zardd;
							PlaySound (allaudio [4]); // sound
						}
					}
				} else {
					// For "جورچین" the correct blocks are listed in AnsIndx as index strings. The
					// goal only counts the block at touchedIndx.
					if (currntDst == "جورچین" && Array.IndexOf (AnsIndx, g.ToString ()) >= 0) {
						AnsPrnt.GetChild (g).GetComponent<Image> ().color = sabz;
						if (falseSlc == 2 && g == touchedIndx) {
							Effcts.GetChild (6).gameObject.SetActive (true);
							Effcts.GetChild (6).position = AnsPrnt.GetChild (g).position;
							if (niro_QuAns1 == currntDst || niro_QuAns2 == currntDst) {
								Effcts.GetChild (6).GetChild (0).GetChild (0).gameObject.SetActive (true);
							}
							Goal_Managr (false,g);
						}else if( ErrColor == zardd){ 
							AnsPrnt.GetChild (g).GetComponent<Image> ().color = zardd;
							PlaySound (allaudio [4]); // sound
						}
					}
				}
			}
			// update sawalat
			if (currntDst != "جورچین") {//sot nashode
				// Statistics are skipped for "جورچین". Otherwise the question number is recorded
				// with flag 0 for falseSlc 0 or 1 and flag 1 for falseSlc 2.
				if (falseSlc <= 1) {
					db.increaseCountQu (QuesDetail.Num, 0);// sot shode
				} else {
					db.increaseCountQu (QuesDetail.Num, 1);// ghalat
				}
			}
		} else {
			//slct 1 bar
			quesSet = 2;
			PlaySound (allaudio [4]); // sound
		}
		// Clears the last-five-seconds and halfway flags so the timer warnings can fire again in
		// the next round or after a continue.
		last5_Sec = false;
		middle_Sec = false;
		/////////////////////////////////////////////////////////////////
		if (goalDone) {
			// win
			gmEnd = true;
			PlayerPrefs.SetString ("SttMozSW", "");
			// A win without any paid continue adds 0.5 to plyFail for six or more kmkCounter, or
			// 0.25 for three to five, and stores it under SrvNmBkh.
			if (useExtra == 0 && kmkCounter >= 6) {//6 kmk
				plyFail += 0.5f;
				PlayerPrefs.SetFloat ("SrvNmBkh",plyFail);
			}else if( useExtra == 0 && kmkCounter >= 3){//3kmk
				plyFail += 0.25f;
				PlayerPrefs.SetFloat ("SrvNmBkh",plyFail);
			}
			chkWnChhh ();
			QuesGrp.GetChild (4).GetChild (3).GetComponent<Animator> ().enabled = false;
			QuesGrp.GetChild (4).GetChild (3).GetChild (3).GetComponent<Text> ().text = "";				
			// Runs only when fsl is above 0. It triggers on the last level, or on every fifth
			// level while the stored SrvUpdtBfr (default 1) is below lastfsl.
			if(fsl > 0 && ((lvl >= numLvs) || (lvl % 5 == 0 && PlayerPrefs.GetInt("SrvUpdtBfr",1) < lastfsl))){
				DvGftAndSndDt ();
			}

		} else if (chance <= 0 || tmer <= 0) {
			// if lose
			PlayerPrefs.SetString ("SttMozSW", "");
			QuesGrp.GetChild (4).GetChild (3).GetComponent<Animator> ().enabled = false;
			QuesGrp.GetChild (4).GetChild (3).GetChild (3).GetComponent<Text> ().text = "";				
			// && binds tighter than ||. A continue is offered when fewer than three were used, the
			// remaining target fits in the question list, and fsl is at least 1. It is also
			// offered when none were used and fsl is 0.
			if (useExtra < 3 && needQuToWn <= db.getQuesList ().Count && fsl >= 1 || useExtra == 0 && fsl == 0) {
				// state 102 marks the continue offer. The decline button is rewired to
				// notExtra(true) so a first refusal can go through the confirm stage.
				state = 102;//endgame
				gmEnd = true;
				StartCoroutine (
					EndDlogs (EndDly, false, false,true,"Stress","Forsat"));
				
				FrstDlog.GetChild (0).GetChild (5).gameObject.SetActive (false);
				FrstDlog.GetChild (0).GetChild (3).gameObject.SetActive (true);
				FrstDlog.GetChild (0).GetChild (0).GetChild (2).GetComponent<Button>().interactable = true;
				FrstDlog.GetChild (0).GetChild (0).GetChild (2).GetComponent<Button> ().onClick.RemoveAllListeners ();
				FrstDlog.GetChild (0).GetChild (0).GetChild (2).GetComponent<Button> ().onClick.AddListener (() => {
					notExtra (true);
				});
				FrstDlog.GetChild(0).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-57,-167);
				// Shows ten fewer coins than stored. This matches yesExtra, which requires ten
				// more than each price.
				FrstDlog.GetChild(1).GetComponentInChildren<Text>().text = "" + (xRvC-10);
				FrstDlog.GetChild (0).GetChild (1).GetChild(0).GetComponent<Button>().interactable = true;
				// Both branches hide the same child, so dama does not change this element.
				if (dama < 3) {
					FrstDlog.GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetChild (1).gameObject.SetActive (false);
				} else {
					FrstDlog.GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetChild (1).gameObject.SetActive (false);
				}
				if (useExtra == 0) {// baad az 1 bar			
					// The price labels 600, 800 and 1200 match the amounts yesExtra deducts for
					// useExtra 0, 1 and 2.
					FrstDlog.GetChild (0).GetChild (1).GetChild(0).GetComponentInChildren<Text> ().text =System.Collections.Fa.faConvert("ادامه بازی600       ");
                    if (fsl > 0)
                    {
                        // When the first continue is offered in "Mamooli", plyFail grows by how
                        // close the player came. For example, trueAns 9 of goalAns 10 gives 0.9
                        // and adds 0.6. A kmkCounter above 3 always adds 1.
                        if (gameType == "Mamooli")
                        {
                            if (kmkCounter > 3)
                            {
                                plyFail += 1;
                            }
                            else if (((float)trueAns / (float)goalAns) >= 0.9f)
                            {
                                plyFail += 0.6f;
                            }
                            else if (((float)trueAns / (float)goalAns) >= 0.8f)
                            {
                                plyFail += 0.8f;
                            }
                            else
                            {
                                plyFail += 1;
                            }
                            PlayerPrefs.SetInt("SrvNmBkh_Mamol", PlayerPrefs.GetInt("SrvNmBkh_Mamol", 0) + 1);
                        }
                        else
                        {
                            // Other game types always add 1 and bump a per-type counter. Types not
                            // listed only change plyFail.
                            plyFail += 1;
                            if (gameType == "key_Lock")
                            {
                                PlayerPrefs.SetInt("SrvNmBkh_Keyyy", PlayerPrefs.GetInt("SrvNmBkh_Keyyy", 0) + 1);
                            }
                            else if (gameType == "Muuuusahk")
                            {
                                PlayerPrefs.SetInt("SrvNmBkh_Moosh", PlayerPrefs.GetInt("SrvNmBkh_Moosh", 0) + 1);
                            }
                            else if (gameType == "Saat_Shen")
                            {
                                PlayerPrefs.SetInt("SrvNmBkh_Sat", PlayerPrefs.GetInt("SrvNmBkh_Sat", 0) + 1);
                            }
                        }
                        PlayerPrefs.SetFloat("SrvNmBkh", plyFail);
                    }
                    else
                    {
                        // With fsl 0 only a separate counter is raised, and plyFail is left
                        // unchanged.
                        PlayerPrefs.SetInt("SrvNmBkhFs1", PlayerPrefs.GetInt("SrvNmBkhFs1", 0) + 1);
                    }
                } else if (useExtra == 1) {// baad az 2 bar								
					FrstDlog.GetChild (0).GetChild (1).GetChild(0).GetComponentInChildren<Text> ().text =System.Collections.Fa.faConvert("ادامه بازی800       ");
				} else {// baad az 3 bar								
					FrstDlog.GetChild (0).GetChild (1).GetChild(0).GetComponentInChildren<Text> ().text =System.Collections.Fa.faConvert("ادامه بازی1200       ");
				}

				// dovomin stage
				Addtm = 0;
				AddChnc = 0;
				// The chances the player still holds count toward the target first. needQuToWn may
				// go to zero or below here.
				needQuToWn -= chance;
				// Each question is worth 8 seconds. Example of a timeout: chance 2 and need 3
				// leave need 1, giving AddChnc 1 and Addtm 8 + 16 = 24.
				if (tmer <= 0 && needQuToWn <= 1) {
				//---
					Addtm = chance * 8;
					if(needQuToWn > 0){
						AddChnc = 1;
						Addtm = 8 + (chance * 8);
					}
				//---
				} else if (needQuToWn <= 2) {
				//---
					AddChnc = 2;
					// The seconds still on the clock are truncated and subtracted. Example: need
					// 2, chance 0 and tmer 5.7 give AddChnc 2 and Addtm 11.
					Addtm = 16 + (chance * 8) - ((int)tmer);

				} else if (needQuToWn > 2) {// chandta mande ro barash bede
					// Example: need 5, chance 0 and tmer 12.7 give AddChnc 5 and Addtm 40 + 0 - 12
					// = 28.
					AddChnc = needQuToWn;
					Addtm = (needQuToWn * 8) + (chance * 8) - ((int)tmer);
				}
				//--
				if (tmer <= 0) {// vaghti tmam shod
					FrstDlog.GetChild (0).GetChild (0).GetComponentInChildren<Text> ().text =System.Collections.Fa.faConvert("اتمام زمان");
					// After a timeout with questions still owed, both the question and time
					// bonuses are shown.
					if(AddChnc > 0)	{//chandta mir
						FrstDlog.GetChild (0).GetChild (1).GetChild (3).GetChild (0).GetComponentInChildren<Text> ().text = "+" + AddChnc;
						FrstDlog.GetChild (0).GetChild (1).GetChild (3).GetChild (1).GetComponentInChildren<Text> ().text = "+" + Addtm;
						FrstDlog.GetChild(0).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-167);
						FrstDlog.GetChild (0).GetChild (1).GetChild (4).GetComponent<Text>().text = System.Collections.Fa.faConvert("سوال               زمان ");
						FrstDlog.GetChild (0).GetChild (4).GetComponent<Text> ().text =System.Collections.Fa.faConvert("سوال و زمان اضافه بگیر...");
						FrstDlog.GetChild (0).GetChild (1).GetChild (1).gameObject.SetActive (false);
						FrstDlog.GetChild (0).GetChild (1).GetChild (2).gameObject.SetActive (false);
						FrstDlog.GetChild (0).GetChild (1).GetChild (3).gameObject.SetActive (true);
					}else{//fagt 1 dur
						// With no questions owed, only time is offered, recomputed as 8 seconds
						// per remaining chance.
						Addtm = chance * 8;
						FrstDlog.GetChild (0).GetChild (1).GetChild (4).GetComponent<Text> ().text = System.Collections.Fa.faConvert("زمان");
						FrstDlog.GetChild (0).GetChild (4).GetComponent<Text> ().text = System.Collections.Fa.faConvert("زمان اضافه بگیر...");
						FrstDlog.GetChild (0).GetChild (1).GetChild (1).gameObject.SetActive (false);
						FrstDlog.GetChild (0).GetChild (1).GetChild (2).gameObject.SetActive (true);
						FrstDlog.GetChild (0).GetChild (1).GetChild (3).gameObject.SetActive (false);
						FrstDlog.GetChild (0).GetChild (1).GetChild (2).GetComponentInChildren<Text> ().text = "+" + Addtm;
					}
				} else {//vaghti sawal tmaam nashode and tmr hasti
					FrstDlog.GetChild (0).GetChild (0).GetComponentInChildren<Text> ().text = System.Collections.Fa.faConvert("اتمام سوال");
					// The time bonus is shown only when the clock holds less than 8 seconds per
					// granted question. In the example above, 12.7 < 40 shows both +5 and +28.
					if (tmer < AddChnc * 8) {//tmr kmtr az sawalatran
						FrstDlog.GetChild(0).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-167);
						FrstDlog.GetChild (0).GetChild (1).GetChild(4).GetComponent<Text>().text = System.Collections.Fa.faConvert("سوال               زمان ");
						FrstDlog.GetChild (0).GetChild (4).GetComponent<Text> ().text =System.Collections.Fa.faConvert("سوال و زمان اضافه بگیر...");
						FrstDlog.GetChild (0).GetChild (1).GetChild (1).gameObject.SetActive (false);
						FrstDlog.GetChild (0).GetChild (1).GetChild (2).gameObject.SetActive (false);
						FrstDlog.GetChild (0).GetChild (1).GetChild (3).gameObject.SetActive (true);
						FrstDlog.GetChild (0).GetChild (1).GetChild (3).GetChild (0).GetComponentInChildren<Text> ().text = "+" + AddChnc;
						FrstDlog.GetChild (0).GetChild (1).GetChild (3).GetChild (1).GetComponentInChildren<Text> ().text = "+" + Addtm;
					} else {//faqt sawal ra bgir
						// Only questions are offered, so yesExtra adds no time.
						Addtm = 0;
						FrstDlog.GetChild (0).GetChild (1).GetChild (4).GetComponent<Text> ().text = System.Collections.Fa.faConvert("سوال");
						FrstDlog.GetChild (0).GetChild (4).GetComponent<Text> ().text =System.Collections.Fa.faConvert("سوال اضافه بگیر...");
						FrstDlog.GetChild (0).GetChild (1).GetChild (1).gameObject.SetActive (true);
						FrstDlog.GetChild (0).GetChild (1).GetChild (2).gameObject.SetActive (false);
						FrstDlog.GetChild (0).GetChild (1).GetChild (3).gameObject.SetActive (false);
						FrstDlog.GetChild (0).GetChild (1).GetChild (1).GetComponentInChildren<Text> ().text = "+" + AddChnc;

					}
				}
				// Shows how many correct answers are still missing toward goalAns.
				FrstDlog.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (1).GetComponent<Text> ().text = "" + (goalAns - trueAns);
			} else {
				gmEnd = true;
				// No continue is possible, so the round ends straight into the failure path.
				notExtra (false);
			}
		}
	}


    /// <summary>
    /// Handles a declined continue. With DlogFirst true and at least one offer item listed, it
    /// shows an "are you sure" stage whose button calls notExtra(false). Otherwise it ends the day
    /// as a failure.
    /// </summary>
    public void notExtra(bool DlogFirst)
    {
		PlaySound(allaudio[10]);
        string frstLastt = PlayerPrefs.GetString("lastShwFrstt");
        // The name of the last offer item in the dialog list replaces the saved lastShwFrstt
        // value. With an empty list, the saved value is passed on.
        if (FrstDlog.GetChild(0).GetChild(5).GetChild(0).childCount > 0)
        {
            frstLastt = FrstDlog.GetChild(0).GetChild(5).GetChild(0).GetChild(FrstDlog.GetChild(0).GetChild(5).GetChild(0).childCount - 1).name;
            PlayerPrefs.SetString("lastShwFrstt", frstLastt);
        }
        for (int ch = challngList.Count - 1; ch >= 0; ch--)
        {
            // Every challenge is updated from last to first. The topic pair is built from mozuat
            // at mozu1 and mozu2 offset by 65, joined with "+".
            challngList[ch].GetComponent<Challengs>().CreatOrUpdateForsat(FrstDlog.GetChild(0).GetChild(5).GetChild(0), frstLastt, gameType, mozuat[mozu1 - 65] + "+" + mozuat[mozu2 - 65]);
        }
        if (DlogFirst && FrstDlog.GetChild(0).GetChild(5).GetChild(0).childCount > 0)
        {
            // Replays the dialog with no delay and swaps panel 3 for the offer list in panel 5.
            StartCoroutine(EndDlogs(0, false, false, true, "Stress", "Forsat"));
            FrstDlog.GetChild(0).GetChild(3).gameObject.SetActive(false);
            FrstDlog.GetChild(0).GetChild(5).gameObject.SetActive(true);
            FrstDlog.GetChild(0).GetChild(0).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
            FrstDlog.GetChild(0).GetChild(0).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                notExtra(false);
            });
            FrstDlog.GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = System.Collections.Fa.faConvert("مطمئنی؟!!");
            PlaySound(allaudio[4]);
        }
        else
        {
            // Final failure: the dialog buttons are disabled so neither continue nor decline can
            // be pressed again while EndDlogs runs.
            state = 1;//endgame
            StartCoroutine(EndDlogs(EndDly, false, true, false, "Depress", "Fail"));
            FrstDlog.GetChild(0).GetChild(1).GetChild(0).GetComponent<Button>().interactable = false;
            FrstDlog.GetChild(0).GetChild(0).GetChild(2).GetComponent<Button>().interactable = false;
            QuesGrp.GetChild(3).gameObject.SetActive(false);
            QuesGrp.GetChild(7).gameObject.SetActive(false);
            wnPr.GetChild(0).GetChild(1).GetChild(4).GetComponentInChildren<Text>().text = System.Collections.Fa.faConvert("تکرار روز" + (lvl + 1) + "  ");
            wnPr.GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "" + enrg;
            wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(false);
            wnPr.GetChild(0).GetChild(1).GetChild(6).GetComponent<Animator>().enabled = false;
            // Each dama step fills a third of the meter, so dama 3 gives 0.99. The warning text,
            // face sprite and colour get stronger at 1, 2 and 3 or more.
            wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(1).GetComponent<Image>().fillAmount = dama * 0.33f;
            if (dama == 1)
            {
                wnPr.GetChild(0).GetChild(1).GetChild(7).GetComponent<Text>().text = System.Collections.Fa.faConvert(" مراقب باش  " + Famil.getName(fsl) + " عصبانی نشه");
                wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(2).GetChild(0).GetComponent<Image>().sprite = wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(2).GetChild(2).GetComponent<Image>().sprite;
                wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(1).GetComponent<Image>().color = naranj;
            }
            else if (dama == 2)
            {
                wnPr.GetChild(0).GetChild(1).GetChild(7).GetComponent<Text>().text = System.Collections.Fa.faConvert(Famil.getName(fsl) + " داره عصبانی میشه");
                wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(2).GetChild(0).GetComponent<Image>().sprite = wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(2).GetChild(2).GetComponent<Image>().sprite;
                wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(1).GetComponent<Image>().color = naranj;
            }
            else if (dama >= 3)
            {
                wnPr.GetChild(0).GetChild(1).GetChild(7).GetComponent<Text>().text = System.Collections.Fa.faConvert(Famil.getName(fsl) + " عصبانی شده !!!");
                wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(2).GetChild(0).GetComponent<Image>().sprite = wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(2).GetChild(3).GetComponent<Image>().sprite;
                wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(1).GetComponent<Image>().color = Color.red;
                wnPr.GetChild(0).GetChild(1).GetChild(6).GetChild(0).gameObject.SetActive(true);
                wnPr.GetChild(0).GetChild(1).GetChild(6).GetComponent<Animator>().enabled = true;
            }
        }
    }

	/// <summary>
	/// Buys a continue. Each price needs ten coins above it, so the balance never drops below 10.
	/// On success it restores play using AddChnc and Addtm from shwAnsEnd.
	/// </summary>
	public void yesExtra(){//baraye ezaafh kardane 1,3ta
		if( (xRvC >= 610 && useExtra == 0) || (xRvC >= 810 && useExtra == 1) || (xRvC >= 1210 && useExtra == 2) ){
			if (useExtra == 0) {
				xRvC -= 600; //لول
			} else if (useExtra == 1) {
				xRvC -= 800; //دوم
			} else if (useExtra == 2) {
				xRvC -= 1200; //سوم
			}
			// The balance is saved twice: once encoded through encoood, and once as the displayed
			// value, ten lower.
			PlayerPrefs.SetString ("lxRvCl", encoood (xRvC+""));
			PlayerPrefs.SetInt("lxRvClFk",xRvC-10);
			// Each purchase moves to the next price tier. shwAnsEnd stops offering continues once
			// useExtra reaches 3.
			useExtra += 1;
			gmEnd = false;
			falseSlc = 0; //sward neshodeh
			PlaySound (allaudio [24]); //sound bemb
			state = 1;
			// A timeout means no question is active, so quesSet 1 has one set up again.
			if (tmer <= 0) {
				quesSet = 1;
			}
			// Time is only granted for "Mamooli" days that are neither HrlLvl nor SuprHrlLvl.
			// Other days get only the chances.
			if (gameType == "Mamooli" && !HrlLvl && !SuprHrlLvl) {
				tmer += Addtm;
			}
			chance += AddChnc;
			frstGr.GetChild (1).GetComponent<Text> ().text = "" + chance;
			// Colours the first chance indicators green. Indicators at or past the new chance
			// count keep their colour.
			for (int q = 0; q < frstGr.GetChild (2).childCount; q++) {
				if (q < chance) {
					frstGr.GetChild (2).GetChild (q).GetComponent<Image> ().color = sabz;
				}
			}
			if (fsl > 0) {
				// The last-five-seconds warning is re-armed only when the new timer leaves at
				// least five seconds.
				if (tmer >= 5) {
					last5_Sec = false;
				}
				QuesGrp.GetChild (4).GetChild (3).GetChild(0).GetComponent<Image> ().color = Color.white;
			}
			// With tmerQu just reset to QuTim, the halfway check passes for any non-negative
			// QuTim. The halfway flag and first indicator are restored, and the slider range
			// matches the full question time.
			tmerQu = QuTim;
			if(tmerQu >= QuTim/2f){
				middle_Sec = false;
				QuesGrp.GetChild (1).GetChild (3).GetChild (0).gameObject.SetActive (true);
				QuesGrp.GetChild (1).GetChild (3).GetChild (1).gameObject.SetActive (false);
			}
			TmSlid.maxValue = tmerQu;
			tmrTx.text = tmer.ToString ("00");
			PlayerPrefs.SetInt ("SrvKmVij", PlayerPrefs.GetInt ("SrvKmVij", 0) + 1);
			wnPr.GetChild (0).gameObject.SetActive (false);
			FrstDlog.GetChild (0).GetChild (1).GetChild (0).GetComponent<Button>().interactable = false;
			FrstDlog.GetChild (0).GetChild (0).GetChild (2).GetComponent<Button>().interactable = false;
			FrstDlog.gameObject.SetActive (false);
			changePrnt (0);
			hooshi.gameObject.SetActive (false);
		} else {
			// Without enough coins, the shop opens with 102, the same value shwAnsEnd uses for the
			// continue state.
			ErrorText("سکه کافی ندارید!");
			enterShop(102);
		}
	}
}
