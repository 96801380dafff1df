/*
 * Passes themes to Utilities.ShuffleArray once, then loops forever, activating each theme for 10
 * seconds and deactivating it before the next.
 */
using UnityEngine;
using System.Collections;

public class ThemeCycle : MonoBehaviour {
    public GameObject[] themes;

	void Start () {
        ShuffleThemes();
        StartCoroutine(CycleThemes());
	}

    void ShuffleThemes()
    {
        Utilities.ShuffleArray(themes);
    }

    IEnumerator CycleThemes()
    {
        while(true)
        {
            for(int i = 0; i < themes.Length; i++)
            {
                themes[i].SetActive(true);
                yield return new WaitForSeconds(10);
                themes[i].SetActive(false);
            }
        }
    }
}
