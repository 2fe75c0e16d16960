/*
 * The start: plays the Unity player's part for this game. It creates the persistent managers
 * once, registers a builder for each scene, loads the Menu and runs frames, reading one command
 * a line from standard input (see README). The data folder that keeps PlayerPrefs is the
 * `--data DIR` option or the GAME_DATA environment variable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class GameStart
{
    public static void Main(string[] args)
    {
        int i = Array.IndexOf(args, "--data");
        string data = i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable("GAME_DATA") ?? "playerdata";
        Boot(data);
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Command(line)) break;
        PlayerPrefs.Save();
    }

    /// <summary>Starts the game afresh with PlayerPrefs kept in the given folder, and opens the Menu.</summary>
    public static void Boot(string dataFolder)
    {
        Engine.Reset();
        SceneParts.Panels.Clear();
        PlayerPrefs.DataFolder = dataFolder;
        Animator.StateEntered = Contacts.OnStateEntered;
        Engine.RegisterScene("Menu", MenuScene.Build);
        Engine.RegisterScene("Loading", LoadingScene.Build);
        foreach (string t in MyGamePrefs.Themes) Engine.RegisterScene(t, ThemeScene.Build);
        Engine.Build(Persistent);
        Engine.LoadScene("Menu");
        Engine.FlushSceneLoad();
        Engine.Run(1f);
    }

    /// <summary>What lives across scenes on the phone: the ad, billing, sign-in and phone layers and the game's own managers.</summary>
    static void Persistent()
    {
        GameObject go = SceneParts.Obj("AdsManager");
        go.AddComponent<AdsManager>();
        go.AddComponent<MyAdsManager>();
        go.AddComponent<AndroidExternalInterfaceHandler>();
        go.AddComponent<SoundsManager>();
        go.AddComponent<UtilityRS>();
        go.AddComponent<FacebookHandler>();
        go.AddComponent<RS_SetPrefsHash>();
        go.AddComponent<AchievementUnlockHandler>();
        go.AddComponent<SocialButtonEvents>();
        go.AddComponent<AdmobHandler>();
        go.AddComponent<UnityVideoHandler>();
        go.AddComponent<VungleAdsHandler>();
        go.AddComponent<MoreGamesPopupHandler>();
        go.AddComponent<PlayGameServicesHandler>();
        go.AddComponent<CaltaVoLibHandler>();
        go.AddComponent<BigCodeLibHandler>();
        go.AddComponent<Purchaser>();
        UnityEngine.Object.DontDestroyOnLoad(go);
    }

    /// <summary>Runs one command; false once the player quits.</summary>
    public static bool Command(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        switch (w[0])
        {
            case "quit": PlayerPrefs.Save(); return false;
            case "wait": Engine.Run(Number(w[1])); break;
            case "show": Engine.Print(Show()); break;
            case "tap": Tap(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); Engine.Frame(); break;
            case "answer":
                if (CaltaVoLibHandler.Instance != null && CaltaVoLibHandler.Instance.HasPendingAlert)
                    CaltaVoLibHandler.Instance.Answer(line.Trim().Substring(6).Trim());
                else Engine.Print("no dialog is open");
                Engine.Frame();
                break;
            case "touch":
                Input.Feed(TouchPhase.Began, Number(w[1]), Number(w[2]));
                Input.Feed(TouchPhase.Ended, Number(w[1]), Number(w[2]));
                Settle();
                break;
            case "swipe":
                float x1 = Number(w[1]), y1 = Number(w[2]), x2 = Number(w[3]), y2 = Number(w[4]);
                Input.Feed(TouchPhase.Began, x1, y1);
                for (int i = 1; i <= 6; i++) Input.Feed(TouchPhase.Moved, x1 + (x2 - x1) * i / 6, y1 + (y2 - y1) * i / 6);
                Input.Feed(TouchPhase.Ended, x2, y2);
                Settle();
                break;
            default: Engine.Print("unknown command: " + w[0]); break;
        }
        return true;
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Settle()
    {
        while (Input.Busy) Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Presses the first on-screen button whose first wired call is Class.Method, with that argument
    /// (or, for a call without one, on the object of that name); every call wired to its click runs.</summary>
    static void Tap(string handler, string arg)
    {
        UnityEngine.UI.Button button = Buttons().FirstOrDefault(b => Same(Name(b), handler + (arg == null ? "" : " " + arg))
            || arg != null && b.onClick.arguments[0] == null && Same(Name(b), handler) && b.name == arg);
        if (button != null) button.onClick.Invoke();
        else Engine.Print("no button for " + handler);
    }

    static bool Same(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

    /// <summary>The wired buttons on screen.</summary>
    static IEnumerable<UnityEngine.UI.Button> Buttons()
    {
        return Engine.AllObjects().Where(Visible).Select(g => g.GetComponent<UnityEngine.UI.Button>()).Where(b => b != null && b.onClick.calls.Count > 0);
    }

    /// <summary>A button as `tap` names it: its first call's Class.Method, and its argument if it has one.</summary>
    static string Name(UnityEngine.UI.Button b)
    {
        object a = b.onClick.arguments[0];
        return b.onClick.calls[0].Key.GetType().Name + "." + b.onClick.calls[0].Value + (a == null ? "" : " " + Convert.ToString(a, CultureInfo.InvariantCulture));
    }

    static bool Visible(GameObject go)
    {
        if (!go || !go.activeInHierarchy) return false;
        for (Transform t = go.transform; t != null; t = t.parent)
            if (Math.Abs(t.localScale.x) < 0.01f && Math.Abs(t.localScale.y) < 0.01f) return false;
        return true;
    }

    /// <summary>The scene, the coins, the open panels and popups, and the texts on screen.</summary>
    public static string Show()
    {
        var open = SceneParts.Panels.Where(Visible).Select(p => p.name);
        var texts = Engine.AllObjects().Where(Visible).Select(g => g.GetComponent<Text>())
            .Where(t => t != null && !string.IsNullOrEmpty(t.text)).Select(t => t.name + "=\"" + t.text.Replace("\n", " ") + "\"");
        var fighters = Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<AIChar_Handler>()).Where(a => a != null)
            .Select(a => a.name + " x=" + a.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture) + " health=" + a.mf_Health + " " + a.m_AIState);
        var buttons = Buttons().ToList();
        var names = buttons.Select(Name).ToList();
        string player = PlayerController.myScript != null ? "\nplayer: health=" + PlayerController.myScript.PlayerHealth + " " + PlayerController.myScript.PlayerState : "";
        return "scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name
            + "\ncoins: " + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins)
            + "\nopen: " + string.Join(", ", open)
            + "\ntexts: " + string.Join(", ", texts)
            + player
            + (fighters.Any() ? "\nfighters: " + string.Join(", ", fighters) : "")
            + "\nbuttons: " + string.Join(", ", names.Select((n, i) => names.Count(o => o == n) > 1 ? n + " " + buttons[i].name : n).Distinct());
    }
}
