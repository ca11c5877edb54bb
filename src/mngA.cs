/*
 * Picks one promo entry to show on the scene, rotating through the list across launches with a
 * saved cursor in PlayerPrefs and skipping entries whose flag is set. Start activates the matching
 * child of "Adlist" and wires a button to open either a store page or a plain link. back shows the
 * camera's cover animation and loads the "Mp" scene asynchronously. Activation of that scene is
 * held until loading is nearly finished and a minimum delay has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;

public class mngA : MonoBehaviour
{
    AsyncOperation sceneAO;
    const float LOAD_READY_PERCENTAGE = 0.9f;
    /// <summary>
    /// Indices 0–4 are package ids joined to the store prefix and suffix; index 5 is a complete
    /// link opened as is.
    /// </summary>
    string[] pkSlct = { "ir.bririvan.Parchin", "ir.bririvan.Morshed", "ir.bririvan.soltaneGhalbha", "ir.bririvan.choopan", "ir.bririvan.majoon", "https://www.instagram.com/bririvan_app/" };
    string urlBzr = "https://cafebazaar.ir/app/";
    string urlEnd = "/?l=fa";
    int[] firstSte;

    readonly int clsDor = Animator.StringToHash("CloseDoor");
    int doorDely = 1000;
    int nmShow, openDr;
    public List<AudioClip> alllaudio = new List<AudioClip>();
    GameObject AdL;
    GameObject uiB;
    GameObject Cvr;
    AudioSource audSource;

    void Start()
    {
        // An iabType of 2 swaps the store prefix; any other value keeps the default.
        if (MultiStore.iabType == 2)
            urlBzr = "https://myket.ir/app/";
        audSource = GetComponent<AudioSource>();

        PlaySound(alllaudio[2]);

        Cvr = GameObject.Find("Main Camera").transform.GetChild(0).gameObject;

        AdL = GameObject.Find("Adlist");
        uiB = GameObject.Find("uiBt");

        nmShow = PlayerPrefs.GetInt("UXnmAsh");

        int nmSlct = 0;

        // The scan starts at the saved cursor and takes the first index whose flag is 0, leaving
        // the cursor one past it. For example, cursor 4 with flag 4 set and flag 5 clear selects 5
        // and wraps the cursor to 0. If every flag is set, the last index checked is used and the
        // cursor returns to its start.
        for (int i = 0; i < pkSlct.Length; i++)
        {
            if (PlayerPrefs.GetInt("ZappinsFt" + nmShow) == 0)
            {
                nmSlct = nmShow;
                nmShow++;
                if (nmShow > pkSlct.Length - 1)
                    nmShow = 0;
                break;
            }
            else
            {
                nmSlct = nmShow;
                nmShow++;
                if (nmShow > pkSlct.Length - 1)
                    nmShow = 0;
            }
        }
        PlayerPrefs.SetInt("UXnmAsh", nmShow);
        AdL.transform.GetChild(nmSlct).gameObject.SetActive(true);
        // Only store entries bump the SrvBnr counter when clicked.
        if (nmSlct != 5)
        {
            uiB.transform.GetChild(2).gameObject.SetActive(true);
            uiB.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                GetComponent<NativeShareScript>().OpenBrowser(urlBzr + pkSlct[nmSlct] + urlEnd);
                PlayerPrefs.SetInt("SrvBnr", PlayerPrefs.GetInt("SrvBnr", 0) + 1);
            });
        }
        else
        {
            uiB.transform.GetChild(3).gameObject.SetActive(true);
            uiB.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() =>
            {
                GetComponent<NativeShareScript>().OpenBrowser(pkSlct[nmSlct]);
            });
        }
    }

    public void back()
    {
        Cvr.SetActive(true);
        Cvr.GetComponent<Animator>().SetTrigger("Qclose");
        ChangeScene("Mp");
    }

    public void ChangeScene(string sceneName)
    {
        StartCoroutine(LoadingSceneRealProgress(sceneName));
    }

    IEnumerator LoadingSceneRealProgress(string sceneName)
    {
        long strtLoad = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);

        sceneAO = SceneManager.LoadSceneAsync(sceneName);
        // With activation off, progress stops at 0.9 until it is turned back on.
        sceneAO.allowSceneActivation = false;

        while (!sceneAO.isDone)
        {
            if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
            {
                // The scene activates only when loading has reached 0.9 and more than doorDely
                // (1000) ms have passed since the load began.
                if ((DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - strtLoad > doorDely)
                {
                    sceneAO.allowSceneActivation = true;
                }
            }
            yield return null;
        }
    }
    private void PlaySound(AudioClip soundClip)
    {
        // A sound setting of 0 means sound is on; any other value mutes it.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            audSource.PlayOneShot(soundClip);
        }
    }
}
