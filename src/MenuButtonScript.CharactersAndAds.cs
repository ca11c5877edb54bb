/*
 * Arranges shared character transforms (akrm, hooshi, pedar, bache) for different screens, and
 * picks and shows a rotating promotional banner. changePrnt takes a layout id, moves the
 * characters under fixed canvas or dialog nodes, sets their scale and anchored position, fires
 * animator triggers and switches their child parts on or off by child index. Those parts are
 * reached only by index, so the prefab hierarchy order is part of the contract. AdMngr picks an
 * index into pkSlct, keeps a resume point in PlayerPrefs, stores the pick in wtAd and lights the
 * matching icon. showWtAd reads whatever wtAd AdMngr last set to load the banner and wire its
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using Google.Play.Review;
using UnityEngine.SceneManagement;

public partial class MenuButtonScript : MonoBehaviour
{
    /// <summary>
    /// Each id selects one complete layout (0, 1, 2, 3 or 100), and any other id changes nothing.
    /// The same transforms are reused across layouts and keep whatever the previous call left, so
    /// each branch sets every part it depends on explicitly instead of assuming a starting state.
    /// </summary>
    public void changePrnt(int id)
    {
        // Within id 0, fslbefor below 10 places akrm, and any other value places pedar in the same
        // slot instead.
        if (id == 0)
        {
            if (fslbefor < 10)
            {
                // SetParent with worldPositionStays false keeps the local values relative to the
                // new parent, which is why scale and anchoredPosition are overwritten right after.
                akrm.SetParent(cnvs.transform.GetChild(1).GetChild(6).GetChild(1), false);
                akrm.GetComponent<RectTransform>().localScale = new Vector2(1.0f, 1.0f);
                akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 43.0f);
                akrm.GetComponent<Animator>().SetTrigger("Majles");
                // From here on, akrm's sub-parts are set one by one to this layout's on/off
                // pattern. The same set of children is toggled in the other branches with
                // different values, so adding a part means updating every branch.
                akrm.GetChild(0).gameObject.SetActive(false);
                akrm.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(false);
                akrm.GetChild(2).GetChild(2).GetChild(1).gameObject.SetActive(false);
                akrm.GetChild(2).GetChild(2).GetChild(2).gameObject.SetActive(false);
                akrm.GetChild(1).GetComponent<Image>().enabled = true;
                akrm.GetChild(1).GetChild(0).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(0).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(1).gameObject.SetActive(false);
                akrm.GetChild(2).GetChild(2).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(3).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(4).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(4).GetChild(0).gameObject.SetActive(false);
                akrm.GetChild(2).GetChild(4).GetChild(1).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(5).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(6).GetChild(0).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(7).gameObject.SetActive(true);
                akrm.GetChild(2).GetChild(7).GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                pedar.SetParent(cnvs.transform.GetChild(1).GetChild(6).GetChild(1), false);
                pedar.GetComponent<RectTransform>().localScale = new Vector2(1.0f, 1.0f);
                pedar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 320.0f);
                // pedar has two alternative children: index 0 is shown and index 1 hidden here,
                // the reverse of the id 1 layout.
                pedar.GetChild(0).gameObject.SetActive(true);
                pedar.GetChild(1).gameObject.SetActive(false);
            }
        }
        else if (id == 1)
        {
            // indxHooshi must be a valid child index of Tabaq0, because Transform.GetChild throws
            // when the index is out of range.
            hooshi.gameObject.SetActive(true);
            hooshi.SetParent(Tabaq0.GetChild(indxHooshi), false);
            // A negative x scale mirrors the character horizontally while shrinking it to 40%.
            hooshi.GetComponent<RectTransform>().localScale = new Vector2(-0.4f, 0.4f);
            hooshi.GetComponent<Animator>().SetTrigger("Khejel");
            if (fslbefor < 10)
            {
                hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4.0f, -50.0f);
                hooshi.GetChild(1).gameObject.SetActive(false);
                hooshi.GetChild(2).GetChild(1).GetChild(0).gameObject.SetActive(true);
                akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(2.4f, -66.0f);
                akrm.GetComponent<RectTransform>().localScale = new Vector2(-0.4f, 0.4f);
                // This holds when fslbefor is 9, or when it is 8 and lastfsl is 9. For example,
                // fslbefor 9 puts pedar at y 65, fslbefor 8 with lastfsl 9 puts it at y 43, and
                // fslbefor 8 with lastfsl 7 leaves pedar where it was.
                if ((fslbefor == 8 && lastfsl == 9) || fslbefor == 9)
                {
                    pedar.SetParent(famillyPar.GetChild(9).GetChild(1), false);
                    // Sibling index 1 sets pedar's drawing order among its new siblings, because
                    // UI children later in the list draw on top.
                    pedar.transform.SetSiblingIndex(1);
                    pedar.GetComponent<RectTransform>().localScale = new Vector2(-0.42f, 0.42f);
                    if (fslbefor == 9)
                    {
                        pedar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 65.0f);
                    }
                    else
                    {
                        pedar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 43.0f);
                    }
                    pedar.GetChild(0).gameObject.SetActive(false);
                    pedar.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4.0f, 30.0f);
                hooshi.GetChild(1).gameObject.SetActive(true);
                hooshi.GetChild(2).GetChild(1).GetChild(0).gameObject.SetActive(false);
                // This position and scale are set before akrm is reparented at the end of the
                // branch. Because that SetParent passes false, these local values carry over
                // unchanged into the new parent.
                akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(-870.0f, 255.0f);
                akrm.GetComponent<RectTransform>().localScale = new Vector2(-0.3f, 0.3f);
                // The current animPar is used here, so after an id 100 call this is the instance
                // that branch created.
                pedar.SetParent(animPar.GetChild(1), false);
                pedar.GetComponent<RectTransform>().localScale = new Vector2(0.3f, 0.3f);
                pedar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 43.0f);
                pedar.GetChild(0).gameObject.SetActive(false);
                pedar.GetChild(1).gameObject.SetActive(true);
            }
            // Both fslbefor cases end here: akrm is activated and always placed in Tabaq0's child
            // 2, keeping the position set above.
            akrm.gameObject.SetActive(true);
            akrm.SetParent(Tabaq0.GetChild(2), false);
            akrm.GetComponent<Animator>().SetTrigger("Majles");
            akrm.GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(2).GetChild(1).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(2).GetChild(2).gameObject.SetActive(false);
            akrm.GetChild(1).GetComponent<Image>().enabled = false;
            akrm.GetChild(1).GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(1).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(3).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(4).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(4).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(4).GetChild(1).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(5).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(6).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(7).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(7).GetChild(0).gameObject.SetActive(true);
        }
        else if (id == 2)
        {
            // id 2 does not reparent either character, so these positions are relative to whatever
            // parent the previous layout left them under.
            akrm.gameObject.SetActive(true);
            akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(216.0f, 0.0f);
            akrm.GetComponent<RectTransform>().localScale = new Vector2(-0.2f, 0.2f);
            akrm.GetComponent<Animator>().SetTrigger("Happy");
            akrm.GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).GetChild(1).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(2).GetChild(2).gameObject.SetActive(false);
            akrm.GetChild(1).GetComponent<Image>().enabled = true;
            akrm.GetChild(1).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(1).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(3).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(4).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(4).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(4).GetChild(1).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(5).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(6).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(7).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(7).GetChild(0).gameObject.SetActive(true);

            hooshi.gameObject.SetActive(true);
            hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(-157.0f, 0.0f);
            hooshi.GetComponent<RectTransform>().localScale = new Vector2(-0.2f, 0.2f);
            hooshi.GetComponent<Animator>().SetTrigger("Happy");
            hooshi.GetChild(1).gameObject.SetActive(true);
            hooshi.GetChild(2).GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
        else if (id == 3)
        {
            // id 3 puts both characters at the origin of their own slots in lebasDlg's first
            // child, unmirrored at 0.6 scale with the "Nothing" trigger.
            akrm.gameObject.SetActive(true);
            akrm.SetParent(lebasDlg.GetChild(0).GetChild(2), false);
            akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 0.0f);
            akrm.GetComponent<RectTransform>().localScale = new Vector2(0.6f, 0.6f);
            akrm.GetComponent<Animator>().SetTrigger("Nothing");
            akrm.GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).GetChild(1).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(2).GetChild(2).gameObject.SetActive(true);
            akrm.GetChild(1).GetComponent<Image>().enabled = false;
            akrm.GetChild(1).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(1).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(3).gameObject.SetActive(false);
            // Parts 4 and 7 are deactivated as a whole here, so their inner children are left as
            // they were.
            akrm.GetChild(2).GetChild(4).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(5).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(6).GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(7).gameObject.SetActive(false);

            hooshi.gameObject.SetActive(true);
            hooshi.SetParent(lebasDlg.GetChild(0).GetChild(1), false);
            hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 0.0f);
            hooshi.GetComponent<RectTransform>().localScale = new Vector2(0.6f, 0.6f);
            hooshi.GetComponent<Animator>().SetTrigger("Nothing");
            hooshi.GetChild(1).gameObject.SetActive(true);
            hooshi.GetChild(2).GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
        else if (id == 100)
        {
            // id 100 assembles a group scene under one canvas node. Each extra figure is a clone
            // of child 1 of a room prefab loaded from Resources by number (7, 1, 2, 8), so those
            // prefabs must exist and keep the figure at child index 1. Instantiate on a Transform
            // clones its whole GameObject, and .gameObject takes the clone.
            GameObject bed = Instantiate((Resources.Load("Rooms/Otagh" + 7) as GameObject).transform.GetChild(1)).gameObject;
            bed.transform.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            bed.GetComponent<RectTransform>().anchoredPosition = new Vector2(47.0f, 12.0f);
            bed.GetComponent<RectTransform>().localScale = new Vector2(-0.42f, 0.42f);
            // The clones get the same "Famil_End" trigger as pedar, while akrm and hooshi get
            // "HappyEnd".
            bed.GetComponent<Animator>().SetTrigger("Famil_End");

            akrm.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            akrm.GetComponent<RectTransform>().localScale = new Vector2(-0.4f, 0.4f);
            akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(92.0f, -106.0f);
            akrm.GetComponent<Animator>().SetTrigger("HappyEnd");
            akrm.GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).GetChild(0).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).GetChild(1).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(2).GetChild(2).gameObject.SetActive(false);
            akrm.GetChild(1).GetComponent<Image>().enabled = true;
            akrm.GetChild(1).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(1).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(2).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(3).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(4).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(4).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(4).GetChild(1).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(5).gameObject.SetActive(false);
            akrm.GetChild(2).GetChild(6).GetChild(0).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(7).gameObject.SetActive(true);
            akrm.GetChild(2).GetChild(7).GetChild(0).gameObject.SetActive(true);

            hooshi.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(-42.0f, -111.0f);
            hooshi.GetComponent<RectTransform>().localScale = new Vector2(-0.4f, 0.4f);
            hooshi.GetChild(1).gameObject.SetActive(true);
            hooshi.GetChild(2).GetChild(1).GetChild(0).gameObject.SetActive(false);
            hooshi.GetComponent<Animator>().SetTrigger("HappyEnd");

            GameObject bedd = Instantiate((Resources.Load("Rooms/Otagh" + 1) as GameObject).transform.GetChild(1)).gameObject;
            bedd.transform.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            bedd.GetComponent<RectTransform>().anchoredPosition = new Vector2(211.0f, 0.0f);
            bedd.GetComponent<RectTransform>().localScale = new Vector2(0.42f, 0.42f);
            bedd.GetComponent<Animator>().SetTrigger("Famil_End");

            // The intro prefab is instantiated and stored in animPar, replacing the earlier
            // reference, and is kept inactive. Only its grandchild is pulled out into the scene,
            // so the rest of the instance stays hidden.
            IntroBgg bgg = Resources.Load<IntroBgg>("IntroBg/Intro" + 0);
            animPar = Instantiate(bgg.animParent).transform;
            animPar.gameObject.SetActive(false);
            Transform animObj = animPar.GetChild(0).GetChild(0);
            animObj.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            animObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(36.0f, -267.0f);
            animObj.GetComponent<RectTransform>().localScale = new Vector2(1.1f, 1.1f);

            // bache is moved without touching its animator or children, so it keeps its current
            // look.
            bache.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            bache.GetComponent<RectTransform>().anchoredPosition = new Vector2(118.0f, -267.0f);
            bache.GetComponent<RectTransform>().localScale = new Vector2(1.2f, 1.2f);

            GameObject khanoomBee = Instantiate((Resources.Load("Rooms/Otagh" + 2) as GameObject).transform.GetChild(1)).gameObject;
            khanoomBee.transform.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            khanoomBee.GetComponent<RectTransform>().anchoredPosition = new Vector2(-147.0f, -14.0f);
            khanoomBee.GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);
            khanoomBee.GetComponent<Animator>().SetTrigger("Famil_End");

            GameObject oomo = Instantiate((Resources.Load("Rooms/Otagh" + 8) as GameObject).transform.GetChild(1)).gameObject;
            oomo.transform.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            oomo.GetComponent<RectTransform>().anchoredPosition = new Vector2(-260.0f, -44.0f);
            oomo.GetComponent<RectTransform>().localScale = new Vector2(0.5f, 0.5f);
            oomo.GetComponent<Animator>().SetTrigger("Famil_End");

            // pedar shows child 0 and hides child 1, the same variant as the id 0 layout.
            pedar.SetParent(cnvs.transform.GetChild(0).GetChild(5).GetChild(0).GetChild(1), false);
            pedar.GetChild(0).gameObject.SetActive(true);
            pedar.GetChild(1).gameObject.SetActive(false);
            pedar.GetComponent<RectTransform>().anchoredPosition = new Vector2(307.0f, 0.0f);
            pedar.GetComponent<RectTransform>().localScale = new Vector2(-0.44f, 0.44f);
            pedar.GetComponent<Animator>().SetTrigger("Famil_End");
        }
    }
    /// <summary>
    /// Outside the editor only: in the editor, wtAd and the stored rotation index are left
    /// unchanged.
    /// </summary>
    public void AdMngr()
    {
        if (!Application.isEditor)
        {
            int bfWtAd;
            // All icons are hidden first so that only the chosen one is visible. The icon
            // container needs at least pkSlct.Length children.
            for (int i = 0; i < pkSlct.Length; i++)
            {
                ovrUi.GetChild(3).GetChild(0).GetChild(1).GetChild(i).gameObject.SetActive(false);
            }
            // The scan resumes from the stored index, which is 0 when the key is absent. It must
            // lie in 0..pkSlct.Length-1, or pkSlct indexing below throws.
            bfWtAd = PlayerPrefs.GetInt("UXnmAsh");
            NativeShareScript shrScrp = GetComponent<NativeShareScript>();
            wtAd = 0;
            // The loop walks forward with wrap-around, skipping entries whose package
            // IsAppInstalled reports as installed, and stops at the first one that is not. Example
            // with four entries, a stored index of 2 and only 2 and 3 installed: it checks 2 and
            // then 3, wraps to 0, picks wtAd 0 and saves 1. If every app is installed, all four
            // are visited, so from 2 it ends with wtAd 1 and saves 2 again.
            for (int i = 0; i < pkSlct.Length; i++)
            {
                if (shrScrp.IsAppInstalled(pkSlct[bfWtAd]))
                {
                    wtAd = bfWtAd;
                    bfWtAd++;
                    if (bfWtAd > (pkSlct.Length - 1)) { bfWtAd = 0; }
                }
                else
                {
                    wtAd = bfWtAd;
                    bfWtAd++;
                    // Both paths leave the loop after the first uninstalled entry. The wrap to 0
                    // only keeps the saved index in range.
                    if (bfWtAd > (pkSlct.Length - 1))
                    {
                        bfWtAd = 0;
                        break;
                    }
                    break;
                }
            }
            // The saved value is one past the chosen entry, so the next call starts at the
            // following candidate and the banners rotate.
            PlayerPrefs.SetInt("UXnmAsh", bfWtAd);
            ovrUi.GetChild(3).GetChild(0).GetChild(1).GetChild(wtAd).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The banner asset is loaded by the index wtAd, so a "MyAds/Ad" asset must exist for every
    /// index AdMngr can pick.
    /// </summary>
    public void showWtAd()
    {
        adDlog.SetActive(true);
        ItemAd itmAd = Resources.Load<ItemAd>("MyAds/Ad" + wtAd);
        adDlog.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        adDlog.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        adDlog.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = itmAd.bannr;
        // This runs after the new sprite is assigned, so the Image still references it. Banner
        // assets loaded earlier and no longer referenced can be released.
        Resources.UnloadUnusedAssets();
        adDlog.transform.GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -185.0f);
        // Old listeners are cleared before one is added, because otherwise each call would stack
        // another handler and a single click would open several pages.
        adDlog.transform.GetChild(0).GetChild(2).GetComponent<Button>().onClick.RemoveAllListeners();
        // Index 5 gets the alternate button label (child 1) and a fixed address, while every other
        // index builds its link from urlBzr, the package name and urlEnd.
        if (wtAd != 5)
        {
            adDlog.transform.GetChild(0).GetChild(2).GetChild(0).gameObject.SetActive(true);
            adDlog.transform.GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
            // The lambda reads wtAd when clicked, not when it is registered, so a later AdMngr
            // call changes which package this button opens.
            adDlog.transform.GetChild(0).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                GetComponent<NativeShareScript>().OpenBrowser(urlBzr + pkSlct[wtAd] + urlEnd);
                // Each click adds one to the "SrvBnr" counter, starting from 0 when the key is
                // unset.
                PlayerPrefs.SetInt("SrvBnr", PlayerPrefs.GetInt("SrvBnr", 0) + 1);
            });
        }
        else
        {
            adDlog.transform.GetChild(0).GetChild(2).GetChild(0).gameObject.SetActive(false);
            adDlog.transform.GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
            // This path uses the same click counter as the store-link path, so "SrvBnr" counts
            // clicks on every banner index.
            adDlog.transform.GetChild(0).GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                GetComponent<NativeShareScript>().OpenBrowser("https://studio.example/app/");
                PlayerPrefs.SetInt("SrvBnr", PlayerPrefs.GetInt("SrvBnr", 0) + 1);
            });
        }
    }
}
