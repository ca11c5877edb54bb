/*
 * Shows as many children of a fixed nested path as a stored PlayerPrefs count gives, and loads one
 * of two scenes from back, which Escape also runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DecorScript : MonoBehaviour
{
    void Start()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("FnAKRJah"); i++)
        {
            // Caps activation at the real child count: a stored 5 with only 3 children turns on 3.
            if(i< this.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).childCount)
                this.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(i).gameObject.SetActive(true);
        }
    }
    public void back()
    {
        if (PlayerPrefs.GetString("khoone_ComeFrom") == "Scene1")
        {
            SceneManager.LoadSceneAsync("Scene1");
        }
        else
        {
            SceneManager.LoadSceneAsync("Mp");
        }
    }
    
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            back();
        }

    }
}
