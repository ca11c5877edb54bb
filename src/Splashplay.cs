/*
 * Shows a splash screen while the scene "Mp" loads in the background, and holds activation until
 * the splash animation ends or a time limit passes. Start sets up in-app billing through
 * MultiStore, the Bazaar games platform when that store is chosen, and Tapsell ads unless
 * "AAAgeRang" is 1. It then starts the loading coroutine. On a first run with iabType 0, the
 * coroutine opens an age dialog instead of activating the scene, and goNow activates it once an
 * age is chosen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using CafeBazaar.Games;
using CafeBazaar.Games.BasicApi;
using TapsellPlusSDK;

#region
public class Splashplay : MonoBehaviour
{
    private AsyncOperation sceneAO;
    private const float LOAD_READY_PERCENTAGE = 0.9f;
    [SerializeField] private Transform ageDilog;
    [SerializeField] private Transform splashAnim;
    /// <summary>
    /// Time limit in milliseconds, counted from the start of loading. goNow lowers it to 1000, so a
    /// loaded scene activates about one second after loading began.
    /// </summary>
    int videoDely = 40000;
    private void Start()
    {
        #region check first time
        // A stored 0, which is also the unset value, marks a first run: it plays "FirstEnter" and
        // hides "EnterFast".
        if(PlayerPrefs.GetInt("XCkfrt")==0)
        {
            splashAnim.GetComponent<Animator>().SetTrigger("FirstEnter");
            GameObject.Find("EnterFast").SetActive(false);
        }
        #endregion check first time

        try
        {
            MultiStore.iabType = Resources.Load<ZarinpalIAB.IABConfig>("IABSetting").Enable;
            MultiStore.page = 100;
            MultiStore.InitIAB(MultiStore.iabType);
            
            if(MultiStore.iabType==(int)MultiStore.IABType.cafeBazaar)
            {
                BazaarGamesPlatform.InitializeInstance(new BazaarGamesClientConfiguration.Builder()
                                .EnableSavedGames().Build());
                BazaarGamesPlatform.Activate();
            }   
        }
        catch (System.Exception)
        {
        }
        
        try
        {
            if (PlayerPrefs.GetInt("AAAgeRang") != 1)
            {
                TapsellPlus.Initialize("YOUR_TAPSELL_APP_ID", adNetworkName =>
                {
                    Debug.Log($"{adNetworkName} Initialized Successfully.");
                }, error => { Debug.Log(error.ToString()); });
            }
        }
        catch (Exception)
        {
        }
        StartCoroutine(LoadingSceneRealProgress("Mp"));
    }
    IEnumerator LoadingSceneRealProgress(string sceneName)
    {
        long strtLoad = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        sceneAO = SceneManager.LoadSceneAsync(sceneName);
        // While activation is off, Unity stops progress at 0.9, so the loop compares against
        // LOAD_READY_PERCENTAGE rather than 1.
        sceneAO.allowSceneActivation = false;

        while (!sceneAO.isDone)
        {
            if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
            {
                long endLoad= DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                
                if ((splashAnim.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("clipAnimation0") 
                     && splashAnim.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                    || endLoad-strtLoad>videoDely)
                {
                    if (PlayerPrefs.GetInt("XCkfrt") == 0 && MultiStore.iabType == 0)
                        ageDilog.gameObject.SetActive(true);
                    else
                        sceneAO.allowSceneActivation = true;
                }
            }
            yield return null;
        }
    }
    public void OnAgeChange()
    {
        int dropdownValue = ageDilog.GetChild(0).GetChild(2).GetComponent<Dropdown>().value;
        // Adding one keeps 0 meaning unset. Dropdown index 0 stores 1, which skips the Tapsell
        // setup on later starts.
        PlayerPrefs.SetInt("AAAgeRang", dropdownValue + 1);
    }

    public void goNow()
    {
        // With the dialog open, dropdown index 4 keeps waiting. Any other index disables the
        // button at child 1 and activates the scene.
        if (ageDilog.gameObject.activeSelf && ageDilog.GetChild(0).GetChild(2).GetComponent<Dropdown>().value != 4)
        {
            ageDilog.GetChild(0).GetChild(1).GetComponent<Button>().interactable = false;
            sceneAO.allowSceneActivation = true;
            return;
        }
        else 
        if(!ageDilog.gameObject.activeSelf) videoDely=1000;
    }
}
#endregion
