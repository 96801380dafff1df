/*
 * Main menu. Start applies the saved sound setting, and the toggle methods change the volume, swap
 * the on/off sprites and save "ON" or "OFF". Other public methods load scene 1, open links and
 * quit on Escape.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    public GameObject SoundOffSprite, SoundOnSprite, Navigation;

    void Awake()
    {
        // Resets global time in case the game was left paused before returning here.
        Time.timeScale = 1;
    }

    void Start()
    {
        checkSound();
    }

    void checkSound()
    {
        // An unset value counts as "ON". GameControl mutes only on "OFF", so both treat a fresh
        // install as sound on.
        if (PlayerPrefs.GetString("SOUND", "ON") == "ON")
        {
            AudioListener.volume = 1.0f;
            SoundOffSprite.SetActive(false);
            SoundOnSprite.SetActive(true);
        }
        else
        {
            AudioListener.volume = 0f;
            SoundOffSprite.SetActive(true);
            SoundOnSprite.SetActive(false);
        }
    }

    public void LoadGame()
    {
        Application.LoadLevel(1);
    }

    public void SoundOff()
    {
        SoundOffSprite.SetActive(true);
        SoundOnSprite.SetActive(false);
        AudioListener.volume = 0f;
        PlayerPrefs.SetString("SOUND", "OFF");
        PlayerPrefs.Save();
    }

    public void SoundOn()
    {
        SoundOffSprite.SetActive(false);
        SoundOnSprite.SetActive(true);
        AudioListener.volume = 1f;
        PlayerPrefs.SetString("SOUND", "ON");
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Two specific store links also unlock an achievement before the URL is opened; any other link
    /// only opens.
    /// </summary>
    public void LoadWeb(string link)
    {
        if (link == "https://play.google.com/store/apps/details?id=com.bridemex.coals100")
            GooglePlayController.UnlockAchievement("achievement_promoter");

        if (link == "https://play.google.com/store/search?q=RALLATOR%20Games&c=apps")
            GooglePlayController.UnlockAchievement("achievement_2d_gamer");

        Application.OpenURL(link);
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so the first such frame quits.
        if (Input.GetKey(KeyCode.Escape))
            Application.Quit();
    }
}
