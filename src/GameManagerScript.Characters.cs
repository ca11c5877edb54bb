/*
 * Moves and configures two shared character transforms, akrm and hooshi, so they appear inside
 * whichever dialog is being shown. It also holds two small helpers: one keeps the first copy of
 * each character in a string, and one maps a level index to a threshold value. changePrnt takes a
 * dialog id, reparents one or both characters under that dialog's container, sets their position
 * and scale, sometimes fires an animator trigger, and switches child objects on or off by
 * hierarchy index. Because every dialog reuses the same two transforms, each branch sets
 * explicitly every child state it relies on rather than trusting what an earlier call left behind.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Google.Play.Review;
using GoogleMobileAds.Api;
using UnityEngine.Networking;


public partial class GameManagerScript : MonoBehaviour
{
	/// <summary>
	/// Handled ids are 0 through 8, 10 and 12; any other value, such as 9, 11, a negative number or
	/// anything above 12, falls through every branch and changes nothing. All children are reached
	/// by index, so reordering children in the akrm or hooshi prefabs would switch the wrong
	/// objects or fail with an out-of-range child index.
	/// </summary>
	void changePrnt(int id)
    {
		// Id 0 is the only branch that fires the "Majles" trigger. Its akrm child pattern also
		// differs from every other branch: 2/3 and 2/5 are shown, while 2/2/1, 2/4/0 and 2/7/0 are
		// hidden.
		if(id == 0) // exam dialog
        {
			akrm.gameObject.SetActive(true);
			// SetParent with worldPositionStays false keeps the local values, so the
			// anchoredPosition and scale set next are measured against the new parent.
			akrm.SetParent(QuesGrp.GetChild(0).GetChild(0), false);
			akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(110, -190);
			akrm.GetComponent<RectTransform>().localScale = Vector2.one;
			akrm.GetComponent<Animator>().SetTrigger("Majles");
			// The same children are switched in every akrm branch, because a previous dialog may
			// have left any of them in the opposite state.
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
		else if(id == 1) // message in story
		{
			// The branches for ids 1, 2, 5, 6/7, 10 and 12 give akrm's children the same on/off
			// pattern. They differ only in parent, position, scale and whether a trigger is fired.
			// A change to that shared pattern has to be made in each of these branches.
			akrm.gameObject.SetActive(true);
			akrm.SetParent(cnvs.transform.GetChild(2).GetChild(6).GetChild(1) , false);
			akrm.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			akrm.GetComponent<RectTransform>().localScale = Vector2.one;
			// The "Nothing" trigger is fired here and in ids 3, 4 and 6/7. Ids 2, 5, 10 and 12
			// fire no trigger, so the animator keeps whatever state it was already in.
			akrm.GetComponent<Animator>().SetTrigger("Nothing");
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
		}
		else if(id == 2) // exam result dialog
		{
			// Id 2 places both characters side by side under wnPr at 0.9 scale. Hooshi sits at
			// (202, -570) and akrm at (-201, -565).
			hooshi.gameObject.SetActive(true);
			hooshi.SetParent(wnPr, false);
			hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(202, -570);
			hooshi.GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);
			// Hooshi's child 2/0 is hidden in ids 2, 5, 8, 10 and 12 and shown only in id 4.
			hooshi.GetChild(2).GetChild(0).gameObject.SetActive(false);
			akrm.gameObject.SetActive(true);
			akrm.SetParent(wnPr, false);
			akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(-201, -565);
			akrm.GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);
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
		}
		else if(id == 3) // item dialog
		{
			// Id 3 shows akrm alone with a pattern unique to this branch. Child 0 is on, child 1's
			// Image is disabled, and most of child 2's parts are off, including 2/0, 2/3, 2/4,
			// 2/5, 2/6/0 and 2/7.
			akrm.gameObject.SetActive(true);
			akrm.SetParent(ItmGrp.GetChild(0).GetChild(2) , false);
			akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			akrm.GetComponent<RectTransform>().localScale = Vector2.one;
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
			akrm.GetChild(2).GetChild(4).gameObject.SetActive(false);
			akrm.GetChild(2).GetChild(5).gameObject.SetActive(false);
			akrm.GetChild(2).GetChild(6).GetChild(0).gameObject.SetActive(false);
			akrm.GetChild(2).GetChild(7).gameObject.SetActive(false);
			// Hooshi is hidden and moved back under wnPr, so it is not left inside the item dialog
			// from an earlier id 4 call.
			hooshi.gameObject.SetActive(false);
			hooshi.SetParent(wnPr , false);
		}
		else if(id == 4) // item dialog informer
        {
			// Id 4 mirrors id 3: hooshi takes the same container while akrm is hidden and parked
			// under wnPr. A negative x scale flips hooshi horizontally. This is the only branch
			// that touches hooshi's child 2/1.
			hooshi.gameObject.SetActive(true);
			hooshi.SetParent(ItmGrp.GetChild(0).GetChild(2), false);
			hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			hooshi.GetComponent<RectTransform>().localScale = new Vector2(-1f, 1f);
			hooshi.GetComponent<Animator>().SetTrigger("Nothing");
			hooshi.GetChild(2).GetChild(0).gameObject.SetActive(true);
			hooshi.GetChild(2).GetChild(1).gameObject.SetActive(false);
			akrm.gameObject.SetActive(false);
			akrm.SetParent(wnPr, false);
		}
		else if(id == 5) // job dialog
        {
			// Id 5 puts both characters in wnPr's nested child at path 0/2/1. Both sit at y =
			// -608, with hooshi at x = 238 and akrm at x = -230, and both use unit scale.
			hooshi.gameObject.SetActive(true);
			hooshi.SetParent(wnPr.GetChild(0).GetChild(2).GetChild(1), false);
			hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(238, -608);
			hooshi.GetComponent<RectTransform>().localScale = Vector2.one;
			hooshi.GetChild(2).GetChild(0).gameObject.SetActive(false);
			akrm.gameObject.SetActive(true);
			akrm.SetParent(wnPr.GetChild(0).GetChild(2).GetChild(1), false);
			akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(-230, -608);
			akrm.GetComponent<RectTransform>().localScale = Vector2.one;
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
		}
		else if(id == 6 || id == 7 || id == 8) // helper dialog
        {
			// Id 8 shows hooshi alone, mirrored, in the helper dialog. Ids 6 and 7 show akrm
			// alone. In the id 8 path akrm is only deactivated, not reparented, so it stays under
			// whatever parent it last had.
			if(id == 8)
            {
				akrm.gameObject.SetActive(false);
				hooshi.gameObject.SetActive(true);
				hooshi.SetParent(HlpDlog.transform.GetChild(2), false);
				hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
				hooshi.GetComponent<RectTransform>().localScale = new Vector2(-1f, 1f);
				hooshi.GetChild(2).GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				// Hooshi is only deactivated here, so it keeps its previous parent.
				hooshi.gameObject.SetActive(false);
				akrm.gameObject.SetActive(true);
				akrm.SetParent(HlpDlog.transform.GetChild(2), false);
				akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
				akrm.GetComponent<RectTransform>().localScale = Vector2.one;
				akrm.GetComponent<Animator>().SetTrigger("Nothing");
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
				// Inside this branch the id is either 6 or 7, so this test picks id 7. Id 7
				// overrides the zero position set above and moves akrm 76 units left, while id 6
				// stays centered.
				if(id != 6)
					akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(-76, 0);
			}
		}
		else if(id == 10) // speak dialog
		{
			// Id 10 puts both characters in speakDlg's child 4 at the same anchoredPosition (0,
			// -150). Hooshi is mirrored at 0.8 scale and akrm uses 0.85.
			hooshi.gameObject.SetActive(true);
			hooshi.SetParent(speakDlg.GetChild(4), false);
			hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -150);
			hooshi.GetComponent<RectTransform>().localScale = new Vector2(-0.8f, 0.8f);
			hooshi.GetChild(2).GetChild(0).gameObject.SetActive(false);
			akrm.gameObject.SetActive(true);
			akrm.SetParent(speakDlg.GetChild(4), false);
			akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -150);
			akrm.GetComponent<RectTransform>().localScale = new Vector2(0.85f, 0.85f);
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
		}
		else if(id == 12) // exam result dialog
		{
			// Id 12 puts both characters under QuesGrpTrtb's first grandchild at 0.8 scale. Akrm
			// sits on the left at (-167, -71) and hooshi on the right at (183, -79).
			akrm.gameObject.SetActive(true);
			akrm.SetParent(QuesGrpTrtb.GetChild(0).GetChild(0), false);
			akrm.GetComponent<RectTransform>().anchoredPosition = new Vector2(-167, -71);
			akrm.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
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
			hooshi.SetParent(QuesGrpTrtb.GetChild(0).GetChild(0), false);
			hooshi.GetComponent<RectTransform>().anchoredPosition = new Vector2(183, -79);
			hooshi.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
			hooshi.GetChild(2).GetChild(0).gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Keeps the first occurrence of each character in original order; for example "banana" gives
	/// "ban". IndexOf(char) compares ordinally, so 'A' and 'a' both survive. An empty key returns
	/// "", and a null key throws when the foreach starts.
	/// </summary>
	string RemoveDuplicateChars(string key)
    {
		string str = "";
		foreach (char c in key)
			if (str.IndexOf(c) == -1)
				str += (c.ToString());
		return str;
	}
	/// <summary>
	/// Maps fsl to a growing threshold. The first values are 0→1, 1→6, 2→16 and 3→36. From there
	/// the value rises by 30 per step up to 6 (66, 96, 126), by 42 up to 10 (156, 198, 240, 282),
	/// and by 60 from 11 on (324, 384, …). Each band's formula starts exactly where the previous
	/// band would continue: 126+30=156 and 282+42=324.
	/// </summary>
	public static int lvlChanger(int fsl)
    {
		if (fsl == 0)
			return 1;
		else if (fsl == 1)
			return 6;
		else if (fsl == 2)
			return 16;
		else if (fsl == 3)
			return 36;
		else if (fsl >= 4 && fsl < 7)
			return 66 + 30 * (fsl - 4);
		else if (fsl >= 7 && fsl < 11)
			return 156 + 42 * (fsl - 7);
		else if (fsl >= 11)
			return 324 + 60 * (fsl - 11);

		// Reached only for negative fsl, since every non-negative value is caught by one of the
		// branches above.
		return 0;
	}
}
