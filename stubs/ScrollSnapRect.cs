// Stand-in for the ScrollSnapRect pager script: pages are the children of the content (child 1), one pager width apart.
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
    public int startingPage;

    /// <summary>Moves the content so that page startingPage (0 = first) fills the pager.</summary>
    public void RunOnStart()
    {
        var content = transform.GetChild(1);
        var width = GetComponent<RectTransform>().sizeDelta.x;
        content.localPosition = new Vector3(-startingPage * width, content.localPosition.y, content.localPosition.z);
    }
}
