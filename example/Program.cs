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
        Engine.Frame();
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
        controller.SoundOnSprite = Button("SoundOn", menu, "SoundOff");
        controller.SoundOffSprite = Button("SoundOff", menu, "SoundOn");
        Button("Rate", menu, "LoadWeb", null, "https://play.google.com/store/apps/details?id=com.bridemex.coals100");
        Button("MoreGames", menu, "LoadWeb", null, "https://play.google.com/store/search?q=RALLATOR%20Games&c=apps");
        menu.AddComponent<ThemeCycle>().themes = Themes(3);
        GameObject upgrades = Make("Upgrades", 0, 0);
        upgrades.AddComponent<UpgradeController>();
        foreach (string upgrade in new string[] { "COAL", "POINT", "DROP", "CHANCE" })
            Button("Upgrade" + upgrade[0] + upgrade.Substring(1).ToLower(), upgrades, "BuyUpgrade", null, upgrade);
        GameObject google = Make("GooglePlay", 0, 0);
        google.AddComponent<GooglePlayController>().GoogleSignIn = Button("SignIn", google, "GooglePlaySignIn");
        Button("Leaderboard", google, "LoadHighscore");
        Button("Achievements", google, "LoadAchievements");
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
            Coal(game.pool, (i % 7 - 3) * 0.1f, 11 + i * 0.05f);
        GameObject upgraded = Make("UpgradedCoals", 0, 0);
        game.upgradedCoals = new GameObject[25];
        for (int i = 0; i < 25; i++)
            game.upgradedCoals[i] = Coal(upgraded, (i % 7 - 3) * 0.1f, 16 + i * 0.05f);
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
        control.AddComponent<AdController>().gameoverMenu = game.gameOverMenu;

        GameObject flaps = Make("Flaps", 0, 0);
        OpenFlaps openFlaps = flaps.AddComponent<OpenFlaps>();
        openFlaps.LeftFlap = Make("LeftFlap", -0.5f, 10.5f, flaps);
        Box(openFlaps.LeftFlap, 1, 0.5f, false);
        openFlaps.RightFlap = Make("RightFlap", 0.5f, 10.5f, flaps);
        Box(openFlaps.RightFlap, 1, 0.5f, false);
        GameObject hopper = Zone("Hopper", 11.1f, 0.6f);
        hopper.AddComponent<RockSound>().clip = new AudioClip[] { new AudioClip() };
        SortingLayer layer = hopper.AddComponent<SortingLayer>();
        hopper.AddComponent<SpriteRenderer>();
        layer.layerName = "Hopper";
        layer.layerId = 1;
        Zone("DropSound", 9, 0.4f).AddComponent<PlaySound>();
        Zone("SlowDown", 9.5f, 0.5f).AddComponent<SlowDown>().forUpgrades = true;
        Zone("HopperSlowDown", 13, 0.5f).AddComponent<SlowDown>().y = -1;
        Box(Make("BallCatch", 0, -6), 60, 1, true).gameObject.AddComponent<BallCatch>();
        Box(Make("BallDestroy", 0, -8), 80, 1, true).gameObject.AddComponent<BallDestroy>();
        Train<TrainController>("Train1", 1, 3, 5).useUpperTrack = true;
        Train<TrainController>("Train2", 1, 3, 5);
        Train<SuperTrain>("SuperTrain", 20);
    }

    static GameObject Zone(string name, float y, float height)
    {
        GameObject zone = Make(name, 0, y);
        Box(zone, 2, height, true);
        zone.AddComponent<AudioSource>().clip = new AudioClip();
        return zone;
    }

    static T Train<T>(string name, params int[] amounts) where T : TrainController, new()
    {
        GameObject obj = Make(name, 0, 0);
        obj.tag = "Train";
        obj.AddComponent<Rigidbody2D>().gravityScale = 0;
        obj.AddComponent<AudioSource>();
        T train = obj.AddComponent<T>();
        train.m_AudioClip = new AudioClip[] { new AudioClip(), new AudioClip() };
        train.trainSprites = new SpriteRenderer[] { obj.AddComponent<SpriteRenderer>() };
        foreach (int amount in amounts)
        {
            GameObject cart = Make("Cart" + amount, 1.8f * obj.transform.childCount + 1.8f, 0, obj);
            Box(cart, 1.6f, 1, true);
            cart.AddComponent<AudioSource>().clip = new AudioClip();
            cart.AddComponent<TextMesh>();
            cart.AddComponent<MultipScoreGui>().cartNumb = amount == 20 ? 4 : amount / 2 + 1;
            ScoreTrigger score = cart.AddComponent<ScoreTrigger>();
            score.amount = amount;
            score.trainController = train;
        }
        return train;
    }
}
