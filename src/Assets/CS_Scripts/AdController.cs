/*
 * Shows a banner ad at startup and plays a full-page ad only after a set number of game overs,
 * keeping the running count in PlayerPrefs so it survives scene reloads. Start reads the saved
 * count, creates the banner, loads a page ad and starts a coroutine that polls until the game-over
 * menu is active. After a short pause it tries to show the page ad. A successful show resets and
 * saves the count and loads the next ad.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Ads;

public class AdController : MonoBehaviour
{

    public GameObject gameoverMenu;
    public int adShowCount = 3;
    private int currentAdShowCount;
    /// <summary>
    /// Set to true only by the load callback, and cleared after each show, so Show is never called
    /// on an ad that has not reported loading.
    /// </summary>
    private bool interstatialCanPlay;
    private PageAd pageAd;

    void Start()
    {
        currentAdShowCount = PlayerPrefs.GetInt("Current_AdShow_Count");
        SetupAds();
        StartCoroutine(CheckForGameover());
    }

    void SetupAds()
    {
        new BannerAd(Constants.BANNER_ID).Show();
        LoadAd();
    }

    void LoadAd()
    {
        pageAd = new PageAd(Constants.PAGE_ID);
        pageAd.Load(() => interstatialCanPlay = true);
    }


    /// <summary>
    /// Counts one game over per call until the threshold is reached. With adShowCount 3 and a saved
    /// count of 1, the first call stores 2 and the next call stores 3, both returning false. The
    /// call after that returns true.
    /// </summary>
    bool ReadyForAd()
    {
        if (currentAdShowCount >= adShowCount)
        {
            Debug.Log("Ad Ready");
            return true;
        }
        else
        {
            currentAdShowCount++;
            PlayerPrefs.SetInt("Current_AdShow_Count", currentAdShowCount);
            Debug.Log("Ad not Ready increasing count");
            Debug.Log("Current Ad Show Count = " + currentAdShowCount);
            return false;
        }
    }


    IEnumerator CheckForGameover()
    {
        while (!gameoverMenu.activeInHierarchy)
        {
            yield return new WaitForSeconds(0.25f);
        }

        yield return new WaitForSeconds(0.5f);

        TryShowInterstatialAd();
        yield break;
    }

    void TryShowInterstatialAd()
    {
        // The && short-circuits, so ReadyForAd, and with it the counter, only advances once an ad
        // has loaded.
        if (interstatialCanPlay && ReadyForAd())
        {
            pageAd.Show();
            interstatialCanPlay = false;
            currentAdShowCount = 0;
            PlayerPrefs.SetInt("Current_AdShow_Count", currentAdShowCount);
            PlayerPrefs.Save();
            LoadAd();
        }
    }
}
