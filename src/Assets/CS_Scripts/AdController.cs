using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdController : MonoBehaviour
{

    public GameObject gameoverMenu;
    public int adShowCount = 3;
    private int currentAdShowCount;
    private bool interstatialCanPlay;

    void Start()
    {
    }

    void SetupAds()
    {
    }

    void LoadAd()
    {
    }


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
    }
}
