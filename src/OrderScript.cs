/*
 * Copies the Inspector-set sorting layer and order onto this object's MeshRenderer once, in Awake;
 * a MeshRenderer must exist.
 */
using UnityEngine;

public class OrderScript : MonoBehaviour
{
    public string SortingLayerName = "Default";
    public int SortingOrder;

    void Awake()
    {
        gameObject.GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
        gameObject.GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
    }
}
