using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static void Start(string prefsPath)
    {
        PlayerPrefs.path = prefsPath;
        SceneManager.builders[0] = MainMenu;
        SceneManager.builders[1] = GameScene;
        Application.hasQuit = false;
        Application.LoadLevel(0);
        Engine.Frame();
    }

    public static GameObject Find(string name)
    {
        foreach (GameObject obj in Engine.objects)
            if (obj.name == name && obj.activeInHierarchy)
                return obj;
        return null;
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ');
        if (words[0] == "click" && Find(words[1]) != null)
            Find(words[1]).SendMessage("OnMouseDown");
        if ((words[0] == "open" || words[0] == "close") && Find("Flaps") != null)
            Find("Flaps").GetComponent<OpenFlaps>().UserOpenFlaps(words[0] == "open");
        if (words[0] == "wait")
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        if (words[0] == "escape")
            Input.held.Add(KeyCode.Escape);
        Engine.Frame();
        Input.held.Clear();
    }

    public static string Screen()
    {
        string buttons = "", texts = "";
        foreach (GameObject obj in Engine.objects)
        {
            if (!obj.activeInHierarchy)
                continue;
            if (obj.GetComponent<ButtonController>() != null)
                buttons += " " + obj.name;
            if (obj.GetComponent<Text>() != null)
                texts += "\n" + obj.name + ": " + obj.GetComponent<Text>().text;
            if (obj.GetComponent<TextMesh>() != null)
                texts += "\n" + obj.name + ": " + obj.GetComponent<TextMesh>().text;
        }
        return "buttons:" + buttons + texts;
    }

    static void Main()
    {
        Start("PlayerPrefs.txt");
        Console.WriteLine(Screen());
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Console.WriteLine(Screen());
        }
        PlayerPrefs.Save();
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
            obj.transform.parent = parent.transform;
        obj.transform.position = new Vector2(x, y);
        return obj;
    }

    static BoxCollider2D Box(GameObject obj, float width, float height, bool isTrigger)
    {
        BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return box;
    }

    static GameObject Button(string name, GameObject target, string function, GameObject parent = null, string parameter = null)
    {
        GameObject obj = Make(name, 0, 0, parent);
        obj.AddComponent<SpriteRenderer>();
        ButtonController button = obj.AddComponent<ButtonController>();
        button.ReferencedObject = target;
        button.Function = function;
        button.Parameter = parameter;
        return obj;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, 0, 0, parent).AddComponent<Text>();
    }

    static GameObject[] Themes(int count)
    {
        GameObject[] themes = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            themes[i] = Make("Theme" + (i + 1), 0, 0);
            themes[i].SetActive(false);
        }
        return themes;
    }

    static void ButtonSound()
    {
        GameObject sound = Make("ButtonSound", 0, 0);
        sound.tag = "ButtonSound";
        sound.AddComponent<AudioSource>().clip = new AudioClip();
    }

    static void MainMenu()
    {
        Make("Settings", 0, 0).AddComponent<Settings>();
        ButtonSound();
        GameObject menu = Make("MainMenu", 0, 0);
        MainMenuController controller = menu.AddComponent<MainMenuController>();
        Button("Play", menu, "LoadGame");
    }

    static GameObject Coal(GameObject parent, float x, float y)
    {
        GameObject coal = Make("Coal", x, y, parent);
        coal.tag = "Coal";
        coal.AddComponent<Rigidbody2D>().gravityScale = 0.2f;
        Box(coal, 0.05f, 0.05f, false);
        return coal;
    }

    static void GameScene()
    {
        GameObject control = Make("GameControl", 0, 0);
        control.tag = "GameController";
        GameControl game = control.AddComponent<GameControl>();
        Make("Camera", 0, 0).AddComponent<Camera>().gameObject.tag = "MainCamera";
        ButtonSound();
        game.themes = Themes(3);
        game.pool = Make("Pool", 0, 0);
        for (int i = 0; i < 100; i++)
            Coal(game.pool, (i % 7 - 3) * 0.1f, 4 + i * 0.05f);
        GameObject upgraded = Make("UpgradedCoals", 0, 0);
        game.upgradedCoals = new GameObject[25];
        for (int i = 0; i < 25; i++)
            game.upgradedCoals[i] = Coal(upgraded, (i % 7 - 3) * 0.1f, 9 + i * 0.05f);
        upgraded.SetActive(false);

        game.uiHUD = Make("HUD", 0, 0);
        HudUpdater hud = control.AddComponent<HudUpdater>();
        hud.pool = game.pool;
        hud.coalAmountValue = Label("CoalAmount", game.uiHUD);
        hud.scoreValue = Label("Score", game.uiHUD);
        game.uiControls = Make("Controls", 0, 0);
        game.pauseButton = Button("Pause", control, "Paused", game.uiControls);
        game.pauseMenu = Make("PauseMenu", 0, 0);
        Button("Resume", control, "Resume", game.pauseMenu);
        game.pauseMenu.SetActive(false);
        game.gameOverMenu = Make("GameOverMenu", 0, 0);
        game.scoreValue = Label("ScoreValue", game.gameOverMenu);
        game.bestScoreValue = Label("BestScoreValue", game.gameOverMenu);
        game.roundGoldValue = Label("RoundGold", game.gameOverMenu);
        game.totalGoldValue = Label("TotalGold", game.gameOverMenu);
        Button("Menu", control, "Menu", game.gameOverMenu);
        Button("Restart", control, "Restart", game.gameOverMenu);
        game.gameOverMenu.SetActive(false);
    }
}
