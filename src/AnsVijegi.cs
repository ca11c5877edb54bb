using UnityEngine;

public class AnsVijegi : MonoBehaviour
{
    /// <summary>
    /// Starts false per instance; only setTouched changes it afterwards.
    /// </summary>
    private bool touched = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public bool isTouched()
    {
        return this.touched;
    }

    public void setTouched(bool touched)
    {
        this.touched = touched;
    }

}
