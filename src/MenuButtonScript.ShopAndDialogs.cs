/*
 * Handles the menu's shop, rewards, ads and dialogs as part of a larger MonoBehaviour partial
 * class. The coin balance lives in xRvC and is saved to PlayerPrefs twice: once as Base64 text
 * through encoood, and once as a plain integer that every write here sets to xRvC minus 10, the
 * same figure the shop and item dialog show. Store purchases start through MultiStore, and
 * rewarded and native-banner ads run through TapsellPlus callbacks. Each reward path changes xRvC,
 * rewrites both keys and refreshes the visible totals. A free-coin grant tied to progress and a
 * timed lock on the video button are also kept in PlayerPrefs, and messages go through ErrorText
 * for short notices or showDialog for modal ones.
 */
using System;
using System.Collections;
using TapsellPlusSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using System.Text;

public partial class MenuButtonScript : MonoBehaviour
{
    /// <summary>
    /// Cleans the name field (canvas child 15, its child 1) by dropping hyphens, turning commas and
    /// at-signs into spaces and collapsing double spaces. It writes the cleaned text back into the
    /// field, keeps the faConvert result in inputNm and shows that result in FaText.
    /// </summary>
    public void MakeFaOnChange(UnityEngine.UI.Text FaText)
    {
        cnvs.transform.GetChild(15).transform.GetChild(1).gameObject.GetComponent<InputField>().text = cnvs.transform.GetChild(15).transform.GetChild(1).gameObject.GetComponent<InputField>().text.Replace("  ", " ").Replace("-", "").Replace(",", " ").Replace("@", " ");
        inputNm = cnvs.transform.GetChild(15).transform.GetChild(1).gameObject.GetComponent<InputField>().text;
        inputNm = Fa.faConvert(inputNm);
        FaText.text = inputNm;
    }
    /// <summary>
    /// Wipes every PlayerPrefs key, but only while running in the editor; on a device the call does
    /// nothing.
    /// </summary>
    public void deletKeyyy()
    {
        if (Application.isEditor)
        {
            PlayerPrefs.DeleteAll();
        }
    }

    /// <summary>
    /// Editor-only shortcut. With lvlPlus true it moves lastfsl up by one, records the previous
    /// value, resets the level and story markers and recomputes numLvs. In both cases it then adds
    /// 10 coins and saves them.
    /// </summary>
    public void levelupp(bool lvlPlus)
    {
        if (Application.isEditor)
        {
            if (lvlPlus)
            {
                lastfsl++;
                // fslbefor trails lastfsl by one, and the story marker below is built from it as
                // "<previous>_0"; for example, lastfsl 4 gives "3_0".
                fslbefor = lastfsl - 1;
                PlayerPrefs.SetInt("qWhfs", lastfsl);
                PlayerPrefs.SetInt("qWhbeffs", fslbefor);

                // Integer division, so lastfsl 0–9 gives 0 and 10–19 gives 1.
                lastfsl_Ui = lastfsl / 10;

                lastShwed = fslbefor + "_" + "0";
                PlayerPrefs.SetString("FJFstryLast", lastShwed);
                PlayerPrefs.SetInt("VHchtLast", 0);
                PlayerPrefs.SetInt("KKKonePermis", 0);

                #region Evaluate Numbers'll Lock
                // Branch order matters because the >= 11 test runs before >= 7, and >= 7 before >
                // 2. So lastfsl 8 gets 42, lastfsl 12 gets 60 and values 3–6 get 30. A negative
                // lastfsl matches no branch and leaves numLvs unchanged.
                if (lastfsl == 0) {
                    numLvs = 5;
                }
                else if (lastfsl == 1) { numLvs = 10; }
                else if (lastfsl == 2) { numLvs = 20;}
                else if (lastfsl >= 11) { numLvs = 60; }
                else if (lastfsl >= 7) { numLvs = 42; }
                else if (lastfsl > 2) { numLvs = 30; }
                #endregion

                // Both level keys go back to 0 so the new stage starts at its first level.
                lastlvl = 0;
                PlayerPrefs.SetInt("yWhlv", lastlvl);
                PlayerPrefs.SetInt("yWhbefl", lastlvl);
            }
            // The Base64 key holds the full balance, while the plain key holds the balance minus
            // 10, the figure the UI displays.
            xRvC += 10;
            PlayerPrefs.SetString("lxRvCl", encoood((xRvC.ToString())));
            PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
        }

    }

    /// <summary>
    /// A sound value of 0 means sound is on; any other value silences these one-shot effects.
    /// </summary>
    private void PlaySound(AudioClip soundClip)
    {
        if (sound == 0)
            audSource.PlayOneShot(soundClip);


    }

    /// <summary>
    /// Returns the Base64 form of the input's UTF-8 bytes, which decoood turns back into the same
    /// string when the value is read from PlayerPrefs.
    /// </summary>
    public string encoood(string input)
    {
        var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(input);
        return System.Convert.ToBase64String(plainTextBytes);
    }
    //-------------------------------------
    public string decoood(string input)
    {
        // Reverses encoood. FromBase64String throws FormatException on text that is not valid
        // Base64, and callers then int.Parse the result, which throws on text that is not a
        // number.
        var base64EncodedBytes = System.Convert.FromBase64String(input);
        return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }
    
    /// <summary>
    /// Copies saved menu state from PlayerPrefs into fields. The coin, tlCC and insCC values are
    /// decoded from Base64 before parsing; the rest are plain ints that default to 0 unless a
    /// default is passed.
    /// </summary>
    void load0()
    {
        xRvC = int.Parse(decoood(PlayerPrefs.GetString("lxRvCl", "NjAw")));
        // When the key is missing, the default is xRvC minus 10, matching what every write in this
        // class stores.
        xRvCFk = PlayerPrefs.GetInt("lxRvClFk", xRvC - 10);
        lastlvl = PlayerPrefs.GetInt("yWhlv");
        // Passing lastfsl as the default keeps whatever value the field already holds when the key
        // is absent.
        lastfsl = PlayerPrefs.GetInt("qWhfs", lastfsl);
        fslbefor = PlayerPrefs.GetInt("qWhbeffs");
        // With no saved marker the default is "<lastfsl>_0", e.g. "0_0" when lastfsl is 0.
        lastShwed = PlayerPrefs.GetString("FJFstryLast", lastfsl + "_" + "0");
        sound = PlayerPrefs.GetInt("sound");
        tlCC = int.Parse(decoood(PlayerPrefs.GetString("FGLtl", "MA==")));
        insCC = int.Parse(decoood(PlayerPrefs.GetString("PVGLin", "MA==")));
        shwEmtz = PlayerPrefs.GetInt("strdlg");
        openMp = PlayerPrefs.GetInt("OpnMp");
        frstCk = PlayerPrefs.GetInt("XCkfrt");
        svVr = PlayerPrefs.GetInt("WjOjSVe");
        haveBazarId = PlayerPrefs.GetInt("BzrHvId");

        // Gives the current time in milliseconds (ticks divided by ticks per millisecond); it is
        // used only as the read default below.
        string now = (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond).ToString();

        // On first run BrThDy is created as 84,600,000 ms before now and saved. Later runs read
        // that saved number back, so day keeps its first-launch value.
        if (PlayerPrefs.HasKey("BrThDy"))
        {
            day = System.Convert.ToInt64(PlayerPrefs.GetString("BrThDy", now));
        }
        else
        {
            day = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond - 84600000;
            PlayerPrefs.SetString("BrThDy", day.ToString());
        }

    }

    /// <summary>
    /// Called after a purchase. It sets finshBy, re-reads the balance from the prefs keys rather
    /// than trusting the field, and refreshes the shop and item-dialog totals before calling
    /// DvGftAndSndDt.
    /// </summary>
    public void UpdateCc(string ProductName)
    {
        finshBy = true;

        xRvC = int.Parse(decoood(PlayerPrefs.GetString("lxRvCl", "NjAw")));
        xRvCFk = PlayerPrefs.GetInt("lxRvClFk", xRvC - 10);
        SS.transform.GetChild(1).GetComponentInChildren<Text>().text = Fa.faConvert(("" + (xRvC - 10)));
        explainItmDlg.GetChild(1).GetComponentInChildren<Text>().text = Fa.faConvert(("" + (xRvC - 10)));

        // Only this product id also calls chngLebs, using the saved values with 200 and 300 as
        // defaults when those keys are absent.
        if (ProductName == "6khas_Offer")
        {
            chngLebs(true, true, PlayerPrefs.GetInt("SlctHOOLebNw", 200), PlayerPrefs.GetInt("SlctAKRLebNw", 300));
        }
        DvGftAndSndDt();
    }

    /// <summary>
    /// Opens the rating flow through NativeShareScript and stores 5 in shwEmtz and the strdlg key,
    /// so the value survives a restart.
    /// </summary>
    public void givStar()
    {
        GetComponent<NativeShareScript>().givestar();
        shwEmtz = 5;
        PlayerPrefs.SetInt("strdlg",5);
    }

    /// <summary>
    /// Dialog-button version of givStar: it plays the click sound, stores the same value and hides
    /// DlgStrUpdt before opening the rating flow.
    /// </summary>
    public void StrClickd()
    {
        PlaySound(alllaudio[5]);
        shwEmtz = 5;
        PlayerPrefs.SetInt("strdlg",5);
        DlgStrUpdt.gameObject.SetActive(false);
        GetComponent<NativeShareScript>().givestar();
    }


    /// <summary>
    /// Shows the shared rate-or-update dialog with converted text. With star true it shows child 2
    /// and wires the main button to StrClickd; with star false it hides that child and wires the
    /// button to CheckNewVersion. Old listeners are removed first because the dialog is reused, and
    /// each opening would otherwise add another handler that also runs on click.
    /// </summary>
    void OpenStrOrUpdt(bool star, string exp )
    {
        DlgStrUpdt.gameObject.SetActive(true);
        
        DlgStrUpdt.GetChild(0).GetChild(1).GetChild(3).GetComponent<Text>().text = Fa.faConvert(exp);
        DlgStrUpdt.GetChild(0).GetChild(1).GetChild(2).gameObject.SetActive(star);

        changePrntchild(1);

        if (star)
        {        
            DlgStrUpdt.GetChild(0).GetChild(1).GetChild(0).GetComponentInChildren<Text>().text = Fa.faConvert("ثبت امتیاز");
            DlgStrUpdt.GetChild(0).GetChild(1).GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
            DlgStrUpdt.GetChild(0).GetChild(1).GetChild(0).GetComponent<Button>().onClick.AddListener(() => { StrClickd(); });
        }
        else
        {
            DlgStrUpdt.GetChild(0).GetChild(1).GetChild(0).GetComponentInChildren<Text>().text = Fa.faConvert("مشاهده");
            DlgStrUpdt.GetChild(0).GetChild(1).GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
            DlgStrUpdt.GetChild(0).GetChild(1).GetChild(0).GetComponent<Button>().onClick.AddListener(() => { CheckNewVersion(); });
        }

        // The close button calls changePrntchild(0), pairing with the changePrntchild(1) made on
        // opening, then hides the dialog.
        DlgStrUpdt.GetChild(0).GetChild(1).GetChild(1).GetComponent<Button>().onClick.RemoveAllListeners();
        DlgStrUpdt.GetChild(0).GetChild(1).GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
        {
            changePrntchild(0);
            DlgStrUpdt.gameObject.SetActive(false);
        });


        }

    /// <summary>
    /// Opens the shop panel. When MultiStore.iabType is 0, a player at lastfsl 0, or at lastfsl 1
    /// below level 5, gets an error text and the shop stays closed. Other store types skip this
    /// check.
    /// </summary>
    public void enterShop(int fromState)
    {
        PlaySound(alllaudio[5]);
        if (MultiStore.iabType == 0)
            if (lastfsl == 0 || (lastfsl== 1 && lastlvl < 5))
            {
                ErrorText(Fa.faConvert("سکه رایگان هنوز آماده نیست"), vecTxErDn);
                return;
            }

        // Maps the caller's state to placeVd: 4 becomes 2, 17 becomes 1, and any other value
        // becomes 0.
        if (fromState == 4)
            placeVd = 2;
        else if(fromState == 17)
            placeVd = 1;
        else
            placeVd = 0;

        // Cleared on every opening; it stays false until UpdateCc runs.
        finshBy = false;
        SS.SetActive(true);
        SS.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = (Fa.faConvert("" + (xRvC - 10)));
        // When tlCC or insCC equals 1, the matching item's label is replaced with "-".
        if (tlCC == 1) { SS.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(0).GetComponent<Text>().text = "-"; }
        if (insCC == 1) { SS.transform.GetChild(0).GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = "-"; }


        // JKJfreCc holds the lastfsl value at the last free-coin claim. While it is below the
        // current lastfsl, the free-coin entry (child 13) shows in place of child 5. For example,
        // a claim made at lastfsl 3 makes the entry show again once lastfsl reaches 4.
        if (PlayerPrefs.GetInt("JKJfreCc", 0) < lastfsl)
        {
            SS.transform.GetChild(0).GetChild(13).gameObject.SetActive(true);
            SS.transform.GetChild(0).GetChild(5).gameObject.SetActive(false);
        }
        else
        {
            SS.transform.GetChild(0).GetChild(13).gameObject.SetActive(false);
            SS.transform.GetChild(0).GetChild(5).gameObject.SetActive(true);
        }

        CheckVdEnable();

    }
    /// <summary>
    /// Decides whether the rewarded-video button (child 3) is usable. It first disables the button,
    /// shows its lock child and hides the badge on ovrUi. It then reopens them unless exactly one
    /// video is counted and the unlock time stored in EFzmUnL is still ahead.
    /// </summary>
    void CheckVdEnable()
    {
        countVd = PlayerPrefs.GetInt("EFgnnCn");

        long thisDay = (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond);
        unlockStrtTm = thisDay;

        // On the first call the current time is stored as the unlock time, so differUnlk is 0 and
        // the button opens.
        if (PlayerPrefs.HasKey("EFzmUnL"))
        {
            unlockStrtTm = System.Convert.ToInt64(PlayerPrefs.GetString("EFzmUnL", thisDay.ToString()));

        }
        else
        {
            PlayerPrefs.SetString("EFzmUnL", thisDay.ToString());
        }

        // A positive value means the unlock time is still ahead. For example, four hours after a
        // reward the unlock time is still 21,600,000 ms away, so with countVd at 1 the button
        // stays locked.
        differUnlk = unlockStrtTm - thisDay;


        SS.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable = false;
        SS.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(true);
        ovrUi.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);

        if (countVd != 1 || (countVd == 1 && differUnlk <= 0))
        {
            SS.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable = true;
            SS.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
            if (lastfsl>0)
                ovrUi.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(true);

            // Once the wait has passed, the count goes back to 0 so the next reward starts a new
            // cycle.
            if (countVd == 1)
            {
                countVd = 0;
                PlayerPrefs.SetInt("EFgnnCn", countVd);
            }

        }

    }
    /// <summary>
    /// Hides the shop and clears both flags set by TeleButton and InsButton.
    /// </summary>
    public void hideShop()
    {
        teleClicked = false;
        insClicked = false;

        PlaySound(alllaudio[4]);
        SS.SetActive(false);
    }
    /// <summary>
    /// Grants 100 coins once per lastfsl value. JKJfreCc is raised to lastfsl before the coins are
    /// added, so a second tap at the same lastfsl gets the error text instead. The grant saves both
    /// balance keys, refreshes both totals and marks the entry's label "-".
    /// </summary>
    public void bIfreeCoin()
    {
        
        if (PlayerPrefs.GetInt("JKJfreCc", 0) < lastfsl)
        {
            PlayerPrefs.SetInt("JKJfreCc", lastfsl);
            xRvC += 100;
            PlayerPrefs.SetString("lxRvCl", encoood((xRvC.ToString())));
            PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
            SS.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = (Fa.faConvert("" + (xRvC - 10)));
            SS.transform.GetChild(0).GetChild(13).GetChild(0).GetChild(0).GetComponent<Text>().text = "-";
            explainItmDlg.GetChild(1).GetComponentInChildren<Text>().text = Fa.faConvert(("" + (xRvC - 10)));

            PlaySound(alllaudio[5]);

            showDialog(" +100 سکه رایگان اضافه شد", true);

        }
        else
        {
            ErrorText(Fa.faConvert("بعدا دوباره میتونی سکه بگیری"), vecTxErDn);
        }
    }

    /// <summary>
    /// Runs after a purchase request. For iabType 1 or 2, if that store's app package is not
    /// installed, it replaces the connecting dialog with a closable message. Any other iabType does
    /// nothing here.
    /// </summary>
    void checkStoreInstall()
    {
        if (MultiStore.iabType == 1 && !GetComponent<NativeShareScript>().IsAppInstalled("com.farsitel.bazaar"))
        {
            showDialog("لطفا ابتدا اپلیکیشن بازار را نصب\nو یا بازی را از گوگل پلی\nبروزرسانی کنید", true);
        }
        else if (MultiStore.iabType == 2 && !GetComponent<NativeShareScript>().IsAppInstalled("ir.mservices.market"))
        {
            showDialog("لطفا ابتدا اپلیکیشن مایکت را نصب\nو یا بازی را از گوگل پلی\nبروزرسانی کنید", true);
        }
    }

    /// <summary>
    /// Each bItm handler plays the click sound, shows a connecting dialog without a button, and
    /// starts MultiStore.purchaseProduct with its own product id and number. It then runs
    /// checkStoreInstall. Since the dialog has no close button, it stays until something calls
    /// showDialog or hideDialog.
    /// </summary>
    public void bItmOne()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("500khas", 60000);
        checkStoreInstall();
    }
    public void bItmtwo()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("1000khas", 140000);
        checkStoreInstall();

    }
    public void bItmthree()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("5000khas", 49000);
        checkStoreInstall();

    }
    public void bItmfour()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("20000crtkhas", 190000);
        checkStoreInstall();

    }
    public void bItmfive()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("6khas", 650000);
        checkStoreInstall();

    }
    public void bItmSix()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("7khas", 450000);
        checkStoreInstall();

    }
    public void bItmSeven()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("8khas", 990000);
        checkStoreInstall();
    }

    public void bItmOffer_3()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("29000khasNew", 350000);
        checkStoreInstall();

    }

    /// <summary>
    /// Same flow as the other item buttons, with product id "1000crtkhas" and 0 as the second
    /// argument.
    /// </summary>
    public void bItmTest()
    {
        PlaySound(alllaudio[5]);
        showDialog("در حال برقراری ارتباط ...", false);
        MultiStore.purchaseProduct("1000crtkhas", 0);
        checkStoreInstall();
    }

    /// <summary>
    /// Starts the rewarded-video flow and clears both social flags. When AAAgeRang is 1, no ad is
    /// requested and an error text shows. Otherwise a buttonless dialog appears and an ad is
    /// requested. A response hands its responseId to loadV, and a failure shows a closable retry
    /// dialog.
    /// </summary>
    public void inV(int placeVd)
    {
        insClicked = false;
        teleClicked = false;
        if (PlayerPrefs.GetInt("AAAgeRang") != 1)
        {
            PlaySound(alllaudio[5]);
            showDialog("برای دریافت جایزه  ،  ویدیو \n را تا انتها ببینید", false);
            TapsellPlus.RequestRewardedVideoAd("TAPSELL_REWARDED_ZONE_ID", delegate (TapsellPlusAdModel tapsellPlusAdModel)
            {
                Debug.Log("on response " + tapsellPlusAdModel.responseId);
                loadV(tapsellPlusAdModel.responseId);
            }, delegate (TapsellPlusRequestError error)
            {
                Debug.Log("Error " + error.message);
                showDialog("لطفا اینترنت را چک کنید و\nدوباره امتحان کنید ...", true);
            });
        }
        else
        {
            ErrorText(Fa.faConvert("تبلیغ مناسب برای شما\nدر دسترس نیست"), vecTxErDn2);
        }
    }

    /// <summary>
    /// Shows the loaded ad, and opening it swaps in the closable version of the dialog. The reward
    /// callback adds 60 coins and saves both keys. It also increments SrvSeVdCC, counts the video
    /// in EFgnnCn and sets the unlock time 36,000,000 ms (ten hours) ahead.
    /// </summary>
    void loadV(string responseId)
    {
        TapsellPlus.ShowRewardedVideoAd(responseId, delegate (TapsellPlusAdModel tapsellPlusAdModel)
        {
            Debug.Log("onOpenAd " + tapsellPlusAdModel.zoneId);
            showDialog("برای دریافت جایزه  ،  ویدیو \n را تا انتها ببینید", true);
        }, delegate (TapsellPlusAdModel tapsellPlusAdModel)
        {
            Debug.Log("onReward " + tapsellPlusAdModel.zoneId);
            xRvC = xRvC + 60;
            PlayerPrefs.SetString("lxRvCl", encoood((xRvC.ToString())));
            PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
            PlayerPrefs.SetInt("SrvSeVdCC", PlayerPrefs.GetInt("SrvSeVdCC", 0) + 1);
            showDialog(" +60 سکه اضافه شد", true);
            SS.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = (Fa.faConvert("" + (xRvC - 10)));
            explainItmDlg.GetChild(1).GetComponentInChildren<Text>().text = Fa.faConvert(("" + (xRvC - 10)));

            PlaySound(alllaudio[6]);
            countVd++;
            PlayerPrefs.SetInt("EFgnnCn", countVd);

            unlockStrtTm = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond + 36000000;
            PlayerPrefs.SetString("EFzmUnL", unlockStrtTm.ToString());

            // Locks the button at once, as CheckVdEnable would, so it stays locked until the shop
            // is reopened and the time is checked again.
            SS.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable = false;
            SS.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(true);
            ovrUi.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);

        }, delegate (TapsellPlusAdModel tapsellPlusAdModel)
        {
            Debug.Log("onCloseAd " + tapsellPlusAdModel.zoneId);
        }, delegate (TapsellPlusErrorModel error)
        {
            Debug.Log("onError " + error.errorMessage);
            showDialog("لطفا اینترنت را چک کنید و\nدوباره امتحان کنید ...", true);
        });

    }

    /// <summary>
    /// Requests a native banner and passes the response to fillAdObject. After a request error it
    /// retries in 2 seconds through Invoke by method name, so renaming this method breaks the
    /// retry. bnrOnErrorTry limits this to two retries and is not reset here, and any exception in
    /// either callback is caught and ignored.
    /// </summary>
    void RequestNativeBannerOfoqi()
    {
        TapsellPlus.RequestNativeBannerAd("TAPSELL_NATIVE_BANNER_ZONE_ID", delegate (TapsellPlusAdModel tapsellPlusAdModel)
        {

            Debug.Log("On Response " + tapsellPlusAdModel.responseId);
            try
            {
                fillAdObject(tapsellPlusAdModel.responseId);
            }
            catch (Exception) { }
        }, delegate (TapsellPlusRequestError error)
        {
            Debug.Log("Error " + error.message);
            try
            {
                
                if ((bnrOnErrorTry < 2))
                {
                    bnrOnErrorTry++;
                    Invoke("RequestNativeBannerOfoqi", 2);
                }
            }
            catch (Exception) { }

        });
    }

    /// <summary>
    /// Fills the banner into whichever host is visible: the gardne panel's child 2 first, otherwise
    /// canvas child 0/8's child 1. If neither is active, nothing is filled. The image, title,
    /// description and call-to-action text are copied into the UI, and the same objects are
    /// registered with the ad.
    /// </summary>
    public void fillAdObject(string _responseId)
    {
        TapsellPlus.ShowNativeBannerAd(_responseId, this, delegate (TapsellPlusNativeBannerAd tapsellPlusNativeBannerAd)
        {
            Debug.Log("onOpenAd " + tapsellPlusNativeBannerAd.zoneId);
            if (gardne.gameObject.activeSelf)
            {
                gardne.GetChild(2).gameObject.SetActive(true);
                gardne.GetChild(2).GetChild(0).GetComponent<RawImage>().texture = tapsellPlusNativeBannerAd.landscapeBannerImage;
                gardne.GetChild(2).GetChild(1).GetComponent<Text>().text = tapsellPlusNativeBannerAd.title;
                gardne.GetChild(2).GetChild(2).GetComponent<Text>().text = tapsellPlusNativeBannerAd.description;
                gardne.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = tapsellPlusNativeBannerAd.callToActionText;

                tapsellPlusNativeBannerAd.RegisterImageGameObject(gardne.GetChild(2).GetChild(0).gameObject);
                tapsellPlusNativeBannerAd.RegisterHeadlineTextGameObject(gardne.GetChild(2).GetChild(1).gameObject);
                tapsellPlusNativeBannerAd.RegisterBodyTextGameObject(gardne.GetChild(2).GetChild(2).gameObject);
                tapsellPlusNativeBannerAd.RegisterCallToActionGameObject(gardne.GetChild(2).GetChild(3).GetChild(0).gameObject);
            }
            else if (cnvs.transform.GetChild(0).GetChild(8).gameObject.activeSelf)
            {
                cnvs.transform.GetChild(0).GetChild(8).GetChild(1).gameObject.SetActive(true);
                cnvs.transform.GetChild(0).GetChild(8).GetChild(1).GetChild(0).GetComponent<RawImage>().texture = tapsellPlusNativeBannerAd.landscapeBannerImage;
                cnvs.transform.GetChild(0).GetChild(8).GetChild(1).GetChild(1).GetComponent<Text>().text = tapsellPlusNativeBannerAd.title;
                cnvs.transform.GetChild(0).GetChild(8).GetChild(1).GetChild(2).GetComponent<Text>().text = tapsellPlusNativeBannerAd.description;
                cnvs.transform.GetChild(0).GetChild(8).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = tapsellPlusNativeBannerAd.callToActionText;

                tapsellPlusNativeBannerAd.RegisterImageGameObject(cnvs.transform.GetChild(0).GetChild(8).GetChild(1).GetChild(0).gameObject);
                tapsellPlusNativeBannerAd.RegisterHeadlineTextGameObject(cnvs.transform.GetChild(0).GetChild(8).GetChild(1).GetChild(1).gameObject);
                tapsellPlusNativeBannerAd.RegisterBodyTextGameObject(cnvs.transform.GetChild(0).GetChild(8).GetChild(1).GetChild(2).gameObject);
                tapsellPlusNativeBannerAd.RegisterCallToActionGameObject(cnvs.transform.GetChild(0).GetChild(8).GetChild(1).GetChild(3).GetChild(0).gameObject);
            }

        }, delegate (TapsellPlusErrorModel error)
        {
            Debug.Log("onError " + error.errorMessage);
        });
    }

    /// <summary>
    /// Sets the floating error text, fires its "RunScaleFade" trigger, moves it to pos and plays
    /// sound 7. Callers pass text already run through faConvert.
    /// </summary>
    void ErrorText(string tex, Vector2 pos)
    {
        txError.GetComponentInChildren<Text>().text = tex;
        txError.gameObject.GetComponent<Animator>().SetTrigger("RunScaleFade");
        txError.GetComponent<RectTransform>().anchoredPosition = pos;
        PlaySound(alllaudio[7]);
    }

    public void hideDialog()
    {
        Dialog.SetActive(false);
    }
    /// <summary>
    /// Unlike ErrorText, this converts the text itself, so callers pass raw strings. showBtn
    /// toggles child 2; with false the player has no button to close the dialog.
    /// </summary>
    public void showDialog(string expl, bool showBtn)
    {
        Dialog.SetActive(true);
        Dialog.GetComponentInChildren<Text>().text = Fa.faConvert(expl);
        Dialog.transform.GetChild(2).gameObject.SetActive(showBtn);
    }

    public void SetState(int statee)
    {
        state = statee;
    }

    /// <summary>
    /// Tries contact routes in order: the Instagram app, then the Telegram app, then an email
    /// through the Gmail package.
    /// </summary>
    public void ContactUs()
    {
        if (this.GetComponent<NativeShareScript>().IsAppInstalled("com.instagram.android"))
            Application.OpenURL("instagram://user?username=example_app");
        else if (this.GetComponent<NativeShareScript>().IsAppInstalled("org.telegram.messenger"))
            Application.OpenURL("https://telegram.me/examplechannel/");
        else
            this.GetComponent<NativeShareScript>().GmailToUs("support@mail.example", "", "com.google.android.gm", "پشتیبانی خواستگاری");
    }

    /// <summary>
    /// Hides the question dialog and empties all five of its input fields.
    /// </summary>
    public void pishnahad_clear()
    {
        QuDlg.gameObject.SetActive(false);

        QuDlg.GetChild(0).GetChild(0).GetComponent<InputField>().text = "";
        QuDlg.GetChild(0).GetChild(1).GetComponent<InputField>().text = "";
        QuDlg.GetChild(0).GetChild(2).GetComponent<InputField>().text = "";
        QuDlg.GetChild(0).GetChild(3).GetComponent<InputField>().text = "";
        QuDlg.GetChild(0).GetChild(4).GetComponent<InputField>().text = "";
    }

    /// <summary>
    /// Builds the suggestion as question, then "  :   ", then the four options joined by "_"; for
    /// example "Q" with options 1–4 gives "Q  :   1_2_3_4". The question field is checked first,
    /// then all four options, and the email is sent only when all five are filled.
    /// </summary>
    public void pishnahad_Qu()
    {
        string matn = QuDlg.GetChild(0).GetChild(0).GetComponent<InputField>().text;

        matn = matn + "  :   " + QuDlg.GetChild(0).GetChild(1).GetComponent<InputField>().text + "_" + QuDlg.GetChild(0).GetChild(2).GetComponent<InputField>().text + "_" + QuDlg.GetChild(0).GetChild(3).GetComponent<InputField>().text + "_" + QuDlg.GetChild(0).GetChild(4).GetComponent<InputField>().text;
        if (QuDlg.GetChild(0).GetChild(0).GetComponent<InputField>().text == "")
        {
            ErrorText(Fa.faConvert("ابتدا محل سوال را پر کنید"), vecTxErDn2);
        }
        else if (QuDlg.GetChild(0).GetChild(1).GetComponent<InputField>().text == "" || QuDlg.GetChild(0).GetChild(2).GetComponent<InputField>().text == "" || QuDlg.GetChild(0).GetChild(3).GetComponent<InputField>().text == "" || QuDlg.GetChild(0).GetChild(4).GetComponent<InputField>().text == "")
        {
            ErrorText(Fa.faConvert("لطفا تمام گزینه ها را پر کنید"), vecTxErDn2);
        }
        else
        {
            GetComponent<NativeShareScript>().GmailToUs("feedback@mail.example", matn, "com.google.android.gm", "پیشنهاد سوال - خواستگاری");
        }
    }

    public void shareDvt()
    {
        cnvs.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Increments the SrvDvt counter before handing the share text to the app package pkNme.
    /// </summary>
    public void ShareWith(string pkNme)
    {
        PlayerPrefs.SetInt("SrvDvt", PlayerPrefs.GetInt("SrvDvt", 0) + 1);
        PlaySound(alllaudio[5]);
        GetComponent<NativeShareScript>().shareTxt("سلام بیا ببین توی این خواستگاری چه خبره!!! به نظرت هوشنگ کم میاره یا ادامه میده؟؟     ", pkNme);

    }

    /// <summary>
    /// The two social flags are kept mutually exclusive; hideShop and inV clear both.
    /// </summary>
    public void TeleButton()
    {
        insClicked = false;
        teleClicked = true;
        PlaySound(alllaudio[5]);
        Application.OpenURL("tg://join?invite=INVITE_CODE");
    }
    public void InsButton()
    {
        teleClicked = false;
        insClicked = true;
        PlaySound(alllaudio[5]);
        Application.OpenURL("instagram://user?username=example_app");
    }
}
