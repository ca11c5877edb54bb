/*
 * Opens the dialog held in lebasDlg and switches it between its two item lists, both children of
 * one ScrollRect viewport, so that only one list is active and scrollable at a time. When a tab is
 * switched, the method reads the saved selection id for that list from PlayerPrefs and scrolls the
 * list to it. It also moves a selector marker onto that item, toggles the hooshi and akrm objects,
 * plays a sound, and starts either an Animator trigger or the changeLebsAnim coroutine.
 * changePrntchild separately moves bache into one of two containers, with a position and scale
 * that depend on id.
 */
using UnityEngine;

 public partial class MenuButtonScript : MonoBehaviour {
     /// <summary>
     /// Any int tabWho picks one branch: 13 or more picks list child 1, 12 or less picks list child
     /// 0. Each branch runs only if its list is currently inactive, so asking again for the tab
     /// already shown only hides ovrUi and shows child 3.
     /// </summary>
     public void updateLebsTab(int tabWho) {
        ovrUi.gameObject.SetActive(false);
        // changePrnt(3) runs only when the dialog goes from hidden to shown, not on every tab
        // switch.
        if (!lebasDlg.gameObject.activeSelf) {
            lebasDlg.gameObject.SetActive(true);
            changePrnt(3);
        }
        lebasDlg.GetChild(0).GetChild(3).gameObject.SetActive(true);

        // When the two keys differ, the caller's tab is overridden from the decimal text of
        // AAchvLbbb. For example, 205 gives 11 (list 0) and 310 gives 14 (list 1); a missing key
        // reads as 0 and gives 14.
        if (PlayerPrefs.GetInt("AAchvLbbb") != PlayerPrefs.GetInt("AAchvLbbbBfr")) { //first after change new skin
            if (PlayerPrefs.GetInt("AAchvLbbb").ToString().StartsWith("2")) {
                tabWho = 11;
            } else {
                tabWho = 14;
            }
            Debug.Log("new skin .......   ");
        }
        Debug.Log("tab:   " + tabWho);
        if (tabWho >= 13 && !lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).gameObject.activeSelf) {
            Debug.Log("Enable Akram");

            lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(false);
            lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).gameObject.SetActive(true);
            lebasDlg.GetChild(0).GetChild(3).GetComponent<UnityEngine.UI.ScrollRect>().content = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<RectTransform>();

            lebasDlg.GetChild(0).GetChild(1).gameObject.SetActive(false);
            lebasDlg.GetChild(0).GetChild(2).gameObject.SetActive(true);
            lebasDlg.GetChild(0).GetChild(5).gameObject.SetActive(true);
            lebasDlg.GetChild(0).GetChild(6).gameObject.SetActive(false);

			int lsib;
            // List items are named by their numeric id, so Find("" + id) locates the saved item;
            // 300 is used when nothing is saved.
            lsib = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).Find("" + PlayerPrefs.GetInt("SlctAKRLebNw", 300)).GetSiblingIndex();
            // Shifts the list left by 213 units per item. For example, sibling index 4 gives x = 3
            // * -213 = -639, and index 1 gives x = 0; y stays 158.
            lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2((lsib-1)*-213, 158);

			// The selector is taken as the list's last child, so item children have to come before
			// it in the hierarchy.
			seletor = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetChild(lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).childCount-1);
            seletor.position = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).Find("" + PlayerPrefs.GetInt("SlctAKRLebNw", 300)).position;

			// Child 4 is placed at the anchored position of this tab's header (child 2 here, child
			// 1 in the other branch).
			lebasDlg.GetChild(0).GetChild(4).GetComponent<RectTransform>().anchoredPosition = lebasDlg.GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition;
            lebasDlg.GetChild(0).GetChild(4).GetChild(2).GetComponent<Transform>().localScale = new Vector2(200, 200);

            hooshi.gameObject.SetActive(false);
            akrm.gameObject.SetActive(true);
            PlaySound(alllaudio[8]);


            // With 14, the list is instead scrolled to the AAchvLbbb item, child 0 of child 4 is
            // moved to that item's x, and the coroutine runs in place of the HooshBeAkrm trigger.
            if(tabWho == 14) {//first after change new skin
                lsib = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).Find("" + PlayerPrefs.GetInt("AAchvLbbb")).GetSiblingIndex();
                lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2((lsib - 1) * -213, 158);
                lebasDlg.GetChild(0).GetChild(4).GetChild(0).position = new Vector2(lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).Find("" + PlayerPrefs.GetInt("AAchvLbbb")).position.x, lebasDlg.GetChild(0).GetChild(4).GetChild(0).position.y);
                StartCoroutine(changeLebsAnim(true));
            } else { lebasDlg.GetComponent<Animator>().SetTrigger("HooshBeAkrm"); }
        }
        else if (tabWho <= 12 && !lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.activeSelf) {
            Debug.Log("Enable hooshi");

            lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(true);
            lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(1).gameObject.SetActive(false);
            lebasDlg.GetChild(0).GetChild(3).GetComponent<UnityEngine.UI.ScrollRect>().content = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<RectTransform>();

            lebasDlg.GetChild(0).GetChild(1).gameObject.SetActive(true);
            lebasDlg.GetChild(0).GetChild(2).gameObject.SetActive(false);
            lebasDlg.GetChild(0).GetChild(5).gameObject.SetActive(false);
            lebasDlg.GetChild(0).GetChild(6).gameObject.SetActive(true);

			int lsib;

            lsib = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).Find("" + PlayerPrefs.GetInt("SlctHOOLebNw", 200)).GetSiblingIndex();
            lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2((lsib - 1) * -213,158);

			seletor = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetChild(lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).childCount - 1);
            seletor.position = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).Find("" + PlayerPrefs.GetInt("SlctHOOLebNw", 200)).position;

			lebasDlg.GetChild(0).GetChild(4).GetComponent<RectTransform>().anchoredPosition = lebasDlg.GetChild(0).GetChild(1).GetComponent<RectTransform>().anchoredPosition;
            // The negative x scale mirrors this element horizontally at 230/200 of the other
            // branch's size.
            lebasDlg.GetChild(0).GetChild(4).GetChild(3).GetComponent<Transform>().localScale = new Vector2(-230, 200);

            hooshi.gameObject.SetActive(true);
            akrm.gameObject.SetActive(false);
            PlaySound(alllaudio[8]);

            // Mirror of the 14 case above, using list child 0 and the AkrmBeHoosh trigger as the
            // alternative.
            if (tabWho == 11) {//first after change new skin
                lsib = lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).Find("" + PlayerPrefs.GetInt("AAchvLbbb")).GetSiblingIndex();
                lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2((lsib-1) * -213,158);
                lebasDlg.GetChild(0).GetChild(4).GetChild(0).position = new Vector2(lebasDlg.GetChild(0).GetChild(3).GetChild(0).GetChild(0).Find("" + PlayerPrefs.GetInt("AAchvLbbb")).position.x, lebasDlg.GetChild(0).GetChild(4).GetChild(0).position.y);
                StartCoroutine(changeLebsAnim(true));
            } else { lebasDlg.GetComponent<Animator>().SetTrigger("AkrmBeHoosh"); }
        }
     }
     /// <summary>
     /// SetParent(..., false) keeps bache's local values, so the anchoredPosition and localScale
     /// set afterwards are relative to the new parent. id 0 centres it with scale 1, or 0.8 once
     /// fslbefor reaches 10. id 2 offsets it to (1490, -390) and mirrors it at scale 1.1. Every
     /// other id moves it under DlgStrUpdt at scale 2.
     /// </summary>
     private void changePrntchild(int id) { if (id == 0) {
             bache.SetParent(animPar.GetChild(0), false); bache.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;  if (fslbefor < 10) { bache.GetComponent<RectTransform>().localScale = new Vector2(1, 1); } else { bache.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f); }
         } else if (id == 2) {
             bache.SetParent(animPar.GetChild(0), false); bache.GetComponent<RectTransform>().anchoredPosition = new Vector2(1490, -390);bache.GetComponent<RectTransform>().localScale = new Vector2(-1.1f,1.1f);
         } else {
             bache.SetParent(DlgStrUpdt.GetChild(0).GetChild(0), false); bache.GetComponent<RectTransform>().anchoredPosition = Vector2.zero; bache.GetComponent<RectTransform>().localScale = new Vector2(2, 2);
         }
     }
}
