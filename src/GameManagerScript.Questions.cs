/*
 * Runs the question loop for the quiz screen: choosing a question, laying it out, judging the
 * tapped answer and scoring a correct one. slctQues picks a question, fills the answer buttons and
 * stores the answer key in correct (or the id list AnsIndx for the jorchinScript layout);
 * chooseAns must run after it, because it compares the tapped button against that key. A wrong tap
 * either spends a spare chance, offers a retry through showTryMore, or ends the question through
 * shwAnsEnd. slctCorrectNormal turns combo and speed into points added to trueAns. The methods
 * share per-question flags such as baadi, combo, tmerQu and touchedIndx, which slctQues resets at
 * the start of each question.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class GameManagerScript : MonoBehaviour {
    /// <summary>
    /// Resets per-question state and UI, then picks a random unused question from the current
    /// category, builds its answer layout and restarts the question timer.
    /// </summary>
    public void slctQues() {
        falseSlc = 0;
        EndDly = 2.0f;
        useHzf1 = useTim = false;
        baadi = 0;
        // chooseAns stores the tapped button's sibling index here, so 1000 stays until a button is
        // actually tapped.
        touchedIndx = 1000;
        Effcts.GetChild(6).gameObject.SetActive(false);
        Effcts.GetChild(7).gameObject.SetActive(false);
        QuesGrp.GetChild(1).GetChild(4).gameObject.SetActive(false);
        linEff.gameObject.SetActive(false);
        QuesGrp.GetChild(2).GetChild(3).GetChild(5).gameObject.SetActive(false);
        QuesGrp.GetChild(2).GetChild(6).GetChild(0).gameObject.SetActive(false);
        QuesGrp.GetChild(2).GetChild(6).GetChild(1).gameObject.SetActive(false);
        comboScor = comboTim = 0;
        QuesGrp.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(true);
        QuesGrp.GetChild(1).GetChild(3).GetChild(1).gameObject.SetActive(false);
        // A combo is cut back to zero only once it has reached 5, which clears the combo marker
        // and hides every combo line except the last two children.
        if (combo >= 5) {               // combo Break
            combo = 0;
            QuesGrp.GetChild(2).GetChild(4).GetChild(3).GetChild(1).gameObject.SetActive(false); //combo unactiv
            QuesGrp.GetChild(2).GetChild(4).GetChild(3).GetComponent<Animator>().SetTrigger("refresh_Separ");
            for (int i = 0; i < QuesGrp.GetChild(2).GetChild(3).childCount - 2; i++)
                QuesGrp.GetChild(2).GetChild(3).GetChild(i).gameObject.SetActive(false);     //combo line unactiv
        }
        if (sound == 0) {
            audSource.clip = allaudio[13];
            audSource.Play();
        }
        if (ansredNum > 0) {
            QuesGrp.GetComponent<Animator>().SetTrigger("chngQu");
            PlaySound(allaudio[11]);
        }
        quesSet = 1;
        // The category flips between mozu1 and mozu2 on each call, so questions alternate between
        // the two chosen topics.
        if (mozuTmp == mozu1)
            mozuTmp = mozu2;
        else
            mozuTmp = mozu1;
        var anyList = new List<int>();
        // Until numQues questions have been answered, the search skips the tail of the list. For
        // example, with NmBaseHrd summing to 30, numQues 10 and 40 questions left, only the first
        // 20 entries are searched.
        var listCount = ansredNum < numQues ? db.getQuesList().Count - (NmBaseHrd[0] + NmBaseHrd[1] + NmBaseHrd[2] - numQues) : db.getQuesList().Count;
        for (int i = 0; i < listCount; i++) {
            if (db.getQuesList()[i].daste == mozuat[mozuTmp - 65])
                anyList.Add(i);
        }
        var slctNmbr = 0;
        // Picks a random index among matching questions, or any question in the whole list when
        // none of the searched entries match.
        if (anyList.Count > 0) slctNmbr = anyList[UnityEngine.Random.Range(0, anyList.Count)];
        else slctNmbr = UnityEngine.Random.Range(0, db.getQuesList().Count);
        anyList = null;
        // This text is replaced by the category name two lines below, so it only stays visible if
        // reading the chosen question fails.
        QuesGrp.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = "error 406_" + slctNmbr + "  " + mozuTmp.ToString() + " " + db.getQuesList().Count;
        QuesDetail = db.getQuesList()[slctNmbr];
        QuesGrp.GetChild(1).GetChild(0).GetChild(0).GetComponentInChildren<Text>().text = Fa.faConvert(QuesDetail.daste);
        QuesGrp.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().color = mozuColor[Array.IndexOf(mozuat, QuesDetail.daste)];
        QuesGrp.GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text = QuesDetail.hard.ToString();
        currntDst = QuesDetail.daste;
        // Questions in this category use the jorchinScript block layout: the answer key becomes
        // the comma-separated list of correct block ids, and the block count and hint panel height
        // come from the script.
        if (currntDst == "جورچین") {
            AnsPrnt = QuesGrp.GetChild(2).GetChild(1);
            AnsPrnt.gameObject.SetActive(true);
            QuesGrp.GetChild(2).GetChild(2).gameObject.SetActive(false);
            jorchinScript.NewJoorchin(AnsPrnt, QuesDetail.hard, gameType);
            correct = jorchinScript.getAnsIds();
            AnsIndx = correct.Split(',');
            TedadBlock = jorchinScript.getTedadBlock();
            QuesGrp.GetChild(1).GetChild(0).GetComponent<Text>().text = jorchinScript.getSoalTx();
            kmkHaa.GetChild(4).GetComponent<RectTransform>().sizeDelta = new Vector2(650f, jorchinScript.getheightKmk());
        }
        else {
            // Every other category uses four fixed answer buttons, reset here to clickable and
            // white after any red marking from the last question.
            TedadBlock = 4;
            QuesGrp.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(650, 455f);
            kmkHaa.GetChild(4).GetComponent<RectTransform>().sizeDelta = new Vector2(650f, 490f);
            AnsPrnt = QuesGrp.GetChild(2).GetChild(2);
            AnsPrnt.gameObject.SetActive(true);
            QuesGrp.GetChild(2).GetChild(1).gameObject.SetActive(false);
            for (int i = TedadBlock - 1; i >= 0; i--) {
                AnsPrnt.GetChild(i).GetComponent<Button>().interactable = true;
                AnsPrnt.GetChild(i).GetChild(0).GetComponent<Image>().color = Color.white;
                AnsPrnt.GetChild(i).GetChild(1).GetComponent<Image>().color = Color.white;
            }
            // The answer string holds at least four options, separated by underscores or the '،'
            // character, and the first option is the correct one.
            var tmpStr = QuesDetail.Answer.Split('_');
            if (tmpStr.Length < 4)
                tmpStr = QuesDetail.Answer.Replace('،', '_').Split('_');
            correct = tmpStr[0];
            // shuffleList reorders tmpStr in place, so the loop finds where the correct text ended
            // up. If two options share the same text, the last one wins.
            shuffleList(tmpStr);
            int Answerr = 0;
            for (int i = 0; i < 4; i++) {
                if (correct == tmpStr[i])
                    Answerr = i;
            }
            AnsPrnt.GetChild(0).GetComponentInChildren<Text>().text = tmpStr[0];
            AnsPrnt.GetChild(1).GetComponentInChildren<Text>().text = tmpStr[1];
            AnsPrnt.GetChild(2).GetComponentInChildren<Text>().text = tmpStr[2];
            AnsPrnt.GetChild(3).GetComponentInChildren<Text>().text = tmpStr[3];
            // The key is reread from the button label, so chooseAns compares label text against
            // label text.
            correct = AnsPrnt.GetChild(Answerr).GetComponentInChildren<Text>().text;
            QuesGrp.GetChild(1).GetChild(0).GetComponent<Text>().text = QuesDetail.Name;
        }
        QuesGrp.GetChild(1).GetChild(2).gameObject.SetActive(!string.IsNullOrEmpty(mozuChalsh) && currntDst == mozuChalsh);
        // Removing the question keeps it from repeating, and it also shortens the list that the
        // next call searches.
        db.getQuesList().RemoveAt(slctNmbr);
        QuesGrp.GetChild(3).gameObject.SetActive(false);
        QuesGrp.GetChild(7).gameObject.SetActive(false);
        QuesGrp.GetChild(7).GetChild(6).gameObject.SetActive(false);
        // Shows the lock overlay on the remove hint or the time hint when its stock KmHzf or KmTim
        // is zero or less.
        if (KmHzf <= 0)
            kmkHaa.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
        else
            kmkHaa.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(false);
        if (KmTim <= 0)
            kmkHaa.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);
        else
            kmkHaa.GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false);
        // When the timer power matches this category, the question gets two extra seconds. For
        // example, a QuTimBase of 10 gives 12.
        if (niro_QuTim == currntDst)
            QuTim = QuTimBase + 2;
        else
            QuTim = QuTimBase;
        QuesGrp.GetChild(1).GetChild(7).gameObject.SetActive(niro_QuTim == currntDst);
        tmerQu = QuTim;
        TmSlid.maxValue = tmerQu;
        QuesGrp.GetChild(4).GetChild(4).GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(niro_moshk_1 == currntDst);

        // Sets the default result text, effect position and yellow color. The ending paths in
        // chooseAns overwrite the text and color.
        AnsErr = Fa.faConvert("وقت تموم شد");
        Effcts.GetChild(7).position = new Vector2(0, -1.8f);
        ErrColor = zardd;
    }
    /// <summary>
    /// Returns the index of the last occurrence of chr at positions 0 through mahalHododi. For
    /// example, "a_b_c" with '_' and 3 gives 3, and with 2 gives 1; it gives 0 when there is none.
    /// </summary>
    int indexOfSpecific(string str, char chr, int mahalHododi) {
        int countt = 0;
        int index = 0;
        foreach (var item in str) {
            if (item == chr) {
                index = countt;
            }
            if (countt == mahalHododi)
                break;
            countt++;
        }
        return index;
    }
    /// <summary>
    /// Builds a random permutation of the characters by repeatedly removing a random remaining one.
    /// It reuses the shared sb field.
    /// </summary>
    public string shuffle(string input) {
        List<char> characters = new List<char>();
        foreach (char c in input.ToCharArray()) {
            characters.Add(c);
        }
        sb = null;
        sb = new System.Text.StringBuilder(input.Length);
        while (characters.Count != 0) {
            int randomIndex = UnityEngine.Random.Range(0, characters.Count);
            sb.Append(characters[randomIndex]);
            characters.RemoveAt(randomIndex);
        }
        return sb.ToString();
    }
    /// <summary>
    /// Shuffles in place: walking from the last slot to the first, each slot swaps with a random
    /// index anywhere in the array.
    /// </summary>
    public void shuffleList(string[] arr) {
        for (int i = arr.Length - 1; i >= 0; i--) {
            int randomIndex = UnityEngine.Random.Range(0, arr.Length);
            var tmps = arr[i];
            arr[i] = arr[randomIndex];
            arr[randomIndex] = tmps;
        }
    }
    /// <summary>
    /// A tap counts as wrong when the button's sibling index is not in AnsIndx (block layout) or
    /// its label differs from correct.
    /// </summary>
    public void chooseAns(GameObject AnsBtn) {
        bool boll = false;
        if (currntDst == "جورچین")
            boll = Array.IndexOf(AnsIndx, AnsBtn.transform.GetSiblingIndex().ToString()) < 0;
        else
            boll = AnsBtn.GetComponentInChildren<Text>().text != correct;
        if (boll) {
            touchedIndx = AnsBtn.transform.GetSiblingIndex();
            if (currntDst != "جورچین") {
                AnsBtn.transform.GetChild(0).GetComponent<Image>().color = reddd;
                AnsBtn.transform.GetChild(1).GetComponent<Image>().color = reddd;
            }
            else {
                AnsBtn.GetComponent<Image>().color = reddd;
            }
            // A spare chance absorbs the wrong tap: the counter drops, the button stays red and
            // the question continues without ending. The sound alternates with ansredNum parity.
            if (multiChnc > 0) {
                multiChnc--;
                QuesGrp.GetChild(2).GetChild(4).GetChild(2).GetChild(2).GetComponent<Text>().text = "" + multiChnc;
                QuesGrp.GetChild(2).GetChild(4).GetChild(2).GetComponent<Animator>().SetTrigger("Run2x");
                if (ansredNum % 2 == 0)
                    PlaySound(allaudio[34]);
                else
                    PlaySound(allaudio[35]);
            }
            else {
                Effcts.GetChild(7).position = AnsBtn.transform.position;
                AnsErr = Fa.faConvert("اشتباهه");
                ErrColor = reddd;
                PlaySound(allaudio[12]);
                // A retry is offered only once per question (baadi), with no spare chances or
                // remove hint used, hlpNm past 15, chance above 1 and time left in tmer.
                if (baadi == 0 && multiChnc == 0 && !useHzf1 && hlpNm > 15 && chance > 1 && tmer > 0)
                    showTryMore();
                else
                    shwAnsEnd();
            }
            if (hlpNm == 6 && lvl >= 2) HlpMngr();
        }
        else {
            falseSlc = 2;
            AnsErr = Fa.faConvert("درسته");
            ErrColor = sabz;
            touchedIndx = AnsBtn.transform.GetSiblingIndex();
            Debug.Log("currntDst " + currntDst + "   mozuChalsh " + mozuChalsh);
            if (currntDst == mozuChalsh) mozuAnsweredTmp++;
            // Remaining question time is rounded and summed across correct answers. For example,
            // 7.6 seconds adds 8.
            allremainTimQues += (int)System.Math.Round(tmerQu);
            QuesGrp.GetChild(3).GetChild(0).gameObject.SetActive(false);
            if (!akrm.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("akrm_Majls"))
                akrm.GetComponent<Animator>().SetTrigger("Majles");
            shwAnsEnd();
            PlaySound(allaudio[33]);
            if (hlpNm == 5)
                HlpMngr();
            var aa = 1;
            // An encouragement clip plays at most once while tashviq is false. In fsl 0 it waits
            // for trueAns to reach 10, or 10 or 15 chosen at random above level 0. Setting tashviq
            // here also skips the fsl 1 and 2 clips below.
            if (fsl == 0 && ((lvl == 0 && trueAns >= 10) || (lvl > 0 && trueAns >= 10 + UnityEngine.Random.Range(0, 2) * 5)) && !tashviq) {
                if (lvl % 2 == 0)
                    aa = 1;
                else
                    aa = 2;
                PlaySound(allaudio[aa]);
                tashviq = true;
            }
            else if (plyAll % 4 == 0)
                aa = 0;
            else
                aa = 1;
            // In fsl 1 and 2, clips 26–27 or 29–30 play on even plyAll once more than two
            // questions are answered. The offset aa comes from plyAll modulo 4.
            if (fsl == 1 && plyAll % 2 == 0 && ansredNum > 2 && !tashviq) {
                PlaySound(allaudio[26 + aa]);
                tashviq = true;
            }
            else if (fsl == 2 && plyAll % 2 == 0 && ansredNum > 2 && !tashviq) {
                PlaySound(allaudio[29 + aa]);
                tashviq = true;
            }
        }
    }
    /// <summary>
    /// Scores a correct answer. trueAnsTmp keeps the score from before this answer, and EndDly
    /// grows with each bonus.
    /// </summary>
    void slctCorrectNormal(int GozinDorst) {
        trueAnsTmp = trueAns;
        EndDly = 3.0f;
        // Combos only count from fsl 1 at levels above 0, or anywhere from fsl 2. slctQues resets
        // combo once it reaches 5, so the table tops out there.
        if ((fsl > 0 && lvl > 0) || (fsl > 1)) {
            combo++; comboScor = 0;
            if (combo == 1) {
                EndDly += 1.0f;
            }
            else if (combo == 2) {
                comboScor = 1;
                EndDly += 1.0f;
            }
            else if (combo == 3) {
                comboScor = 3;
                EndDly += 1.0f;
            }
            else if (combo == 4) {
                comboScor = 5;
                EndDly += 1.5f;
            }
            else if (combo == 5) {
                comboScor = 10;
                EndDly += 2.0f;
            }
            QuesGrp.GetChild(2).GetChild(3).GetChild(5).GetChild(0).GetChild(1).gameObject.SetActive(niro_ComboTavali == currntDst);
            if (comboScor > 0) {
                QuesGrp.GetChild(2).GetChild(3).GetChild(5).GetChild(0).GetComponentInChildren<Text>().fontSize = 65;
                QuesGrp.GetChild(2).GetChild(3).GetChild(5).GetChild(0).GetComponentInChildren<Text>().text = "+" + comboScor;
                // The combo power adds one point after the label is set, so the shown "+n" is the
                // unboosted bonus.
                if (niro_ComboTavali == currntDst) comboScor++;
            }
            else {
                QuesGrp.GetChild(2).GetChild(3).GetChild(5).GetChild(0).GetComponentInChildren<Text>().fontSize = 23;
                QuesGrp.GetChild(2).GetChild(3).GetChild(5).GetChild(0).GetComponentInChildren<Text>().text = Fa.faConvert("شروع");
            }
            comboTavaliTmp += comboScor;
            comboTim = 0;
            // Answering with at least half the time left earns 3 points, or 4 with the matching
            // power. For example, with QuTim 10, tmerQu 6 qualifies and 4 does not.
            if (tmerQu >= QuTim / 2.0f) {
                comboTim = 3; QuesGrp.GetChild(1).GetChild(4).GetChild(1).GetChild(1).gameObject.SetActive(niro_ComboTim == currntDst);
                if (niro_ComboTim == currntDst) comboTim++;
                EndDly += 2;
                comboZamanTmp++;
            }
        }
        // Base points are 10, or 11 with either answer power. For example, combo 3 answered fast
        // gives 10 + 3 + 3 = 16.
        if (niro_QuAns1 == currntDst || niro_QuAns2 == currntDst)
            trueAns += 11 + comboScor + comboTim;
        else
            trueAns += 10 + comboScor + comboTim;
        StrtMvQlbs(1, 0.3f, 10, 20, AnsPrnt.GetChild(GozinDorst).position, new Vector2(-2.5f, 5.75f));
    }
    /// <summary>
    /// Offers one retry: sets quesSet to 3, marks baadi so chooseAns will not offer it again this
    /// question, and opens the hint panel.
    /// </summary>
    void showTryMore() {
        audSource.clip = null;
        quesSet = 3;
        baadi = 1;
        timrbaadi = 0;
        kmkHaa.GetChild(4).gameObject.SetActive(true);
        angosht.SetActive(false);
        QuesGrp.GetChild(2).GetChild(6).GetChild(0).GetChild(0).gameObject.SetActive(false);
        QuesGrp.GetChild(2).GetChild(6).GetChild(0).GetChild(1).gameObject.SetActive(false);
        // Highlights the time hint if the timer ran out, otherwise the remove hint, and moves it
        // onto the panel slot. After SetSiblingIndex(4), GetChild(4) returns that moved hint.
        if (tmerQu <= 0) {
            kmkHaa.GetChild(1).GetChild(0).GetComponent<Animator>().SetTrigger("RemindKmk");
            kmkHaa.GetChild(1).position = kmkHaa.GetChild(4).GetChild(1).position;
            kmkHaa.GetChild(1).SetSiblingIndex(4);
        }
        else {
            kmkHaa.GetChild(0).GetChild(0).GetComponent<Animator>().SetTrigger("RemindKmk");
            kmkHaa.GetChild(0).position = kmkHaa.GetChild(4).GetChild(1).position;
            kmkHaa.GetChild(0).SetSiblingIndex(4);
        }
        // The pointer is shown only in fsl 1, levels 7 to 9, after at least two answers, and is
        // placed slightly right of and below GetChild(4).
        if (fsl == 1 && lvl >= 7 && lvl <= 9 && ansredNum >= 2) {
            angosht.transform.SetParent(kmkHaa, false);
            angosht.GetComponent<RectTransform>().position = new Vector2(kmkHaa.GetChild(4).position.x + 0.1f, kmkHaa.GetChild(4).position.y - 0.5f);
            angosht.SetActive(true);
        }
    }
}
