// The start: plays the engine's part for the game's scripts, on the stand-ins in stubs/. It loads the splash,
// sets up each scene's objects when that scene loads, and reads one command a line from standard input:
// a button (a public method of a script in the scene), `wait S`, `touch PHASE X Y` (more fingers follow as more
// PHASE X Y) or `set KEY N`.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Game.Start loads the splash at once, so its objects exist before the first command is read; no
// frame runs until a wait or touch command.
Game.Start();
string line;
// Reading stops at the end of input, when ReadLine gives null; an empty line still goes to
// Command, matches nothing and is reported as unknown.
while ((line = Console.ReadLine()) != null)
    Game.Command(line);

public static class Game
{
    /// <summary>
    /// Countries, Codes, FlagTextures and FlagSprites are parallel: index i is the same team in
    /// each, the index the saved flag numbers use. For example, 1 is Brazil, BRA, "BRA flag".
    /// </summary>
    static readonly string[] Countries = { "Argentina", "Brazil", "England", "France", "Germany", "Italy", "Portugal", "Spain", "Switzerland", "USA" };
    static readonly string[] Codes = { "ARG", "BRA", "ENG", "FRA", "GER", "ITA", "POR", "SPA", "SWI", "USA" };
    static readonly Texture[] FlagTextures = Codes.Select(code => new Texture { name = code + " flag" }).ToArray();
    static readonly Sprite[] FlagSprites = Codes.Select(code => new Sprite { name = code + " flag" }).ToArray();
    static readonly AudioClip Click = new AudioClip { name = "click" };

    public static void Start()
    {
        // A scene's build index is its place in this array, so splash is 0 and Football_Match 2 is
        // 6. tounament_1 and tounament_2 have no case in SetUp, so they load with no objects.
        Engine.BuildOrder = new[] { "splash", "mainmenu", "Quickplay", "setting", "tounament_1", "tounament_2", "Football_Match 2" };
        // This is set before Load(0) because Load calls SceneLoaded at once, and that call is what
        // builds the splash's objects.
        Engine.SceneLoaded = SetUp;
        Engine.Load(0);
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A wait whose number does not parse falls through; two words never name a button, so it
        // ends as an unknown command.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out var seconds))
        {
            Engine.Wait(seconds);
            return;
        }
        // A touch needs one or more PHASE X Y triples after the word, so 4, 7, 10 … words. If any
        // triple fails, Finger gives null and the whole line is rejected.
        if (words.Length > 1 && words.Length % 3 == 1 && words[0] == "touch"
            && words.Skip(1).Chunk(3).Select(Finger).ToArray() is var fingers && !fingers.Contains(null))
        {
            // The touches last exactly one frame and are cleared after it, so a finger held over
            // several frames must be sent again for each frame.
            Input.touches = fingers.Select(finger => finger.Value).ToArray();
            Engine.Frame();
            Input.touches = new Touch[0];
            return;
        }
        if (words.Length == 3 && words[0] == "set" && int.TryParse(words[2], out var value))
        {
            PlayerPrefs.SetInt(words[1], value);
            return;
        }
        // Scripts are tried in the order they were added to the scene. The first that declares a
        // public, parameterless instance method of that name wins; DeclaredOnly keeps inherited
        // methods from acting as buttons.
        foreach (var script in Engine.Behaviours)
        {
            var button = words.Length == 1 ? script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) : null;
            if (button != null)
            {
                // DoNotWrapExceptions lets a script's own exception come out rather than a
                // TargetInvocationException. The return just after matters: a button that loads a
                // scene clears Engine's behaviour list, and going on with this loop would then
                // throw.
                button.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
        Console.WriteLine("unknown command: " + line);
    }

    static void SetUp(string scene)
    {
        // Objects are created in the order written here, which is also the order their scripts get
        // Awake, Start and Update and are searched for buttons.
        switch (scene)
        {
            case "splash":
                // AdsManager is made only with the splash, so once the next scene loads it is no
                // longer among Engine's behaviours and gets no more frame calls.
                var ads = new GameObject("AdsManager").AddComponent<AdsManager>();
                ads.androidAdmobAppId = "ca-app-pub-0000000000000000~1000000000";
                ads.androidAdmobBannerRectangle = "ca-app-pub-0000000000000000/1000000001";
                ads.androidAdmobCustom1 = "ca-app-pub-0000000000000000/1000000002";
                ads.androidAdmobCustom2 = "ca-app-pub-0000000000000000/1000000003";
                ads.androidAdmobInterstitial = "ca-app-pub-0000000000000000/1000000004";
                ads.androidUnityId = "1000000";
                new GameObject("Splash").AddComponent<Splash>();
                break;
            case "mainmenu":
                var menu = Scripted<MyMainMenu>("Main menu");
                menu.Loaing_window = Hidden("Loading window");
                menu.helpImage = Hidden("Help image");
                menu.btn_sound = Click;
                new GameObject("Ads button").AddComponent<LoadAds>();
                break;
            case "Quickplay":
                var pick = Scripted<MyQuickPlay>("Team pick");
                pick.PlayerCountry = Label("Player country");
                pick.OpponentCountry = Label("Opponent country");
                // Each Renderer builds its Material on first use, named after its object, so
                // texture changes print as "[texture] Player flag: …".
                pick.playerrenderer = new GameObject("Player flag").AddComponent<Renderer>();
                pick.opponentRenderer = new GameObject("Opponent flag").AddComponent<Renderer>();
                pick.PlayerTexchure = FlagTextures;
                pick.AllCountries = Countries;
                pick.Loading = Hidden("Loading");
                pick.buttonSound = Click;
                break;
            case "setting":
                var settings = Scripted<SettingsCanvas>("Settings");
                settings.text_time = Label("Time");
                settings.text_mode = Label("Mode");
                settings.text_speaker = Label("Sound");
                settings.buttonSound = Click;
                break;
            case "Football_Match 2":
                var bar = new GameObject("Score bar").AddComponent<ScoreBarSow>();
                bar.Flags = FlagSprites;
                bar.playerFlag = Flag("Bar player flag");
                bar.opponentFlag = Flag("Bar opponent flag");
                bar.playercountry = Label("Bar player country");
                bar.opponentCountry = Label("Bar opponent country");
                var result = new GameObject("Match result").AddComponent<CompleteScripts>();
                result.Flags = FlagSprites;
                result.playerFlag = Flag("Result player flag");
                result.opponentFlag = Flag("Result opponent flag");
                result.gameover_window = Hidden("Game over window");
                result.replay_btn = Hidden("Replay button");
                result.next_btn = Hidden("Next button");
                result.text_statment = Label("Verdict");
                result.score = Label("Score");
                var shootButton = new GameObject("Shoot button");
                // The button covers x and y from 0 up to, but not including, 100 screen pixels. A
                // touch at 50 50 hits it; one at 150 50 does not.
                shootButton.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
                var sphere = new GameObject("Sphere");
                sphere.AddComponent<Sphere>();
                // Shoot_Script shares its object with the GUITexture above and is given the sphere
                // object directly.
                shootButton.AddComponent<Shoot_Script>().sphere = sphere;
                break;
        }
    }

    // One finger of a touch command: PHASE X Y.
    static Touch? Finger(string[] words) =>
        Enum.TryParse<TouchPhase>(words[0], out var phase) && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y)
            ? new Touch { phase = phase, position = new Vector2(x, y) } : null;

    // A script on an object with the AudioSource it plays its button sound on.
    static T Scripted<T>(string name) where T : MonoBehaviour, new()
    {
        var holder = new GameObject(name);
        // The AudioSource is added before the script, so it is already on the object by the
        // script's first frame.
        holder.AddComponent<AudioSource>();
        return holder.AddComponent<T>();
    }

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        // SetActive(false) prints a [hidden] line, so that line is part of what loading the scene
        // prints.
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// The Text takes its object's name, so each assignment prints "[text] NAME: value".
    /// </summary>
    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    static GameObject Flag(string name)
    {
        // The Image takes the object's name too, so a sprite assignment prints "[image] NAME:
        // sprite name".
        var flag = new GameObject(name);
        flag.AddComponent<Image>();
        return flag;
    }
}
