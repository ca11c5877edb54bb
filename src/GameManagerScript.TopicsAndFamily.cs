/*
 * Builds and resolves a topic pick on one panel of BoostrDlg, and runs the small animations that
 * follow answers. ShwMozu charges energy and works out how many topics are unlocked from fsl and
 * lvl. It then offers three topic codes, favouring the ones with the lowest stored use counts, or
 * it restores a pair already chosen. SlctMozu takes the player's pick, draws a second topic, bumps
 * both use counts and saves the result under "SttMozSW". ShowRndmMozo and stopAnimAndEntr then
 * highlight the second topic, close the panel and call inBrd(0). StrtMvQlbs arms the shared state
 * that movQlbs or movQlbsSingle advance each frame; movQlbs can chain further runs and ends in
 * showNextQuDlg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

using System.Linq;//مقادیر مجزا و مرتب سازی لیست
using System.Text;
using System;

using ArabicSupport;

public partial class GameManagerScript : MonoBehaviour
{
    void ShwMozu(int enrgyReduce, string tmpShwedMozu)
    {
        PlaySound(allaudio[5]);
        BoostrDlg.transform.GetChild(6).gameObject.SetActive(true);
        // enrStrtTm and "TmEnrSttt" are set to the current time in milliseconds only when enrg is
        // exactly 7 before this call's spend.
        if (enrg == 7)
        {
            enrStrtTm = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            PlayerPrefs.SetString("TmEnrSttt", enrStrtTm.ToString());
        }
        // Because && binds tighter than ||, this reads as "CheeEnGlFre" == 1, or (the stored
        // "SstimttGll" time is later than now and checkUserBackTime()). A missing "SstimttGll"
        // defaults to now, which is not later than now, so that case charges energy.
        if (PlayerPrefs.GetInt("CheeEnGlFre") == 1 || Convert.ToInt64(PlayerPrefs.GetString("SstimttGll", (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString())) > DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond && checkUserBackTime())
        {
            BoostrDlg.transform.GetChild(6).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            enrg -= enrgyReduce;
            PlayerPrefs.SetInt("DsHsEnn", enrg);
            BoostrDlg.transform.GetChild(6).GetChild(1).gameObject.SetActive(true);
        }
        BoostrDlg.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = enrg.ToString();
        // The "DvvNmtartib" counter rises on every call while fsl > 0.
        if (fsl > 0)
        {
            PlayerPrefs.SetInt("DvvNmtartib", PlayerPrefs.GetInt("DvvNmtartib", 0) + 1);
            BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(4).gameObject.SetActive(true);
        }

        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(2).gameObject.SetActive(false);
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(3).gameObject.SetActive(false);
        string strIshdar = "";
        // numIshdar is the number of unlocked topics. It starts at 5, and strIshdar holds the hint
        // text for the next unlock. For example, fsl 1 with lvl 4 gives 9 topics and the hint "روز
        // 6". fsl 2 with lvl 8, or any fsl above 2, gives 13 with no hint. fsl 0 with lvl 2 keeps
        // 5 but still sets a hint.
        int numIshdar = 5;
        if (fsl >= 2)
        {
            if (fsl == 2 && lvl > 7 || fsl > 2)
            {
                numIshdar = 13;
            }
            else if (fsl == 2 && lvl > 0 || fsl > 2)
            {
                numIshdar = 12;
                strIshdar = "روز 9";
            }
            else
            {
                numIshdar = 11;
                strIshdar = "روز 2";
            }
            
        }
        else if (fsl == 1)
        {
            if (lvl > 8)
            {
                numIshdar = 11;
                strIshdar = "روز2 دایی بهادر";
            }
            else if (lvl > 5)
            {
                numIshdar = 10;
                strIshdar = "روز 9";
            }
            else if (lvl > 3)
            {
                numIshdar = 9;
                strIshdar = "روز 6";
            }
            else if (lvl > 1)
            {
                numIshdar = 8;
                strIshdar = "روز 4";
            }
            else
            {
                numIshdar = 7;
                strIshdar = "روز 2";
            }
        }
        else if(fsl == 0 )
        {
            if(lvl > 2)
            {
                numIshdar = 6;
                strIshdar = " روز  1 بی بی گل ";
            }else
                if(lvl > 1)
                strIshdar = "روز 4";
        }
        // At the top tier strIshdar stays empty, so the hint object stays hidden.
        if (strIshdar != "")
        {
            BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(2).gameObject.SetActive(true);
            BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(2).GetComponentInChildren<Text>().text = Fa.faConvert("موضوع جدید در " + strIshdar + " باز میشود");
        }
        // An empty saved string means no pick is in progress, so a fresh offer is built. Otherwise
        // the chosen pair saved by SlctMozu is replayed.
        shwedMozu = PlayerPrefs.GetString("SttMozSW", "");
        if (shwedMozu == "" || shwedMozu == null)
        {
            List<MozuKeyValue> lst = new List<MozuKeyValue>();
            // Topics unlocked since the last call are seeded with the "Stt%Moz" count of
            // MozuMojaz[1] minus 2, floored at 0. For example, a count of 7 seeds 5 and a count of
            // 1 seeds 0. The offer favours the lowest counts, so the seeded topics come up first
            // without starting at zero.
            if (numIshdar > PlayerPrefs.GetInt("MozLmSv", 5)) {
                int tartibForNewMozu;
                if(PlayerPrefs.GetInt("Stt%Moz" + MozuMojaz[1], 0) < 2)
                {
                    tartibForNewMozu = 0;
                }
                else
                {
                    tartibForNewMozu = PlayerPrefs.GetInt("Stt%Moz" + MozuMojaz[1], 0) - 2;
                }
                // Only indices from the old "MozLmSv" limit up to numIshdar - 1 are seeded, so
                // existing counts are not touched.
                for (int i = PlayerPrefs.GetInt("MozLmSv", 5); i < numIshdar; i++)
                {
                    PlayerPrefs.SetInt("Stt%Moz" + MozuMojaz[i], tartibForNewMozu);
                }
                PlayerPrefs.SetInt("MozLmSv", numIshdar);
                //jadid hast show konim
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(2).gameObject.SetActive(false);
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(3).gameObject.SetActive(true);
                // The "new topic" card shows the label and colour at index numIshdar - 1, the last
                // unlocked slot.
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(3).GetChild(1).GetChild(0).GetComponent<Text>().text = mozuat[numIshdar-1];
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = (Color32)mozuColor[numIshdar-1];
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(4).gameObject.SetActive(false);
                PlaySound(allaudio[5]);
            }
            float totalTartib = 0;
            for (int i = 0; i < numIshdar; i++)
            {
                totalTartib += PlayerPrefs.GetInt("Stt%Moz" + MozuMojaz[i], 0);
                UpdateMozuTask(MozuMojaz[i]);
                // Topics past the first five have two children of their QuesGrp entry swapped; the
                // entry is found by its one-character code.
                if (i > 4)//nshoon dadan rooye khod mozoo dadan hazf beshe
                {
                    QuesGrp.GetChild(7).GetChild(0).Find(MozuMojaz[i].ToString()).GetChild(6).gameObject.SetActive(false);
                    QuesGrp.GetChild(7).GetChild(0).Find(MozuMojaz[i].ToString()).GetChild(4).gameObject.SetActive(true);
                }
            }
            // When all counts are 0 the total becomes 1 so the division is defined. Every share is
            // then 0 and the order is fully random.
            if (totalTartib == 0)
            {
                totalTartib = 1;
            }
            for (int i = 0; i < numIshdar; i++)
            {
                // Each share is the topic's count over the total. For example, counts 2, 1 and 1
                // give 0.5, 0.25 and 0.25.
                lst.Add(new MozuKeyValue() { KeyName = MozuMojaz[i].ToString(), darsad = (float)PlayerPrefs.GetInt("Stt%Moz" + MozuMojaz[i], 0) / totalTartib });
            }
            if (!string.IsNullOrEmpty(tmpShwedMozu))
            {
                // The three codes of the previous offer are excluded. Enumerable.OrderBy is
                // stable, so sorting a Guid-shuffled list by share keeps ties in random order,
                // with the lowest shares first.
                lst = lst.Where(x => x.KeyName != tmpShwedMozu[0].ToString() && x.KeyName != tmpShwedMozu[1].ToString() && x.KeyName != tmpShwedMozu[2].ToString()).OrderBy(x => Guid.NewGuid()).OrderBy(m => m.darsad).ToList();//val sorted naw
            }
            else
            {
                lst = lst.OrderBy(x => Guid.NewGuid()).OrderBy(m => m.darsad).ToList();//val sorted naw
            }
            // The four lowest-share codes are joined. Dropping 'A' below still leaves at least
            // three.
            shwedMozu = lst[0].KeyName + lst[1].KeyName + lst[2].KeyName + lst[3].KeyName;
            if (shwedMozu.IndexOf('A') >= 0)
            {
                shwedMozu = shwedMozu.Replace("A", "");
            }
            // Outside the "Muuuusahk" game type, the "jorchnInSlction" counter alternates offers.
            // An even value gives two codes plus 'A', which the file's own comments tie to the
            // جورچین topic; an odd value gives three codes without it. For example, 4 adds 'A' and
            // 5 does not.
            if (gameType == "Muuuusahk")
            {
                shwedMozu = shwedMozu[0].ToString() + shwedMozu[1] + shwedMozu[2];  //بدون جورچین
            }
            else
            {
                if (PlayerPrefs.GetInt("jorchnInSlction") % 2 == 0)
                {
                    shwedMozu = shwedMozu[0].ToString() + shwedMozu[1] + "A";    //با جورچین
                }
                else
                {
                    shwedMozu = shwedMozu[0].ToString() + shwedMozu[1] + shwedMozu[2]; //بدون جورچین
                }
                PlayerPrefs.SetInt("jorchnInSlction", PlayerPrefs.GetInt("jorchnInSlction") + 1);
            }
            // shwedMozuDarsd keeps the lowest-share-first order from before shuffle; SlctMozu
            // reads it to pick the second topic.
            shwedMozuDarsd = shwedMozu;
            shwedMozu = shuffle(shwedMozu);
            Debug.Log("% " + shwedMozuDarsd + "      " + shwedMozu + "   nerkhJorchin" + (PlayerPrefs.GetInt("jorchnInSlction")-1));
            lst = null;
            // Saving the offer here means a later call with a still-unresolved offer skips the
            // fresh build.
            PlayerPrefs.SetString("SttMozSW", shwedMozu);
            //نمایش تمام آیتم ها 
            for (int i = 0; i < 3; i++)
            {
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).localScale = new Vector2(1f, 1f);
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).GetChild(2).GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            // The saved string starts with the chosen pair, mozu1 then mozu2. Both slots are
            // enlarged, all buttons are locked, and the panel closes on its own after 3 seconds.
            mozu1 = shwedMozu[0];
            mozu2 = shwedMozu[1];
            //نمایش دو آیتم 
            for (int i = 0; i < 3; i++)
            {
                if (shwedMozu.Substring(i, 1) == mozu1.ToString() || shwedMozu.Substring(i, 1) == mozu2.ToString())
                {
                    BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).localScale = new Vector2(1.3f, 1.3f);
                }
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).GetChild(2).GetComponent<Button>().interactable = false;
            }
            for (int i = 0; i < numIshdar; i++)
            {
                UpdateMozuTask(MozuMojaz[i]);
                if (i > 4)//nshoon dadan rooye khod mozoo dadan hazf beshe
                {
                    QuesGrp.GetChild(7).GetChild(0).Find(MozuMojaz[i].ToString()).GetChild(6).gameObject.SetActive(false);
                    QuesGrp.GetChild(7).GetChild(0).Find(MozuMojaz[i].ToString()).GetChild(4).gameObject.SetActive(true);
                }
            }
            Invoke("stopAnimAndEntr", 3);
            BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(4).gameObject.SetActive(false);
        }
        // Codes map to mozuat and mozuColor by subtracting 65, so 'A' is index 0 and 'C' is index
        // 2. This needs at least three characters in shwedMozu.
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = mozuat[shwedMozu[0]-65];
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(1).GetComponentInChildren<Text>().text = mozuat[shwedMozu[1]-65];
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(2).GetComponentInChildren<Text>().text = mozuat[shwedMozu[2]-65];
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = (Color32)mozuColor[shwedMozu[0] - 65];
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = (Color32)mozuColor[shwedMozu[1] - 65];
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = (Color32)mozuColor[shwedMozu[2] - 65];
        //-  در صورتیکه چلنج یا انگیزشی نشان داده شد پر کردن بنر مربوطه و نشان دادن اون
        for (int v = challngList.Count - 1; v >= 0; v--)
        {
            challngList[v].GetComponent<Challengs>().ChengeParent_Icon(BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(5), 2);
        }
    }
    
    /// <summary>
    /// Handles a tap on slot idSelect (0–2) of the current offer and turns it into a saved pair.
    /// </summary>
    public void SlctMozu(int idSelect)
    {
        // An open help dialog is closed first, and the help step counter "GYOhpNm" moves on by
        // one.
        if (HlpDlog.activeSelf)
        {
            HlpDlog.SetActive(false);
            HlpOvred = false;
            BoostrDlg.transform.GetChild(0).gameObject.SetActive(true);
            hlpNm++;
            PlayerPrefs.SetInt("GYOhpNm", hlpNm);
        }
        PlaySound(allaudio[3]);
        mozu1 = shwedMozu[idSelect];
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(idSelect).localScale = new Vector2(1.3f, 1.3f);
        for (int i = 0; i < 3; i++)
        {
            if (i != idSelect)
            {
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(true);
            }
            BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).GetChild(2).GetComponent<Button>().interactable = false;
        }
        BoostrDlg.transform.GetChild(6).GetComponent<Animator>().SetTrigger("Randm");
        // The original order is kept so ShowRndmMozo can find the slot that holds mozu2.
        string oldShwedMozu = shwedMozu;
        shwedMozu = shuffle(shwedMozu.Remove(idSelect, 1));
        shwedMozuDarsd = shwedMozuDarsd.Replace(mozu1.ToString(), "");
        // If the pick is the جورچین topic, or 'A' was not offered, the second topic is simply the
        // lowest-share code left in shwedMozuDarsd.
        if (mozuat[mozu1-65] == "جورچین" || oldShwedMozu.IndexOf('A') < 0)// || فابل پیش نمایش نبود در اخر برو
        {
            mozu2 = shwedMozuDarsd[0];
            shwedMozu = mozu1.ToString() + mozu2 + shwedMozuDarsd[1];
        }
        else
        {
            // Otherwise a ratio decides whether 'A' becomes the second topic. The ratio is
            // "AllNoJorSelct" (picks of another topic while 'A' was offered) over "Mozu%joorchn"
            // (times the جورچین topic was drawn as second). Below 2, 'A' goes third; above 2, 'A'
            // is forced second; at exactly 2, the first shuffled leftover is used. For example,
            // 5/2 = 2.5 forces 'A', while 5/3 ≈ 1.67 does not.
            PlayerPrefs.SetInt("AllNoJorSelct", PlayerPrefs.GetInt("AllNoJorSelct") + 1);
            // Starting at 2 means the first such pick (count 1) takes the neutral branch.
            float darsd = 2;
            if (PlayerPrefs.GetInt("AllNoJorSelct", 0) > 1)
            {
                // A missing "Mozu%joorchn" defaults to half the count by integer division. For
                // example, a count of 3 gives 3/1 = 3, so 'A' is forced.
                darsd = ((float)PlayerPrefs.GetInt("AllNoJorSelct", 0) / (float)PlayerPrefs.GetInt("Mozu%joorchn", PlayerPrefs.GetInt("AllNoJorSelct", 0) / 2));
            }
            if (darsd < 2)
            {
                shwedMozu = shwedMozu.Replace("A", "");
                mozu2 = shwedMozu[0];
                shwedMozu = mozu1.ToString() + mozu2 + "A";
            }
            else if (darsd > 2)
            {
                mozu2 = 'A';
                shwedMozu = shwedMozu.Replace("A", "");
                shwedMozu = mozu1.ToString() + mozu2 + shwedMozu[0];
            }
            else
            {
                mozu2 = shwedMozu[0];
                shwedMozu = mozu1.ToString() + mozu2 + shwedMozu[1];
            }
            if (mozuat[mozu2-65] == "جورچین")
                {
                    PlayerPrefs.SetInt("Mozu%joorchn", PlayerPrefs.GetInt("Mozu%joorchn") + 1);
                }
        }

        // These increments feed the shares used by the next ShwMozu offer.
        PlayerPrefs.SetInt("Stt%Moz" + mozu1.ToString(), PlayerPrefs.GetInt("Stt%Moz" + mozu1.ToString()) + 1);
        PlayerPrefs.SetInt("Stt%Moz" + mozu2.ToString(), PlayerPrefs.GetInt("Stt%Moz" + mozu2.ToString()) + 1);
        // The saved string puts the pair first, which is the layout ShwMozu's restore path
        // expects.
        PlayerPrefs.SetString("SttMozSW", shwedMozu);
        BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(4).gameObject.SetActive(false);
        StartCoroutine(ShowRndmMozo(oldShwedMozu));
    }
    /// <summary>
    /// Runs 1.5 seconds after a pick. It clears the overlays, enlarges the slot that held mozu2 in
    /// the original order, and closes the panel one second later.
    /// </summary>
    IEnumerator ShowRndmMozo(string shwedMozuBase)
    {
        yield return new WaitForSeconds(1.5f);
        PlaySound(allaudio[3]);
        for (int i = 0; i < 3; i++)
        {
            BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);
            if (shwedMozuBase.Substring(i, 1) == mozu2.ToString())
            {
                BoostrDlg.transform.GetChild(6).GetChild(0).GetChild(0).GetChild(i).localScale = new Vector2(1.3f, 1.3f);
            }
        }
        Invoke("stopAnimAndEntr", 1);
    }
    /// <summary>
    /// Shared end point of both the fresh-pick path and the restore path.
    /// </summary>
    void stopAnimAndEntr()
    {
        BoostrDlg.transform.GetChild(6).gameObject.SetActive(false);
        inBrd(0);
    }
    /// <summary>
    /// Picks TedadmozuLvl topic codes from the first mozuLim, lowest "Stt%MozTartib" share first,
    /// with ties random, then bumps each picked counter. These counters are separate from the
    /// "Stt%Moz" ones. TedadmozuLvl must not exceed mozuLim.
    /// </summary>
    string FindMozu(int mozuLim, int TedadmozuLvl)
    {
        List<MozuKeyValue> listMozukilen = new List<MozuKeyValue>();
        float totalTrtb = 0;
        string mozooFd;
        for (int i = 0; i < mozuLim; i++)
        {
            totalTrtb += PlayerPrefs.GetInt("Stt%MozTartib" + MozuMojaz[i], 0);
        }
        if (totalTrtb == 0)
        {
            totalTrtb = 1;
        }
        for (int i = 0; i < mozuLim; i++)
        {
            listMozukilen.Add(new MozuKeyValue() { KeyName = MozuMojaz[i].ToString(), darsad = (float)PlayerPrefs.GetInt("Stt%MozTartib" + MozuMojaz[i], 0) / totalTrtb });
        }
        listMozukilen = listMozukilen.OrderBy(x => Guid.NewGuid()).OrderBy(m => m.darsad).ToList();
        mozooFd = "";
        for (int i = 0; i < TedadmozuLvl; i++)
        {
            mozooFd += listMozukilen[i].KeyName;
            // Every key is one character, so mozooFd[i] is the code appended just above.
            PlayerPrefs.SetInt("Stt%MozTartib" + mozooFd[i], PlayerPrefs.GetInt("Stt%MozTartib" + mozooFd[i]) + 1);
        }
        listMozukilen = null;
        return mozooFd;
    }
    /// <summary>
    /// s == 0 targets a shrink to 0.8 (mode 1); any other value targets a return to 1 (mode 2).
    /// ScaleFami then runs the tween.
    /// </summary>
    public void RunScale(int s)
    {
        if (s == 0)
        {
            startScalFam = 1;
            EndSclFam = new Vector3(0.8f, 0.8f, 1f);
        }
        else
        {
            startScalFam = 2;
            EndSclFam = new Vector3(1, 1, 1f);
        }
    }
    /// <summary>
    /// Each call moves the scale a 3 * deltaTime fraction of the remaining gap, about 5% per frame
    /// at 60 fps. Once x is within 0.001 of the target, it snaps to the target and sets
    /// startScalFam back to 0.
    /// </summary>
    void ScaleFami()
    {
        familyGrp.localScale = Vector3.Lerp(familyGrp.localScale, EndSclFam, 3 * Time.deltaTime);
        if ((familyGrp.localScale.x <= EndSclFam.x + 0.001f && startScalFam == 1) || (familyGrp.localScale.x >= EndSclFam.x - 0.001f && startScalFam == 2))
        {
            familyGrp.localScale = EndSclFam;
            startScalFam = 0;
        }
    }
    /// <summary>
    /// Arms a fly-to-target run. mvWat below 2 uses AchvPool, otherwise coinPool. Every pool child
    /// is recentred and hidden so a new run never starts with items left over from the last one.
    /// </summary>
    void StrtMvQlbs(int mvWat, float startDely, int childCountt, float speedMvv, Vector3 PoolPos, Vector2 EndqlbPos)
    {
        startMvEff = mvWat;
        qlbGoEnd = 0;
        startDly = startDely;
        speedMv = speedMvv;
        qlbCount = childCountt;
        EndlinEffPos = EndqlbPos;
        qlbTimr = 0;
        if (mvWat < 2)
        {
            poolPrnt = AchvPool;
        }
        else
        {
            poolPrnt = coinPool;
        }

        poolPrnt.transform.position = PoolPos;
        for (int i = 0; i < poolPrnt.childCount; i++)
        {
            poolPrnt.GetChild(i).localPosition = Vector2.zero;//برگرده به مرکز
            poolPrnt.GetChild(i).gameObject.SetActive(false);
            poolPrnt.GetChild(i).GetChild(0).GetComponent<Image>().enabled = false;
        }
    }
    /// <summary>
    /// Item i appears at startDly + i/5 seconds and starts moving 0.4 seconds later. For example,
    /// with a delay of 0.5, item 2 appears at 0.9 s and moves from 1.3 s.
    /// </summary>
    void movQlbs()
    {
        qlbTimr += Time.deltaTime;
        for (int i = 0; i < qlbCount; i++)
        {
            if (qlbTimr > startDly + i / 5f && poolPrnt.GetChild(i).GetChild(0).GetComponent<Image>().enabled == false)
            { poolPrnt.GetChild(i).gameObject.SetActive(true); poolPrnt.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true; }
            if (qlbTimr > startDly + i / 5f + 0.4f)
            {
                if (poolPrnt.GetChild(i).position.y < EndlinEffPos.y - 0.1)
                {
                    poolPrnt.GetChild(i).position = Vector3.MoveTowards(poolPrnt.GetChild(i).position, EndlinEffPos, speedMv * Time.deltaTime);
                }
                else
                {//جابه جا شدن نقطه بعد به اول نقطه اول که پایین بود
                    // Only the item at index qlbGoEnd can retire. An item that arrives early waits
                    // at the line, so the counter always climbs in order.
                    if (i == qlbGoEnd)
                    {
                        poolPrnt.GetChild(i).position = EndlinEffPos;
                        poolPrnt.GetChild(i).gameObject.SetActive(false);
                        qlbGoEnd++;
                        trueAnsTmp++;
                        // The shown count is capped at goalAns/goalAns.
                        if ((goalAns - trueAnsTmp) > 0)
                        {
                            goalGr.GetChild(1).GetComponent<Text>().text = trueAnsTmp + "/" + goalAns;
                        }
                        else
                        {
                            goalGr.GetChild(1).GetComponent<Text>().text = goalAns + "/" + goalAns;
                        }
                        PlaySound(allaudio[17]);
                    }
                }
            }
        }
        // After the last item lands, the run chains. comboTim starts a 3-item run, then comboScor
        // starts another, then the question moves on. Each value is zeroed before its run, so each
        // stage happens at most once.
        if (qlbGoEnd >= qlbCount)
        {
            startMvEff = 0;
            if (comboTim > 0)
            {
                //جشن بسیار عالی
                QuesGrp.GetChild(1).GetChild(4).gameObject.SetActive(true);
                PlaySound(allaudio[18]);
                StrtMvQlbs(1, 0.75f, 3, 20, new Vector3(2.3f, 2.2f, 0), new Vector3(-2.5f, 5.75f, 0));
                goalGr.GetComponent<Animator>().SetTrigger("TikEff");
                comboTim = 0;
                
            }
            else if (comboScor > 0)
            {
                // The last child of the combo row is left out of this loop; icons up to the combo
                // count are shown.
                for (int i = 0; i < QuesGrp.GetChild(2).GetChild(3).childCount - 1; i++)
                {
                    if (i < combo)
                    {
                        QuesGrp.GetChild(2).GetChild(3).GetChild(i).gameObject.SetActive(true);
                    }
                }
                QuesGrp.GetChild(1).GetChild(4).gameObject.SetActive(false);
                QuesGrp.GetChild(2).GetChild(3).GetChild(5).gameObject.SetActive(true);
                if (combo < 3)
                {
                    PlaySoundVolume(allaudio[19],0.7f);
                }
                else
                {
                    PlaySound(allaudio[19]);
                    if (separCombo && combo == 3)
                    {
                        QuesGrp.GetChild(2).GetChild(4).GetChild(3).GetChild(1).gameObject.SetActive(true);
                        QuesGrp.GetChild(2).GetChild(4).GetChild(3).GetComponent<Animator>().SetTrigger("Shw_Separ");
                        PlaySound(allaudio[36]);
                    }
                }
                StrtMvQlbs(1, 0.5f, comboScor, 20, new Vector3(2.5f, -4.8f, 0), new Vector3(-2.5f, 5.75f, 0));
                goalGr.GetComponent<Animator>().SetTrigger("TikEff");
                comboScor = 0;
               
            }
            else
            {
                if (combo == 1)
                {
                    QuesGrp.GetChild(2).GetChild(3).GetChild(0).gameObject.SetActive(true);
                    QuesGrp.GetChild(2).GetChild(3).GetChild(5).gameObject.SetActive(true);
                    PlaySound(allaudio[20]);
                    Invoke("showNextQuDlg", 1);
                }
                else 
                {
                    
                    // The move on waits 1.5 seconds only in the separCombo, combo-3 case that also
                    // started the "Shw_Separ" animation.
                    if (separCombo && combo == 3)
                    {
                        Invoke("showNextQuDlg", 1.5f);
                        
                    }
                    else
                    {
                        showNextQuDlg();
                    }
                }
                

                goalGr.GetComponent<Animator>().SetTrigger("TikEff");
                // The final text uses trueAns, not the per-item trueAnsTmp, with the same cap.
                if ((goalAns - trueAns) > 0)
                {
                    goalGr.GetChild(1).GetComponent<Text>().text = trueAns + "/" + goalAns;
                }
                else
                {
                    goalGr.GetChild(1).GetComponent<Text>().text = goalAns + "/" + goalAns;
                }
            }

        }

    }
    /// <summary>
    /// Same timing and motion as movQlbs, but it only plays a sound per item and clears startMvEff
    /// at the end, with no counter and no chaining.
    /// </summary>
    void movQlbsSingle()
    {
        qlbTimr += Time.deltaTime;
        for (int i = 0; i < qlbCount; i++)
        {
            if (qlbTimr > startDly + i / 5f && poolPrnt.GetChild(i).GetChild(0).GetComponent<Image>().enabled == false)
            { poolPrnt.GetChild(i).gameObject.SetActive(true); poolPrnt.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true; }
            if (qlbTimr > startDly + i / 5f + 0.4f)
            {
                if (poolPrnt.GetChild(i).position.y < EndlinEffPos.y - 0.1)
                {
                    poolPrnt.GetChild(i).position = Vector3.MoveTowards(poolPrnt.GetChild(i).position, EndlinEffPos, speedMv * Time.deltaTime);
                }
                else
                {//جابه جا شدن نقطه بعد به اول نقطه اول که پایین بود
                    if (i == qlbGoEnd)
                    {
                        poolPrnt.GetChild(i).position = EndlinEffPos;
                        poolPrnt.GetChild(i).gameObject.SetActive(false);
                        qlbGoEnd++;
                        PlaySound(allaudio[11]);
                    }
                }
            }
        }
        if (qlbGoEnd >= qlbCount)
        {
            startMvEff = 0;
        }
    }
    void showNextQuDlg()
    {
        QuesGrp.GetChild(1).GetChild(4).gameObject.SetActive(false);
        QuesGrp.GetChild(3).GetComponent<Animator>().SetTrigger("AnsEnd");
        // The slot at index chance is recoloured, and the marker is moved onto it.
        frstGr.GetChild(2).GetChild(chance).GetComponent<Image>().color = banfsh;//paak shodan dar selll Frist
        frstGr.GetChild(3).position = frstGr.GetChild(2).GetChild(chance).transform.position;
        frstGr.GetComponent<Animator>().SetTrigger("LoseFrst");
        QuesGrp.GetChild(2).GetChild(6).GetChild(0).gameObject.SetActive(false);
        QuesGrp.GetChild(2).GetChild(6).GetChild(1).gameObject.SetActive(false);
        // The "LastFrst" warning fires at chance 1, or at chance 2 when numQues is 6 or more.
        if (chance == 1 || (numQues >= 6 && chance == 2))//خبر از لحظه ای که خیلی داره تموم میشه یا اگر 6 یا بیشتر بود در فیلد یک سوال مونده باشه
        {
            frstGr.GetComponent<Animator>().SetTrigger("LastFrst");
        }
        if (fsl == 0 && lvl >= 3 || fsl > 0)//اگر شغلی اس یک سال اس صفر یا هر چی یس بالای صفر بود
        {
            QuesGrp.GetChild(7).gameObject.SetActive(true);
            // The index of currntDst among the mozuat labels is reused in MozuMojaz to find the
            // topic code.
            int mozTItkhab = System.Array.IndexOf(mozuat, currntDst);
            StartCoroutine(UpdateMozuTaskAdd(MozuMojaz[mozTItkhab], 0.75f));
        }
    }

}
