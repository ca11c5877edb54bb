/*
 * Handles app pause and resume, local notification scheduling, the step-by-step tutorial dialog,
 * delayed scene loading, and device registration with a stats upload to the game server. When the
 * app goes to the background, OnApplicationPause grants a one-time bonus for a pending link click,
 * persists it in PlayerPrefs and calls NotifManager; on resume it refreshes labels and cancels the
 * scheduled notifications. The tutorial is driven by the shared counter hlpNmMz: HlpMngr picks
 * text and sound for the current step, showHlp lays out the dialog, and CloseHlpBtn advances and
 * saves the counter. Registration runs submitIfNot, then WaitForInsr, which stores the server id
 * under "HDmDDDv"; DvGftAndSndDt then posts a stats string built from many PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Google.Play.Common;
using Google.Play.Review;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using GoogleMobileAds.Api;
using static System.Collections.Fa;
using ArabicSupport;

public partial class MenuButtonScript : MonoBehaviour {
    private readonly int maxFsl = 14;

    /// <summary>
    /// Clips are picked by index: HlpMngr uses 17 to 21 and CloseHlpBtn uses 4, so the list needs
    /// at least 22 entries in that order.
    /// </summary>
    public List<AudioClip> alllaudio = new List<AudioClip>();

    /// <summary>
    /// Base address for both server scripts; "/gvdvv.php" and "/InsVsGvdvv.php" are appended to it.
    /// </summary>
    private readonly string UrBse = "http://unidesgame.example/PeldeVex";

    private int[] posBg = { 945, 765, 545, 265, 65, -130, -325, -500, -686, -905
            ,945,565,225,-175,-415,-600,-750,-850,-900,-905};
    private readonly UnityEngine.Vector2 vect_1 = new Vector2(-1, 1);
    readonly Vector2 vecTxErDn = new Vector2(0, -1000);
    readonly Vector2 vecTxErDn2 = new Vector2(0, -830);

    private string urlBzr = "https://cafebazaar.ir/app/";
    private readonly string urlEnd = "/?l=fa";
    private readonly string[] pkSlct = { "ir.bririvan.Parchin", "ir.bririvan.Morshed", "ir.bririvan.soltaneGhalbha",
        "ir.bririvan.choopan", "ir.bririvan.majoon", "instagram.ForCheckOnly"};

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus) //background
        {
            // tlCC and insCC mark whether each bonus was already granted; setting the flag to 1
            // and saving it stops a repeat grant on later pauses. For example, xRvC 110 becomes
            // 160, stored encoded under "lxRvCl" and as the plain int 150 under "lxRvClFk".
            if (teleClicked && tlCC == 0) {
                tlCC = 1;
                PlayerPrefs.SetString("FGLtl", encoood(tlCC + ""));
                xRvC += 50;
                PlayerPrefs.SetString("lxRvCl", encoood(xRvC + ""));
                PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
            }
            else if (insClicked && insCC == 0) {
                insCC = 1;
                PlayerPrefs.SetString("PVGLin", encoood(insCC + ""));
                xRvC += 50;
                PlayerPrefs.SetString("lxRvCl", encoood(xRvC + ""));
                PlayerPrefs.SetInt("lxRvClFk", xRvC - 10);
            }
            // Notifications are rebuilt on every pause, so each one reflects the timers at the
            // moment the app left the foreground.
            NotifManager();
        }
        else { //come back
            // Still reads 1 only if the bonus was granted during this pause or earlier, and then
            // marks that reward slot as used.
            if (teleClicked && tlCC == 1)
            {
                SS.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(0).GetComponent<Text>().text = "-";
            }
            if (insClicked && insCC == 1)
            {
                SS.transform.GetChild(0).GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = "-";
            }
            // The shown number is always xRvC minus 10. For example, 160 is shown as 150.
            SS.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text = Fa.faConvert(xRvC - 10 + "");
            Debug.Log("resumed");
            GameManagerScript.checkUserBackTime();
            // Clearing both click flags keeps the next pause from granting a bonus for an old
            // click.
            teleClicked = false;
            insClicked = false;
            MultiStore.page = 1;
            MultiStore.gmmngr = gameObject;
            // Cancels ids 1 to 7 and clears any delivered notifications. Exceptions from the
            // notification plugin are swallowed so the resume handling can finish.
            try
            {
                LocalNotification.CancelNotification(1);
                LocalNotification.CancelNotification(2);
                LocalNotification.CancelNotification(3);
                LocalNotification.CancelNotification(4);
                LocalNotification.CancelNotification(5);
                LocalNotification.CancelNotification(6);
                LocalNotification.CancelNotification(7);
                LocalNotification.ClearNotifications();
            }
            catch (Exception) { }
            // The item-explanation label is refreshed only while lebasDlg exists.
            if (lebasDlg != null)
            {
                explainItmDlg.GetChild(1).GetComponentInChildren<Text>().text = Fa.faConvert(xRvC - 10 + "");
            }
        }
    }

    /// <summary>
    /// Schedules up to four kinds of notification: id 3 for the daily wheel, id 1 for the timed
    /// reward, ids 4 and up for entries saved in PlayerPrefs or a random default, and a repeating
    /// daily id 2. Delays are in milliseconds.
    /// </summary>
    private void NotifManager()
    {
        // Clears ids 7, 6, 5 and 4 before they are rescheduled below.
        for (int k = 3; k >= 0; k--) {
            LocalNotification.CancelNotification(4 + k);
        }
        
        // Random.Range with int bounds excludes the upper bound, so fg is 0 to 5.
        int fg = UnityEngine.Random.Range(0, 6);
        // Ticks / 10000 gives milliseconds. different first holds the time elapsed since day, then
        // the time left in the timeLft window, clamped at zero. For example, 20 hours elapsed out
        // of 24 leaves 14,400,000 ms, which is 4 hours.
        different = DateTime.Now.Ticks / 10000 - day;
        different = timeLft - different;
        if (different < 0) different = 0;
        // HsEnn defaults to 13, so the timed reward below is skipped unless the stored count is
        // under 7.
        int HsEnn = PlayerPrefs.GetInt("DsHsEnn", 13);
        // (7 - HsEnn) half-hours is when the timed reward is ready. For example, HsEnn 5 gives
        // 3,600,000 ms. If the wheel time falls within one hour of that, only the wheel
        // notification is sent and id 1 is cancelled, so both don't fire close together.
        if (Math.Abs(different - (7 - HsEnn) * 1800000) < 3600000 && different> 0)
        {
            LocalNotification.CancelNotification(1);
            LocalNotification.CancelNotification(3);
            LocalNotification.SendNotification(3, different, "جایزه رایگان امروز", "بریم گردونه رو بچرخونیم...", new Color32(255, 68, 68, 255)
                                                                , true, false, true, "notify_gardon");
        }
        else if (HsEnn < 7)
        {
            LocalNotification.CancelNotification(1);
            LocalNotification.CancelNotification(3);
            LocalNotification.SendNotification(1, (7 - HsEnn) * 1800000, "شاخه گلها آمادست", "بریم خواستگاری...", new Color32(255, 68, 68, 255)
                                                                , true, false, true, "notify_gol");
        }
        // Id 3 is cancelled before it is resent, so even after the first branch only one wheel
        // notification remains.
        if (different > 0)
        {
            LocalNotification.CancelNotification(3);
            LocalNotification.SendNotification(3, different, "جایزه رایگان امروز", "بریم گردونه رو بچرخونیم...", new Color32(255, 68, 68, 255)
                                                                , true, false, true, "notify_gardon");
        }

        // Each saved slot k holds a delay in hours under "CHzmNotf" + k and "title+icon" under
        // "ChtxNotf" + k. The text needs a '+' for words[1] to exist. For example, 5 hours gives
        // 18,000,000 ms under id 4 + k.
        if (PlayerPrefs.GetInt("CHListNotfCount") > 0)
        {
            for (int k = PlayerPrefs.GetInt("CHListNotfCount") - 1; k >= 0; k--)
            {
                long zmNotf = PlayerPrefs.GetInt("CHzmNotf" + k);
                string txNotf = PlayerPrefs.GetString("ChtxNotf" + k);
                if (!String.IsNullOrEmpty(txNotf))
                {
                    string[] words = txNotf.Split('+');
                    string mydetails = "فقط " + zmNotf + " ساعت وقت باقی مونده";
                    LocalNotification.SendNotification(4 + k, zmNotf * 3600000, words[0], mydetails, new Color32(255, 68, 68, 255)
                                                                , true, false, true, words[1]);
                }
            }
        }
        else
        {
            // Without saved entries, one random default fires after 3 hours. Famil.getNotif must
            // return three '+'-separated parts: title, body and icon name.
            LocalNotification.SendNotification(4, 3 * 60 * 60 * 1000, Famil.getNotif(fg).Split('+')[0], Famil.getNotif(fg).Split('+')[1], new Color32(255, 68, 68, 255)
                                                            , true, false, true, Famil.getNotif(fg).Split('+')[2]);
        }

        // A new random pick keeps the daily repeat independent of the default above.
        fg = UnityEngine.Random.Range(0, 6);
        LocalNotification.CancelNotification(2);
        // The first repeat comes 24 hours after the wheel becomes ready, then every 24 hours. For
        // example, different of 4 hours puts the first one at 28 hours.
        LocalNotification.SendRepeatingNotification(2, 86400000 + different, 86400000, Famil.getNotif(fg).Split('+')[0], Famil.getNotif(fg).Split('+')[1], new Color32(255, 68, 68, 255),
                                        true, false, true, Famil.getNotif(fg).Split('+')[2]);
    }

    /// <summary>
    /// Length of the daily window in milliseconds, which is 24 hours; NotifManager subtracts the
    /// elapsed time from it.
    /// </summary>
    private int timeLft = 86400000;
    /// <summary>
    /// Every label that shows this value subtracts 10, so the start value 110 is shown as 100.
    /// </summary>
    private int xRvC = 110;
    /// <summary>
    /// Reuses child 4 of "Sahne" as the tutorial dialog. Child 0 is the text panel with two
    /// character portraits, child 1 is the hand pointer, and child 2 is a highlight near the
    /// pointer. CirNm 0 picks the first portrait and any other value picks the second one, whose
    /// animation trigger depends on the step.
    /// </summary>
    private void showHlp(string expl, bool showBtn, bool showHnd, Vector2 poss, float degg, string trigger, int CirNm)
    {
        GameObject obj = GameObject.Find("Sahne").transform.GetChild(4).gameObject;
        obj.SetActive(true);
        if (CirNm == 0) {
            obj.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            obj.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
        }
        else
        {
            obj.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
            obj.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
            if (hlpNmMz == 2)
            {
                obj.transform.GetChild(0).GetChild(3).GetComponent<Animator>().SetTrigger("ZnShd");
            }
            else
            {
                obj.transform.GetChild(0).GetChild(3).GetComponent<Animator>().SetTrigger("ZnAsbi");
            }
        }
        // From step 9 on, the whole dialog moves down to y -12.8.
        if (hlpNmMz >= 9) {
            obj.transform.localPosition = new Vector2(0, -12.8f);
        }
        obj.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = Fa.faConvert(expl);
        // The close button sits under the first portrait (child 2), so it is only reachable when
        // CirNm is 0.
        obj.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(showBtn);
        obj.transform.GetChild(1).gameObject.SetActive(showHnd);
        obj.transform.GetChild(1).localPosition = poss;
        // A y of 100 marks a step with no pointer target; HlpMngr passes (0, 100) for text-only
        // steps, and then the highlight is hidden.
        if (poss.y == 100)
        {
            obj.transform.GetChild(2).gameObject.SetActive(false);
        }
        else {
            obj.transform.GetChild(2).gameObject.SetActive(true);
            // Step 11 pins the highlight to a fixed spot; other steps place it 1.5 units above the
            // pointer.
            if (hlpNmMz == 11)
            {
                obj.transform.GetChild(2).localPosition = new Vector2(1.7f, -5.75f);
            }
            else {
                obj.transform.GetChild(2).localPosition = poss + new Vector2(0, 1.5f);
            }
        }
        obj.transform.GetChild(1).eulerAngles = new Vector3(0, 0, degg);
        // The trigger is fired only after the dialog's current animation state has played out.
        StartCoroutine(StartHnd(obj, showHnd, poss, degg, trigger));
        // The text panel height depends on the step: high for the early steps, low for the
        // text-only ones, and middle for the field steps 9 to 11.
        if (hlpNmMz == 0 || hlpNmMz == 2 || hlpNmMz == 3 || hlpNmMz == 4 || hlpNmMz == 5 || hlpNmMz == 7)
        {
            obj.transform.GetChild(0).localPosition = new Vector2(0f, 2.5f);
        }
        else if (hlpNmMz == 1 || hlpNmMz == 4 || hlpNmMz == 6 || hlpNmMz == 8)
        {
            obj.transform.GetChild(0).localPosition = new Vector2(0f, -1.9f);
        }
        else if (hlpNmMz == 9 || hlpNmMz == 10 || hlpNmMz == 11) {
            obj.transform.GetChild(0).localPosition = new Vector2(0f, 0.3f);
        }
        else if (hlpNmMz == 12)
        {
            // From step 12 on, the root SpriteRenderer of the dialog is switched off as well.
            obj.transform.GetChild(0).localPosition = new Vector2(0f, 4.9f);
            obj.transform.GetComponent<SpriteRenderer>().enabled = false;
        }
        else {
            obj.transform.GetChild(0).localPosition = new Vector2(0f, 1.2f);
            obj.transform.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Maps steps 0 to 11 to text, pointer placement, portrait and sound. Steps 4 and 11 play no
    /// sound. Step 11 shows only when lastfsl is at least 1; otherwise, and for any step after 11,
    /// nothing is shown.
    /// </summary>
    private void HlpMngr() {
        if (hlpNmMz == 0)
        {
            showHlp("سلام به روستای من خوش\nآمدید، من مراد هستم و\nتوی این چادر زندگی\nمیکنم", true, true, new Vector2(-1.7f, -3f), 0, "FlashMv", 0);
            PlaySound(alllaudio[20]);
        }
        else if (hlpNmMz == 1)
        {
            showHlp("همیشه آرزو داشتم یه\nمزرعه با کلی محصول\nداشته باشم", true, false, new Vector2(0, 100), 0, "", 0);
            PlaySound(alllaudio[19]);
        }
        else if (hlpNmMz == 2)
        {
            showHlp("عمرا اگه به آرزوت\nبرسی!", true, false, new Vector2(0, 100), 0, "", 1);
            PlaySound(alllaudio[18]);
        }
        else if (hlpNmMz == 3)
        {
            showHlp("ننه بتول بذار حرفمو بزنم!\nایشون هم همسایه بنده\nهستن", true, true, new Vector2(0.3f, -3.5f), 0, "FlashMv", 0);
            PlaySound(alllaudio[20]);
        }
        else if (hlpNmMz == 4)
        {
            showHlp("برای کاشت محصول به\nآب احتیاج داریم", true, false, new Vector2(0, 100), 0, "", 0);
        }
        else if (hlpNmMz == 5)
        {
            showHlp("روستای ما فقط یه چاه آب\nداره که اونم مال ننه بتول \nهست", true, true, new Vector2(1.5f, -4.6f), 0, "FlashMv", 0);
            PlaySound(alllaudio[21]);
        }
        else if (hlpNmMz == 6)
        {
            showHlp("مشکل اینجاست که ننه بتول\nفقط در ازای جواب دادن\nبه معماهاش به ما آب میده", true, false, new Vector2(0, 100), 0, "", 0);
            PlaySound(alllaudio[20]);
        }
        else if (hlpNmMz == 7)
        {
            showHlp("پس چی؟\nفکر کردی مفتی مفتیه؟!", true, false, new Vector2(0, 100), 0, "", 1);
            PlaySound(alllaudio[17]);
        }
        else if (hlpNmMz == 8)
        {
            showHlp("چاره ای نداریم، قبوله!\nبیاید شروع کنیم", true, false, new Vector2(0, 100), 0, "", 0);
            PlaySound(alllaudio[21]);
        }
        else if (hlpNmMz == 9)
        {
            showHlp("اینجا زمین من هست\nیکی از هم ولایتی ها\nیه بذر بهم داد تا بتونم\nکار رو شروع کنم", true, true, new Vector2(-2.55f, 2.35f), 0, "FlashMv", 0);
            // KshtFrst runs two seconds after the step-9 dialog opens, in parallel with it.
            Invoke("KshtFrst", 2f);
            PlaySound(alllaudio[19]);
        }
        else if (hlpNmMz == 10)
        {
            showHlp("حالا باید بهش آب بدیم؛\nبریم معما های ننه بتول\nرو حل کنیم", false, true, new Vector2(-1.9f, 2.47f), 24, "Hnd0Mv", 0);
            PlaySound(alllaudio[21]);
        }
        else if (hlpNmMz == 11 && lastfsl >= 1)
        {
            showHlp("امتیاز و سطح خود رو\nبالا ببر و با دوستات\nرقابت کن و  برای\nمزرعه وسایل جدید بگیر", false, true, new Vector2(0.75f, -4f), 224, "Hnd0Mv", 0);
        }
    }

    /// <summary>
    /// Waits the length of the dialog animator's current state on layer 0, then fires the pointer
    /// trigger. An empty trigger skips that step.
    /// </summary>
    IEnumerator StartHnd(GameObject obj, bool showHnd, Vector2 poss, float degg, string trigger)
    {
        yield return new WaitForSeconds(obj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
        if (trigger != "") obj.GetComponent<Animator>().SetTrigger(trigger);
    }

    /// <summary>
    /// Advances hlpNmMz and saves it under "HYOhpNmzz", so a restart resumes at the next step.
    /// </summary>
    public void CloseHlpBtn()
    {
        PlaySound(alllaudio[4]);
        // Step 8 closes the dialog and moves to 9 without calling HlpMngr, so step 9 is not opened
        // from here.
        if (hlpNmMz == 8)
        {
            GameObject.Find("Sahne").transform.GetChild(4).gameObject.SetActive(false);
            hlpNmMz++;
            PlayerPrefs.SetInt("HYOhpNmzz", hlpNmMz);
        }
        else if (hlpNmMz <= 11)
        {
            hlpNmMz++;
            PlayerPrefs.SetInt("HYOhpNmzz", hlpNmMz);
            GameObject.Find("Sahne").transform.GetChild(4).gameObject.SetActive(false);
            HlpMngr();
        }
        else
        {
            GameObject.Find("Sahne").transform.GetChild(4).gameObject.SetActive(false);
            hlpNmMz++;
            PlayerPrefs.SetInt("HYOhpNmzz", hlpNmMz);
        }
    }

    public void ChangeScene(string sceneName, bool shwStreet)
    {
        StartCoroutine(LoadingSceneRealProgress(sceneName, shwStreet));
    }

    /// <summary>
    /// Minimum time in milliseconds before the loaded scene may activate.
    /// </summary>
    private int doorDely = 1000;
    /// <summary>
    /// Loads the scene with activation held back, which keeps progress below done until activation
    /// is allowed. The street overlay appears after 500 ms when shwStreet is true. The switch
    /// happens only once loading has reached LOAD_READY_PERCENTAGE and doorDely has passed, so even
    /// a fast load waits about one second.
    /// </summary>
    IEnumerator LoadingSceneRealProgress(string sceneName, bool shwStreet)
    {
        long strtLoad = DateTime.Now.Ticks / 10000;
        long finLoad = DateTime.Now.Ticks / 10000;
        bool shwLoad = false;
        sceneAO = SceneManager.LoadSceneAsync(sceneName);
        sceneAO.allowSceneActivation = false;
        while (!sceneAO.isDone)
        {
            finLoad = DateTime.Now.Ticks / 10000 - strtLoad;
            if (finLoad > 500 && !shwLoad && shwStreet)
            {
                shwLoad = true;
                street.SetActive(true);
            }
            if (sceneAO.progress >= LOAD_READY_PERCENTAGE && finLoad > doorDely)
            {
                sceneAO.allowSceneActivation = true;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Returns the MD5 of input as 32 lowercase hex characters, or the empty string for empty
    /// input. Encoding.Default depends on the platform, so the same non-ASCII input can hash
    /// differently across systems.
    /// </summary>
    static string getMd5Hash(string input)
    {
        if (input == "") return "";
        MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
        byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));
        StringBuilder sBuilder = new StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("x2"));
        }
        return sBuilder.ToString();
    }

    /// <summary>
    /// Builds an identifier and returns its MD5. It first tries the telephony device id. With
    /// oldBehavior false, the secure-settings id is tried only if that call threw; with true, only
    /// if it returned empty. If the result is still empty, it uses the wlan0 MAC address with
    /// colons removed, and as a last resort the current millisecond count, which differs on every
    /// call.
    /// </summary>
    static string generateDeviceUniqueIdentifier(bool oldBehavior)    {
        string identifier = "";
            AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            string Context_TELEPHONY_SERVICE = new AndroidJavaClass("android.content.Context").GetStatic<string>("TELEPHONY_SERVICE");
            AndroidJavaObject telephonyManager = activity.Call<AndroidJavaObject>("getSystemService", Context_TELEPHONY_SERVICE);
            bool exceptionCaught = false;
            try {
                // This call throws a Java exception for people who don't have the permission "android.permission.READ_PHONE_STATE"
                identifier = telephonyManager.Call<string>("getDeviceId");
            } catch (Exception e) {
                exceptionCaught = true;
            }
            if (identifier == null)
                identifier = "";  // telephonyManager.Call<string>("getDeviceId") can return null

            if ((exceptionCaught && oldBehavior == false) || (!exceptionCaught && identifier == "" && oldBehavior == true)) {
                AndroidJavaClass settingsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
                string Settings_Secure_ANDROID_ID = settingsSecure.GetStatic<string>("ANDROID_ID");
            AndroidJavaObject contentResolver = activity.Call<AndroidJavaObject>("getContentResolver");
            identifier = settingsSecure.CallStatic<string>("getString", contentResolver, Settings_Secure_ANDROID_ID);
                if (identifier == null)
                    identifier = "";  // settingsSecure.CallStatic<string>("getString", contentResolver, Settings_Secure_ANDROID_ID) can return null
            }
            if (identifier == "") {
                string macAddress = "";
                try {
                StreamReader reader = new StreamReader("/sys/class/net/wlan0/address");
                    macAddress = reader.ReadLine();
                    reader.Close();
                } catch (Exception e) { }
                if (macAddress == "" || macAddress == null)
                {
                    identifier = (DateTime.Now.Ticks / 10000) + "";
                } else
                {
                    identifier = macAddress.Replace(":", "");
                }
            }
        return getMd5Hash(identifier);
    }

    /// <summary>
    /// Runs only once a server id is stored under "HDmDDDv". Otherwise submitIfNot(2) registers
    /// first, and WaitForInsr calls back here after it stores the id.
    /// </summary>
    private void DvGftAndSndDt()
    {
        if (PlayerPrefs.HasKey("HDmDDDv"))
        {
            string url = UrBse + "/gvdvv.php";
            string gftDs = PlayerPrefs.GetString("HDmDDDv");
            // "PLYdy" holds a millisecond timestamp; when it is missing, the default is now, so
            // diff is 0. For example, a timestamp 3 days old gives 259,200,000 / 86,400,000, which
            // is 3 whole days.
            long day = Convert.ToInt64(PlayerPrefs.GetString("PLYdy", (DateTime.Now.Ticks / 10000) + ""));
            long diff = (DateTime.Now.Ticks / 10000 - day) / 86400000;
            int boost1 = PlayerPrefs.GetInt("Srvboost1", 0);
            int boost2 = PlayerPrefs.GetInt("Srvboost2", 0);
            int boost3 = PlayerPrefs.GetInt("Srvboost3", 0);
            int kmmk1 = PlayerPrefs.GetInt("SrvKmmk1", 0);
            int kmmk2 = PlayerPrefs.GetInt("SrvKmmk2", 0);
            int kmmk3 = PlayerPrefs.GetInt("SrvKmmk3", 0);
            int srvVifrom = PlayerPrefs.GetInt("SrvKmVij", 0);
            // Reads the float, falling back to an int stored under the same key.
            float boostNmr = PlayerPrefs.GetFloat("SrvNmBkh", PlayerPrefs.GetInt("SrvNmBkh", 0));
            // The share of QPplAAA not covered by boostNmr. For example, 20 and 5 give 0.75.
            float boostSrd = (PlayerPrefs.GetInt("QPplAAA") - boostNmr) / PlayerPrefs.GetInt("QPplAAA");
            // These are float divisions, so a zero count yields NaN or Infinity instead of
            // throwing, and that text is sent as is.
            float boostSrd_Mamol = (float)PlayerPrefs.GetInt("SrvNmBkh_Mamol", 0) / (float)PlayerPrefs.GetInt("SrvPlyyyy_Mamol", 0);
            float boostSrd_Keyyy = (float)PlayerPrefs.GetInt("SrvNmBkh_Keyyy", 0) / (float)PlayerPrefs.GetInt("SrvPlyyyy_Keyyy", 0);
            float boostSrd_Moosh = (float)PlayerPrefs.GetInt("SrvNmBkh_Moosh", 0) / (float)PlayerPrefs.GetInt("SrvPlyyyy_Moosh", 0);
            float boostSrd_Gndm = (float)PlayerPrefs.GetInt("SrvNmBkh_Sat", 0) / (float)PlayerPrefs.GetInt("SrvPlyyyy_Sat", 0);
            int Fnth = PlayerPrefs.GetInt("SrvDvt", 0);
            int bnr = PlayerPrefs.GetInt("SrvBnr", 0);
            // Total of the item purchase counters, including the offer item.
            int DbgItemm = PlayerPrefs.GetInt("itemPk1") + PlayerPrefs.GetInt("itemPk2") + PlayerPrefs.GetInt("itemPk3")
                            + PlayerPrefs.GetInt("itemPk4") + PlayerPrefs.GetInt("itemPk5") + PlayerPrefs.GetInt("itemPk6")
                            + PlayerPrefs.GetInt("itemPk7") + PlayerPrefs.GetInt("itemPk_Offr");
            int stReview = PlayerPrefs.GetInt("SrvSeVd", 0);
            int stRevCC = PlayerPrefs.GetInt("SrvSeVdCC", 0);
            WWWForm form = new WWWForm();
            form.AddField("AppVr", PlayerPrefs.GetInt("WjOjSVe"));
            form.AddField("dvUpd", 0);
            form.AddField("dvmy", gftDs);
            // Fields are joined with '@' in a fixed order, and the receiver depends on their
            // positions, so fields may only be added at the end. The literal 00 entries take up
            // positions too. The first field adds lvlChanger(lastfsl) and lastlvl.
            form.AddField("DatMy", (GameManagerScript.lvlChanger(lastfsl) + lastlvl) + "@" + diff + "@" + (xRvC - 10) + "@" +
                                    boost1 + "@" + boost2 + "@" + boost3 + "@" + kmmk1 + "@" + kmmk2 + "@" + kmmk3 + "@" +
                                    PlayerPrefs.GetString("srvByItm") + "@" + srvVifrom + "@" + boostNmr + "@" +
                                    PlayerPrefs.GetInt("QPplAAA") + "@" + boostSrd + "@" +
                                    PlayerPrefs.GetInt("FnItHOO") + "@" + PlayerPrefs.GetInt("FnItAKR") + "@00@" +
                                    DbgItemm + "@" + PlayerPrefs.GetInt("SrvByEnrr", 0) + "@" + stReview + "@" + stRevCC + "@" +
                                    PlayerPrefs.GetInt("WjOjSVe") + "@" +
                                    bnr + "@" + Fnth + "@" +
                                    PlayerPrefs.GetInt("EEDDccc") + "@" +
                                    PlayerPrefs.GetInt("SrvGrrCC") + "@" + PlayerPrefs.GetInt("SrvByYakh") + "@" +
                                    boostSrd_Mamol + "@" + boostSrd_Keyyy + "@" +
                                    boostSrd_Moosh + "@" + boostSrd_Gndm + "@" +
                                    "00@00@00" +
                                    "");
            // Passing a form makes this a POST; the coroutine yields until it finishes.
            WWW www = new WWW(url, form);
            StartCoroutine(WaitForRecGft(www));
        }
        else {
            submitIfNot(2);
        }
    }

    /// <summary>
    /// The reply is '_'-separated segments of the form "name:value"; the value after ':' in the
    /// second segment is compared with "2".
    /// </summary>
    IEnumerator WaitForRecGft(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            string[] infosr = www.text.Split('_');
            if(infosr[1].Substring(infosr[1].IndexOf(":") + 1) == "2"){
            }
        }
    }

    /// <summary>
    /// reqUsr 0 gives user-facing dialogs on the result; any other value registers silently and
    /// then uploads stats. In the editor the Android calls are unavailable, so Unity's own device
    /// id is used.
    /// </summary>
    private void submitIfNot(int reqUsr)
    {
        WWWForm form = new WWWForm();
        string url = UrBse + "/InsVsGvdvv.php";
        form.AddField("upRn", "0");
        form.AddField("NmMr", "");
        form.AddField("CdUr", "");
        if (!Application.isEditor) dvcIdenti = generateDeviceUniqueIdentifier(false);
        else dvcIdenti = SystemInfo.deviceUniqueIdentifier;
        form.AddField("CdMy", dvcIdenti);
        WWW wwwHolder = new WWW(url, form);
        StartCoroutine(WaitForInsr(wwwHolder, reqUsr));
    }

    /// <summary>
    /// Segment 0 of the reply carries the id after ':', and segment 2 carries a status code. With
    /// code "23000", any id but "0" is accepted; otherwise the ids "0" and "1" are both rejected.
    /// For example, "id:57_x_23000" stores "57".
    /// </summary>
    IEnumerator WaitForInsr(WWW www, int reqState)
    {
        yield return www;
        if(reqState == 0) { 
            if (www.error == null)
            {
                string[] infosr = www.text.Split('_');
                if (infosr[2] == "23000") {
                    if (infosr[0].Substring(infosr[0].IndexOf(":") + 1) != "0")
                    {
                        PlayerPrefs.SetString("HDmDDDv", infosr[0].Substring(infosr[0].IndexOf(":") + 1));
                        // On success in the interactive path, the dialog closes and child 1 of
                        // canvas child 2 is shown.
                        hideDialog();
                        cnvs.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        showDialog("خطایی رخ داده! لطفا دوباره\nتلاش کنید", true);
                    }
                }
                else if (infosr[0].Substring(infosr[0].IndexOf(":") + 1) != "0" &&
                    infosr[0].Substring(infosr[0].IndexOf(":") + 1) != "1")
                {
                    PlayerPrefs.SetString("HDmDDDv", infosr[0].Substring(infosr[0].IndexOf(":") + 1));
                    hideDialog();
                    cnvs.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
                }
                else {
                    showDialog("خطایی رخ داده! لطفا دوباره\nتلاش کنید", true);
                }
            }
            else
            {
                // A network error gets its own message, separate from a rejected reply.
                showDialog("لطفا از روشن بودن اینترنت\nمطمئن شوید", true);
            }
        }
        else {
            // The silent path shows no message on failure and, on success, calls DvGftAndSndDt,
            // which now finds "HDmDDDv" and uploads.
            if (www.error == null)
            {
                string[] infosr = www.text.Split('_');
                if (infosr[2] == "23000") {
                    if (infosr[0].Substring(infosr[0].IndexOf(":") + 1) != "0")
                    {
                        PlayerPrefs.SetString("HDmDDDv", infosr[0].Substring(infosr[0].IndexOf(":") + 1));
                        DvGftAndSndDt();
                    }
                }
                else if(infosr[0].Substring(infosr[0].IndexOf(":") + 1) != "0" &&
                    infosr[0].Substring(infosr[0].IndexOf(":") + 1) != "1")
                {
                    PlayerPrefs.SetString("HDmDDDv", infosr[0].Substring(infosr[0].IndexOf(":") + 1));
                    DvGftAndSndDt();
                }
            }
        }
    }

    /// <summary>
    /// Seven lines of dialogue joined by '+', the same separator the notification texts use.
    /// </summary>
    private readonly string jomlatAkhr = "عالی بود هر کسی نمیتونه رضایت خانواده ما رو بدست بیاره...+" +
                        "از امروز به بعد تو و اکرم نامزد هم هستین..+اما هنوز کارای زیادی " +
                        "دارین تا بتونین برین سر خونه زندگیتون...+" +
                        "وااای هوشنگ بهت افتخار میکنم تو به خاطر من سختی زیادی " +
                        "کشیدی+اکرم من بخاطر تو تا قله قافم میرم+" +
                        "هوشنگ من دارم برای اون لحظه ای که لباس عروس و دامادی میپوشیم لحظه شماری میکنم+" +
                        "منم همینطور، ولی فکر کنم بابات یه خوابایی برامون دیده...";

    /// <summary>
    /// Time-unit labels are converted once at construction; the trailing spaces separate each unit
    /// from the next number.
    /// </summary>
    private readonly string dyStr = Fa.faConvert("روز  ");
    private readonly string hrsStr = Fa.faConvert("ساعت  ");
    private readonly string minStr = Fa.faConvert("دقیقه ");
    private readonly string secStr = Fa.faConvert("ثانیه");
}
