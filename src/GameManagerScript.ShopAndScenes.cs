/*
 * Handles local notification scheduling, the sound toggle, the settings and exit dialogs, scene
 * changes, the special-offer and shop dialogs, in-app purchase buttons and rewarded-video
 * requests. Most methods read and write PlayerPrefs keys directly. They drive the UI by child
 * index under shared fields such as Ss, GoalGrp, offerDlg, enrgDlg and jooshDlg, so the order of
 * children in the hierarchy matters to this code. back and back_Where save progress flags and
 * reschedule notifications through NotifManager. They then either load the "Amngr" scene or play
 * the cover animation and call ChangeScene, whose coroutine holds scene activation until loading
 * is ready and at least one second has passed. The sound field uses 0 for sound on and 1 for
 * muted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Networking;
using GoogleMobileAds.Api;
using System.Collections;
using ArabicSupport;
using TapsellPlusSDK;

public partial class GameManagerScript:MonoBehaviour {

    void NotifManager(){
        // Cancels challenge notification IDs 7, 6, 5 and 4 before any are rescheduled, so stale
        // challenge alerts never survive a reschedule.
        for(int i=3;i>=0;i--)
        LocalNotification.CancelNotification(4+i);
        PlayerPrefs.SetInt("CHListNotfCount" ,challngList.Count);
        int msgNum=UnityEngine.Random.Range(0,6);

        // BrThDy holds a millisecond timestamp as a string; if the key is missing the default is
        // the current time, which makes elapsedTime start at 0.
        long PastTime=Convert.ToInt64(PlayerPrefs.GetString("BrThDy", (System.DateTime.Now.Ticks/ TimeSpan.TicksPerMillisecond).ToString()));
        long NowTime=System.DateTime.Now.Ticks/ TimeSpan.TicksPerMillisecond;
        long elapsedTime= NowTime- PastTime;
        
        // Turns time since the saved timestamp into time left until 24 hours after it; e.g. saved
        // 20 h ago gives 86,400,000 − 72,000,000 = 14,400,000 ms (4 h).
        elapsedTime=1000 * 60 * 60 * 24 - elapsedTime;
       
        // Once more than a day has passed the remaining time clamps to 0, and every
        // reward-notification branch below requires it to be positive.
        if(elapsedTime<0){
            elapsedTime=0;
        }
        // Energy refills 30 minutes per missing unit up to 7; if the reward time is within an hour
        // of the refill time, only reward ID 3 is sent and refill ID 1 is cancelled. E.g. enrg 5
        // means 3,600,000 ms; against 4 h remaining the gap is 3 h, so this branch is skipped.
        if((Math.Abs(elapsedTime-((7-enrg)*30*60*1000)) <1000*60*60 && elapsedTime>0)){
            LocalNotification.CancelNotification(1);
            LocalNotification.CancelNotification(3);
            LocalNotification.SendNotification(3, elapsedTime, "جایزه رایگان امروز", "بریم گردونه رو بچرخونیم..." , new Color32(0xff, 0x44, 0x44, 255), true, false , true, "notify_gardon", null, "default");
        }
        else if(enrg<7){
            LocalNotification.CancelNotification(1);
            LocalNotification.CancelNotification(3);
            LocalNotification.SendNotification(1, (7-enrg)*30*60*1000, "شاخه گلها آمادست", "بریم خواستگاری..." , new Color32(0xff, 0x44, 0x44, 255), true, false , true, "notify_gol", null, "default");
        }
        
        
        // The daily reward alert ID 3 is rescheduled whenever time remains, whichever branch ran
        // above.
        if(elapsedTime>0){
            LocalNotification.CancelNotification(3);
            LocalNotification.SendNotification(3, elapsedTime, "جایزه رایگان امروز", "بریم گردونه رو بچرخونیم..." , new Color32(0xff, 0x44, 0x44, 255), true, false , true, "notify_gardon", null, "default");
        }

        if(challngList.Count>0){
            for(int i=challngList.Count-1; i >= 0; i-- ){
                // Item2 is halved and then used as hours. E.g. Item2 = 10 gives 5 hours, which
                // becomes 18,000,000 ms in the send call below.
                long timeRemainInNotif= challngList[i].GetComponent<Challengs>().Get_notifyData().Item2/2;
                // Item1 is split on '+': the first part becomes the notification title and the
                // second the icon name passed to SendNotification.
                string titleIfBGim=challngList[i].GetComponent<Challengs>().Get_notifyData().Item1;
                if(timeRemainInNotif>0){
                    Debug.Log("notif: "+ challngList[i]+"     timeRemainInNotif: "+ timeRemainInNotif+"   "+titleIfBGim);
                    // Per-index keys CHzmNotf/ChtxNotf line up with notification ID 4+i, so index
                    // i always maps to the same slot.
                    PlayerPrefs.SetInt("CHzmNotf"+i, (int) timeRemainInNotif);
                    PlayerPrefs.SetString("ChtxNotf"+i, titleIfBGim);
                    string messageBody="فقط "+ timeRemainInNotif +" ساعت وقت باقی مونده";
                    LocalNotification.SendNotification(4+i, timeRemainInNotif*1000*60*60, titleIfBGim.Split('+')[0] , messageBody , new Color32(0xff, 0x44, 0x44, 255), true, false , true, titleIfBGim.Split('+')[1], null, "default");
                } 
            }
        }
        else{
            // With no challenges, one generic message goes out on ID 4 after 3 hours; the getNotif
            // text splits into title, body and icon.
            LocalNotification.SendNotification(4, 1000*60*60*3, Famil.getNotif(msgNum).Split('+')[0] , Famil.getNotif(msgNum).Split('+')[1] , new Color32(0xff, 0x44, 0x44, 255), true, false , true, Famil.getNotif(msgNum).Split('+')[2], null, "default");
        }
        // Picks a fresh random message so the repeating daily alert can differ from the one above.
        msgNum=UnityEngine.Random.Range(0,6);
        LocalNotification.CancelNotification(2);
        // Repeating ID 2 first fires one day plus the remaining reward time, then repeats every 24
        // hours.
        LocalNotification.SendRepeatingNotification(2, 1000*60*60*24 + elapsedTime , 1000*60*60*24, Famil.getNotif(msgNum).Split('+')[0] , Famil.getNotif(msgNum).Split('+')[1] , new Color32(0xff, 0x44, 0x44, 255), true, false , true, Famil.getNotif(msgNum).Split('+')[2], null, "default");

    }
    
    

    public void setState(int state){
        this.state=state;
    }
    
    public int getGameState(){
        return this.state;
    }
    
    
    /// <summary>
    /// Effects play only while sound is 0, so every PlaySound call is silent when muted.
    /// </summary>
    private void PlaySound(AudioClip soundClip){
        if(sound==0)
            audSourceEfx.PlayOneShot(soundClip);
    }
    private void PlaySoundVolume(AudioClip soundClip, float volume){
        if(sound==0)
            audSourceEfx.PlayOneShot(soundClip, volume);
    }
    
    public void OffOn(GameObject dlog){
        // sound on
        if(sound==0){
            // The click plays before sound becomes 1, since PlaySound stops playing anything once
            // sound is 1.
            PlaySound(allaudio[10]);
            sound=1;
            dlog.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
            // Clearing the clip marks the music as stopped, so unmuting knows it must restart it.
            audSource.clip=null;
        }
        // sound off
        else{
            sound=0;
            dlog.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
            // Restarts the background track allaudio[0] only if muting cleared it, so an already
            // playing track is not restarted.
            if(audSource.clip==null){
                audSource.clip=allaudio[0];
                audSource.Play();
            }
            // Plays after sound is set to 0, so the click is audible.
            PlaySound(allaudio[11]);
        }
        PlayerPrefs.SetInt("sound", sound);
    }

    public void ShwExit(){
        PlaySound(allaudio[11]);
        ExitDialog.SetActive(true);
        GoalGrp.GetChild(11).GetChild(0).gameObject.SetActive(false);
    }
    
    public void Setting(GameObject dlog){
        if(!dlog.activeSelf){
            PlaySound(allaudio[11]);
            dlog.SetActive(true);
            // Syncs the mute indicator with the saved sound setting each time the dialog opens.
            if(sound==1)
                dlog.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
            else
                dlog.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
        }
        else{
            PlaySound(allaudio[10]);
            dlog.SetActive(false);
        }
    }
    
    public void back(bool shwAd){
        // Sets OpnMp to 1 before leaving the level scene.
        PlayerPrefs.SetInt("OpnMp",1);
        // adCnt counts only returns where an ad is allowed, and is persisted so the count carries
        // over between sessions.
        adCnt=PlayerPrefs.GetInt("BAddCnnn");
        if(shwAd){
            adCnt++;
            PlayerPrefs.SetInt("BAddCnnn", adCnt);
        }
        Debug.Log("noAd:  "+ shwAd+"     adCnt: "+ adCnt);
        
        // Notifications are rescheduled before the scene changes.
        NotifManager();
        // With fsl above 2 the ad scene loads on every second eligible return, e.g. adCnt going
        // from 3 to 4. With fsl of 2 or less, every eligible return loads it. lvl must also be
        // below numLvs.
        if(shwAd && lvl <numLvs && fsl>2 && adCnt%2==0){
            SceneManager.LoadSceneAsync("Amngr");
        }
        else if(shwAd && lvl <numLvs && fsl<=2){
            SceneManager.LoadSceneAsync("Amngr");
        }
        else{
            // Without an ad, the cover animation plays while the map scene loads.
            Cvr.SetActive(true);
            Cvr.GetComponent<Animator>().SetTrigger("Qclose");
            ChangeScene("Mp");
        }
    }
    
    public void back_Where(int location){
        // For help steps 10 and 18 the step advances (18 to 21, 10 to 14) and lastSpeakShw is
        // incremented and saved.
        if(hlpNm==10 || hlpNm ==18){
            lastSpeakShw++;
            PlayerPrefs.SetInt("VHchtLast" ,lastSpeakShw);
            if(hlpNm ==18){
                hlpNm+=3;
            }
            else{
                hlpNm+=4;
            }
            PlayerPrefs.SetInt("GYOhpNm" ,hlpNm);
        }
        PlayerPrefs.SetInt("locationEntr",location);
        // Passes false, so leaving through this path never shows an ad.
        back(false);
    }
    
    public void ChangeScene(string sceneName) {
        StartCoroutine(LoadingSceneRealProgress(sceneName));
    }
    
    IEnumerator LoadingSceneRealProgress(string sceneName)
    {
        long strtLoad=System.DateTime.Now.Ticks/ TimeSpan.TicksPerMillisecond;
        long endLoad=System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        sceneAO = SceneManager.LoadSceneAsync(sceneName);
        // Holds activation so the new scene does not appear as soon as it is loaded.
        sceneAO.allowSceneActivation = false;
        while (sceneAO.isDone == false)
        {
            // 이 코드를 통해 좀 더 자연스러운 로딩화면 구현이 가능
            if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
            {
                endLoad=System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                // Activation waits until at least 1000 ms have passed since the load began, so the
                // loading screen shows for at least a second.
                if(endLoad-strtLoad >1000){
                    sceneAO.allowSceneActivation = true;
                }
                
            }

            // Yields one frame per check until Unity reports the load done.
            yield return null;
        }
    }
    
    public void enterOffer(int which){
        PlaySound(allaudio[24]);
        PlaySound(allaudio[33]);
        offerDlg.gameObject.SetActive(true);
        // GoalGrp child 8 is hidden once OfferShw reaches OfferShwMx.
        GoalGrp.GetChild(8).gameObject.SetActive(OfferShw == OfferShwMx? false : true);
        GoalGrp.GetChild(10).GetComponent<RectTransform>().anchoredPosition= new Vector2(GoalGrp.GetChild(10).GetComponent<RectTransform>().anchoredPosition.x ,-400);
        if(which==0){
            offerDlg.GetChild(0).GetChild(0).gameObject.SetActive(true);
            offerDlg.GetChild(0).GetChild(2).gameObject.SetActive(true);
            offerDlg.GetChild(0).GetChild(3).gameObject.SetActive(true);   
            offerDlg.GetChild(0).GetChild(4).gameObject.SetActive(false);        
            // State 120 marks the offer as open; hideOffer sets it back to 0.
            state=120;
            int zrf=9500;
            string qur="2@2@1@0@0";
            
            // The coin bonus starts at 8000 and drops by 3500 for each item found below. E.g. both
            // found gives 1000, and only clothing found gives 4500.
            zrf-=1500;
            
            // LLLstLbsEvn holds a clothing id. If that id sits at the last index, the search
            // restarts from id 0.
            int tmpoffr=PlayerPrefs.GetInt("LLLstLbsEvn",0);
            int savePrf=-1;
            if(Array.IndexOf(Famil.lebasIds ,tmpoffr) >= Famil.lebasIds.Length-1)
                tmpoffr=0;
            int counter=Array.IndexOf(Famil.lebasIds ,tmpoffr);
            // Scans forward from the position after tmpoffr, wrapping to index 0 at the end. It
            // takes the first id whose MMooLebsAchv pref is not positive and whose index is at or
            // after tmpoffr's.
            for(int i=0;i<Famil.lebasIds.Length;i++){
                counter++;
                if(Array.IndexOf(Famil.lebasIds ,Famil.lebasIds[counter])  >= Array.IndexOf(Famil.lebasIds ,tmpoffr) &&  PlayerPrefs.GetInt("MMooLebsAchv"+Famil.lebasIds[counter])<=0){
                    Debug.Log("Offer lebs: yea that is it: "+ Famil.lebasIds[counter]);
                    tmpoffr=Famil.lebasIds[counter];
                    savePrf=tmpoffr;
                    break;
                }
                if(counter>= Famil.lebasIds.Length-1){
                    tmpoffr=0;
                    counter=-1;
                }
            }
            
            // savePrf stays -1 when no clothing qualifies, and a 0 is appended in its place.
            if(savePrf==-1){
                qur+="@0";
            }
            else{
                zrf-=3500;
                qur+="@"+savePrf;
                // The icon asset is loaded from Resources at LebasHa/<id>_icon, and its bannr
                // sprite fills the clothing slot.
                ItemAd tmp1= Resources.Load<ItemAd>("LebasHa/"+tmpoffr+"_icon");
                offerDlg.GetChild(0).GetChild(2).GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite=tmp1.bannr;
                
            }
            
            // The same forward, wrapping search runs over carIds, using LsssstMshEvn as the start
            // and SSooMashAchv as the ownership pref.
            int tmpoffr1=PlayerPrefs.GetInt("LsssstMshEvn",0);
            int savePrf1=-1;
            if(Array.IndexOf(Famil.carIds ,tmpoffr1) >= Famil.carIds.Length-1)
                tmpoffr1=0;
            
            counter=Array.IndexOf(Famil.carIds ,tmpoffr1);
            for(int i=0;i<Famil.carIds.Length;i++){
                 counter++;
                 Debug.Log("i: "+ i +"  counter: "+ counter+"   MashnHaPrefSave: "+Famil.carIds[counter]+"  "+ PlayerPrefs.GetInt("SSooMashAchv"+Famil.carIds[counter]));
                if(Array.IndexOf(Famil.carIds ,Famil.carIds[counter])  >= Array.IndexOf(Famil.carIds ,tmpoffr1)&&  PlayerPrefs.GetInt("SSooMashAchv"+Famil.carIds[counter])<=0){
                    Debug.Log("Offer car: yea that is it: "+ Famil.carIds[counter]);
                    tmpoffr1=Famil.carIds[counter];
                    savePrf1=tmpoffr1;
                    break;
                }
                if(counter>= Famil.carIds.Length-1){
                    tmpoffr1=0;
                    counter=-1;
                }
            }
            
            
            
            if(savePrf1==-1){
                qur+="@0";
                
            }
            else{
                zrf-=3500;
                qur+="@"+savePrf1;
                ItemAd tmp1= Resources.Load<ItemAd>("Mashin/"+tmpoffr1+"_icon");
                offerDlg.GetChild(0).GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite=tmp1.bannr;
            }
            

            // The finished string is eight '@' fields, e.g. "2@2@1@0@0@12@0@4500" for clothing 12,
            // no car and a 4500 coin bonus.
            qur+="@"+zrf;

            offerDlg.GetChild(0).GetChild(2).GetChild(2).GetChild(1).GetComponent<Text>().text= Fa.faConvert(" سکه")+zrf;
            
            // Persists the offer contents under NERjyzeee.
            PlayerPrefs.SetString("NERjyzeee", qur);
        }
        else{
            
            // Any other value of which shows only panel 4 of the offer dialog, without building an
            // offer.
            offerDlg.GetChild(0).GetChild(0).gameObject.SetActive(false);
            offerDlg.GetChild(0).GetChild(2).gameObject.SetActive(false);
            offerDlg.GetChild(0).GetChild(3).gameObject.SetActive(false);   
            offerDlg.GetChild(0).GetChild(4).gameObject.SetActive(true);        

        }
        // Switches the music to the offer track only while sound is on and lvl is below numLvs;
        // hideOffer restores track 0 under the same test.
        if(sound==0 && lvl<numLvs){
            audSource.clip=allaudio[39];
            audSource.Play();
        }
        
    }
    
    public void hideOffer(){
        PlaySound(allaudio[10]);
        state=0;
        offerDlg.gameObject.SetActive(false);
        if(sound==0 && lvl<numLvs){
            audSource.clip=allaudio[0];
            audSource.Play();
        }
        // Reactivates challenges after the offer closes.
        ActivateChallenges();
    }
    
    public void enterShop(int fromState){
        PlaySound(allaudio[11]);
        GoalGrp.GetChild(11).GetChild(0).gameObject.SetActive(false);
        // With store type 0, the shop stays closed until progress passes lastfsl 0 and level 5 of
        // lastfsl 1.
        if(MultiStore.iabType==0){
            if(lastfsl==0 || (lastfsl==1 && lastlvl<5)){
                ErrorText("سکه رایگان هنوز آماده نیست");
                return;
            }
        }
        
        
        // Opens only when the current state matches the caller's state, so calls from another
        // state do nothing.
        if(state==fromState){
            finshBy=false;
            Ss.SetActive(true);
            // Displayed coins are always xRvC minus 10; bIfreeCoin keeps the same offset.
            Ss.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text =Fa.faConvert(""+(xRvC-10));
            if(tlCC==1) Ss.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(0).GetComponent<Text>().text="-";
            if(insCC==1) Ss.transform.GetChild(0).GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text="-";
            if(PlayerPrefs.GetInt("takhfff" ,0)>0){
                Ss.transform.GetChild(0).GetChild(14).gameObject.SetActive(true);
            }else{
                Ss.transform.GetChild(0).GetChild(14).gameObject.SetActive(false);
            }
            // The free coin button, child 13, replaces child 5 while JKJfreCc is below fsl, which
            // allows one claim per fsl value.
            if(PlayerPrefs.GetInt("JKJfreCc" ,0)<fsl){
                Ss.transform.GetChild(0).GetChild(13).gameObject.SetActive(true);
                Ss.transform.GetChild(0).GetChild(5).gameObject.SetActive(false);
            }else{
                Ss.transform.GetChild(0).GetChild(13).gameObject.SetActive(false);
                Ss.transform.GetChild(0).GetChild(5).gameObject.SetActive(true);
            }
            CheckVdEnable();
        }
    }
    
    private void CheckVdEnable(){
        // EFgnnCn is the video counter; a value of 1 together with a future unlock time keeps the
        // video buttons locked.
        countVd=PlayerPrefs.GetInt("EFgnnCn");
        long utime=System.DateTime.Now.Ticks/ TimeSpan.TicksPerMillisecond;
        unlockStrtTm=utime;
        if(PlayerPrefs.HasKey("EFzmUnL")){
            unlockStrtTm=System.Convert.ToInt64(PlayerPrefs.GetString("EFzmUnL" ,utime.ToString()));
        }
        else{
            // On the first call the unlock time is set to now, which makes differUnlk 0 and
            // unlocked.
            PlayerPrefs.SetString("EFzmUnL" ,utime.ToString());
        }
        // differUnlk is positive while the stored unlock time is still ahead; e.g. 5 minutes ahead
        // gives 300,000.
        differUnlk=unlockStrtTm-utime;
        
        // The video buttons in the shop, energy and joosh dialogs are all locked first, then
        // unlocked below when allowed.
        Ss.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable=false;
        Ss.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(true);
        enrgDlg.transform.GetChild(0).GetChild(4).GetComponent<Button>().interactable=false;
        enrgDlg.transform.GetChild(0).GetChild(4).GetChild(1).gameObject.SetActive(true);
        jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetComponent<Button>().interactable=false;
        jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(true);
        GoalGrp.GetChild(3).GetChild(3).gameObject.SetActive(false);
        
        if(countVd!=1 || (countVd==1 && differUnlk<=0)){
            Ss.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable=true;
            Ss.transform.GetChild(0).GetChild(3).GetChild(1).gameObject.SetActive(false);
            enrgDlg.transform.GetChild(0).GetChild(4).GetComponent<Button>().interactable=true;
            enrgDlg.transform.GetChild(0).GetChild(4).GetChild(1).gameObject.SetActive(false);
            jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetComponent<Button>().interactable=true;
            jooshDlg.GetChild(0).GetChild(2).GetChild(4).GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
            // GoalGrp's video shortcut appears only once fsl is above 0.
            if(fsl>0 ){
                GoalGrp.GetChild(3).GetChild(3).gameObject.SetActive(true);
            }
            // Once the lock has expired the counter resets to 0, so the next check passes without
            // a time comparison.
            if(countVd==1){
                countVd=0;
                PlayerPrefs.SetInt("EFgnnCn" ,countVd);
            }
        }
    }
    
    public void hideShop(){
        // Resets both click flags, which inV also clears.
        teleClicked =false;
        insClicked =false;
        PlaySound(allaudio[10]);
        Ss.SetActive(false);
    }

    public void bIfreeCoin(){
        if(PlayerPrefs.GetInt("JKJfreCc" ,0)<fsl){
            // Records the current fsl first, so repeated taps within the same fsl fall through to
            // the error message.
            PlayerPrefs.SetInt("JKJfreCc" ,fsl);
            xRvC+=100;
            // Coins are stored encoded through encoood, and also plainly as the displayed value;
            // e.g. xRvC 510 becomes 610, shown as 600.
            PlayerPrefs.SetString("lxRvCl" , encoood(xRvC.ToString()));
            PlayerPrefs.SetInt("lxRvClFk" , xRvC-10);
            GoalGrp.GetChild(3).GetComponentInChildren<Text>().text =""+(xRvC-10);
            Ss.transform.GetChild(1).gameObject.GetComponentInChildren<Text>().text =Fa.faConvert(""+(xRvC-10));
            FrstDlog.GetChild(1).GetComponentInChildren<Text>().text=""+(xRvC-10);
            Ss.transform.GetChild(0).GetChild(13).GetChild(0).GetChild(0).GetComponent<Text>().text="-";
            PlaySound( allaudio[5]);
            showDialog(" +100 سکه رایگان اضافه شد" , true);
        }else{
            ErrorText("بعدا دوباره میتونی سکه بگیری");
        }
    }
    private void checkStoreInstall(){
        // For store types 1 and 2, checks that the matching store app package is installed and
        // shows a dialog if it is missing; type 0 is never checked.
        if(MultiStore.iabType==1 && !GetComponent<NativeShareScript>().IsAppInstalled("com.farsitel.bazaar")){
            showDialog("لطفا ابتدا اپلیکیشن بازار را نصب\nو یا بازی را از گوگل پلی\nبروزرسانی کنید",true);
            return;
        }else if(MultiStore.iabType==2 && !GetComponent<NativeShareScript>().IsAppInstalled("ir.mservices.market")){
            showDialog("لطفا ابتدا اپلیکیشن مایکت را نصب\nو یا بازی را از گوگل پلی\nبروزرسانی کنید",true);
        }
    }
    public void bItmOne(){
        PlaySound( allaudio[5]);
        showDialog("در حال برقراری ارتباط ..." , false);
        // Each purchase button follows this pattern: a click sound, a connecting dialog, then
        // purchaseProduct with its own product id and number, followed by the store-install check.
        MultiStore.purchaseProduct("500khas" , 60000);
        checkStoreInstall();
    }
    public void bItmtwo(){
        PlaySound( allaudio[5]);
        showDialog("در حال برقراری ارتباط ..." , false);
        MultiStore.purchaseProduct("1000khas" , 140000);
        checkStoreInstall();
    }
    public void bItmthree(){
        PlaySound( allaudio[5]);
        showDialog("در حال برقراری ارتباط ..." , false);
        MultiStore.purchaseProduct("5000khas" , 49000);
        checkStoreInstall();
    }
    public void bItmfour(){
        PlaySound( allaudio[5]);
        showDialog("در حال برقراری ارتباط ..." , false);
        MultiStore.purchaseProduct("20000crtkhas" , 190000);
        checkStoreInstall();
    }
    public void bItmfive(){
        PlaySound( allaudio[5]);
        showDialog("در حال برقراری ارتباط ..." , false);
        MultiStore.purchaseProduct("6khas" , 650000);
        checkStoreInstall();
    }
    public void bItmSix(){
        PlaySound( allaudio[5]);
        showDialog("در حال برقراری ارتباط ..." , false);
        MultiStore.purchaseProduct("7khas" , 450000);
        checkStoreInstall();
    }
    public void bItmSeven(){
        PlaySound( allaudio[5]);
        showDialog("در حال برقراری ارتباط ..." , false);
        MultiStore.purchaseProduct("8khas" , 990000);
        checkStoreInstall();
    }
    
    
    
    public void bItmOffer(){
        PlaySound( allaudio[11]);
        showDialog("در حال برقراری ارتباط ..." , false);
        // The offer purchases use click sound 11 instead of 5 but otherwise follow the same
        // pattern as the item buttons.
        MultiStore.purchaseProduct("6khas_Offer" , 190000);
        checkStoreInstall();
    }
    public void bItmOffer_2(){
        PlaySound( allaudio[11]);
        showDialog("در حال برقراری ارتباط ..." , false);
        MultiStore.purchaseProduct("9khas_Offer" , 270000);
        checkStoreInstall();
    }
    public void bItmOffer_3(){
        PlaySound(allaudio[11]);
        showDialog("در حال برقراری ارتباط ..." , false);
        MultiStore.purchaseProduct("29000khasNew" , 350000);
        checkStoreInstall();
    }
    
    
    
    public void inV(int placeVd){
        insClicked =false;
        teleClicked =false;
        PlaySound( allaudio[11]);
        
        // Rewarded videos are offered only when AAAgeRang is not 1; otherwise an error text is
        // shown.
        if(PlayerPrefs.GetInt("AAAgeRang")!=1){
            showDialog("برای دریافت جایزه  ،  ویدیو \n را تا انتها ببینید",false);
            string tapsellPlusAdId="YOUR_TAPSELL_ZONE_ID_0";
            // placeVd 0, 1 or 2 selects a zone id; any other value keeps the zone 0 default.
            if(placeVd==0){
                tapsellPlusAdId="YOUR_TAPSELL_ZONE_ID_0";
            }else if(placeVd==1){
                tapsellPlusAdId="YOUR_TAPSELL_ZONE_ID_1";
            }else if(placeVd==2){
                tapsellPlusAdId="YOUR_TAPSELL_ZONE_ID_2";
            }
            TapsellPlus.RequestRewardedVideoAd(tapsellPlusAdId,
                tapsellPlusAdModel=>
                {
                    Debug.Log("on response "+tapsellPlusAdModel.responseId);
                    // On success the response id is passed to loadV; on error the dialog is
                    // replaced with a message asking the player to check the internet connection.
                    loadV(tapsellPlusAdModel.responseId);
                },error=>{
                Debug.Log("Error "+ error.message);
                showDialog("لطفا اینترنت را چک کنید و\nدوباره امتحان کنید ..." , true);
            });
        }else{
            ErrorText("تبلیغ مناسب برای شما\nدر دسترس نیست");
        }
    }
    
}
