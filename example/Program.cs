// The host's part, as Unity and the game's scene files play it: builds each scene's objects in code, runs the
// frames, takes the player's typed commands and prints the screen. Blank sprites and clips stand for the art.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Length of one simulated frame in seconds. A wait command is cut into frames of this length,
    /// so "wait 1" runs 1 / 0.1 = 10 frames, each with Time.deltaTime 0.1.
    /// </summary>
    const float frameTime = 0.1f;
    /// <summary>
    /// Set by Start and handed to the HighscoreScript in both highscore scenes when they are built.
    /// </summary>
    static string webURL;

    /// <summary>
    /// The first command-line argument, if there is one, replaces the default leaderboard address.
    /// Commands are then read line by line until Application.Quit has been called or input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/lb/");
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>
    /// Registers a builder for each scene name, queues the menu and runs "wait 0". That gives zero
    /// timed frames, so only the loading loop in Do runs: it builds the menu, runs its Awake and
    /// Start, and prints the first screen.
    /// </summary>
    public static void Start(string leaderboardURL)
    {
        webURL = leaderboardURL;
        SceneManager.builders["Menu"] = MenuScene;
        SceneManager.builders["Game"] = GameScene;
        SceneManager.builders["SaveHighscore"] = SaveHighscoreScene;
        SceneManager.builders["HighscoreScene"] = HighscoreScene;
        SceneManager.LoadScene("Menu");
        Do("wait 0");
    }

    // one typed command, then the frames it takes and the screen
    public static void Do(string line)
    {
        // The line is split into at most three parts, so the text of a type command keeps its
        // spaces: "type Name Anna Lena" gives "type", "Name", "Anna Lena".
        string[] words = line.Trim().Split(' ', 3);
        // A click calls the button's listeners at once, outside any frame. A key stays in
        // Input.keysDown only until the end of the next frame, which the loop below runs. "type
        // NAME" with no text sets an empty string. A wait rounds to whole frames, so 0.04 seconds
        // gives none. Find sees only active objects, so a hidden button counts as an unknown name.
        if (words[0] == "click" && words.Length == 2 && Find<Button>(words[1]) is Button button) button.onClick.Invoke();
        else if (words[0] == "key" && words.Length == 2) Input.keysDown.Add(words[1]);
        else if (words[0] == "type" && words.Length > 1 && Find<Text>(words[1]) is Text text) text.text = words.Length > 2 ? words[2] : "";
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int frames = (int)MathF.Round(seconds / frameTime); frames > 0; frames--) Engine.Frame(frameTime);
        else
        {
            // Any other input, or a name with no active match, prints the usage and returns before
            // any frame runs or the screen is printed.
            Console.WriteLine("Unknown command or name: '" + line + "' (click NAME, key NAME, type NAME TEXT, wait SECONDS)");
            return;
        }
        // Frame returns true only when it has loaded a scene. So this runs one zero-length frame,
        // plus one more for each scene load, which lets the new scene's Awake and Start run before
        // printing. The first of these frames also takes up a pending key.
        while (Engine.Frame(0f)) { }
        // Only active objects are printed, in the order they were created. A multi-line text is
        // indented under its name, and its colour is appended unless it is black.
        foreach (GameObject o in Engine.scene.Where(o => o.activeInHierarchy))
        {
            if (o.GetComponent<Text>() is Text shown)
                Console.WriteLine(o.name + ": " + shown.text.TrimEnd().Replace("\n", "\n    ") + (shown.color.Equals(Color.black) ? "" : " " + shown.color));
            // An image without a sprite prints as empty brackets.
            if (o.GetComponent<Image>() is Image image) Console.WriteLine(o.name + ": [" + image.sprite?.name + "]");
        }
        Console.WriteLine("Buttons: " + string.Join(" ", Engine.scene.Where(o => o.activeInHierarchy && o.GetComponent<Button>() != null).Select(o => o.name)));
        Console.WriteLine();
    }

    /// <summary>
    /// Returns the component from the first active object of that name that has a T, or null. An
    /// inactive object of the same name is passed over.
    /// </summary>
    static T Find<T>(string name) =>
        Engine.scene.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// With a null parent the object stays at the scene root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform, false);
        return o;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    /// <summary>
    /// The sprite carries only a name, which is what Do prints for the image. Without a sprite
    /// argument the image has no sprite.
    /// </summary>
    static GameObject Picture(string name, GameObject parent, string sprite = null)
    {
        GameObject o = Obj(name, parent);
        o.AddComponent<Image>().sprite = sprite == null ? null : new Sprite { name = sprite };
        return o;
    }

    /// <summary>
    /// Listeners are added in the order given, so a click runs them in that order.
    /// </summary>
    static GameObject Click(string name, GameObject parent, params UnityAction[] actions)
    {
        GameObject o = Obj(name, parent);
        Button button = o.AddComponent<Button>();
        foreach (UnityAction action in actions) button.onClick.AddListener(action);
        return o;
    }

    static GameObject[] SoundIcons(GameObject parent) => new[] { Picture("SoundOn", parent, "SoundOn"), Picture("SoundOff", parent, "SoundOff") };

    /// <summary>
    /// Every object of the menu sits at the scene root. The Quit button calls change.exitGame
    /// directly, and the Sound button calls the toggle of the AudioSpur on the music object.
    /// </summary>
    static void MenuScene()
    {
        ChangeScene change = Obj("ChangeScene").AddComponent<ChangeScene>();
        Click("Play", null, () => change.changeScene("Game"));
        Click("Highscores", null, () => change.changeScene("HighscoreScene"));
        Click("Quit", null, change.exitGame);
        GameObject music = Obj("Music");
        music.AddComponent<AudioSource>();
        AudioSpur spur = music.AddComponent<AudioSpur>();
        spur.audioTogglerImg = SoundIcons(music);
        Click("Sound", null, spur.toggleAudiobool);
    }

    /// <summary>
    /// The pause menu's buttons hang under PauseMenu, so whenever that object is inactive they drop
    /// out of Find and out of the printed screen.
    /// </summary>
    static void GameScene()
    {
        GameObject global = Obj("GlobalScripts");
        openMenuScript menu = global.AddComponent<openMenuScript>();
        EndgameScript end = global.AddComponent<EndgameScript>();
        global.AddComponent<AudioSource>();
        AudioSpur spur = global.AddComponent<AudioSpur>();
        ChangeScene change = global.AddComponent<ChangeScene>();
        menu.popupmenu = Obj("PauseMenu");
        Click("Resume", menu.popupmenu, menu.resumeGame);
        Click("Sound", menu.popupmenu, spur.toggleAudiobool);
        spur.audioTogglerImg = SoundIcons(menu.popupmenu);
        Click("Menu", menu.popupmenu, () => change.changeScene("Menu"));

        // The score object serves as the endgame script's container and later as the card's scores
        // reference; its two labels are its children.
        end.ScoreHandlerContainer = Obj("Score");
        ScoreHandler score = end.ScoreHandlerContainer.AddComponent<ScoreHandler>();
        score.scoreText = Label("ScoreText", score.gameObject);
        score.comboText = Label("ComboText", score.gameObject);
        score.audioSource = score.gameObject.AddComponent<AudioSource>();
        score.clipGood = new AudioClip { name = "Good" };
        score.clipBad = new AudioClip { name = "Bad" };
        score.globalScriptsContainer = global;

        TrayBar trayBar = Obj("TrayBar").AddComponent<TrayBar>();
        trayBar.clock = Label("Clock", trayBar.gameObject);
        trayBar.globalScriptsContainer = global;
        // Setting mute from false to true prints "(sound) TrayBar: mute on" while the scene is
        // being built.
        trayBar.gameObject.AddComponent<AudioSource>().mute = true;

        // built before the card, so that its Start makes the new player profile first
        OwnProfile own = Obj("OwnProfile").AddComponent<OwnProfile>();
        own.Firstame = Label("Name", own.gameObject);
        own.attributes = Label("Attributes", own.gameObject);
        own.profileImage = Picture("Picture", own.gameObject);
        own.backgoundImage = Picture("Background", own.gameObject);
        Click("Close", own.gameObject, own.onClickClose);

        // The card sits under a Cards parent. It is its own targetProfilePrefab and also
        // OwnProfile's template, so anything instantiated from it copies this very object with its
        // children.
        GameObject card = Obj("Profile", Obj("Cards"));
        profileScript profile = card.AddComponent<profileScript>();
        profile.profileName = Label("CardName", card);
        profile.profileInhalt = Label("CardAttributes", card);
        profile.profileImageContainer = Picture("CardPicture", card);
        profile.profileBackgroundContainer = Picture("CardBackground", card);
        // Fifteen pictures named picture0 to picture14 and four backgrounds named background0 to
        // background3.
        profile.profileImages = Enumerable.Range(0, 15).Select(i => new Sprite { name = "picture" + i }).ToArray();
        profile.profileBackgrounds = Enumerable.Range(0, 4).Select(i => new Sprite { name = "background" + i }).ToArray();
        profile.scores = score.gameObject;
        profile.targetProfilePrefab = card;
        profile.updateSpeedSwipe = 600f;
        profile.updateSpeedScale = 1f;
        card.transform.position = new Vector3(500f, 300f, 0f);
        own.profileTemplate = card;

        swipeArmScript arm = Obj("Arm").AddComponent<swipeArmScript>();
        own.defaultButtons = Obj("Buttons");
        // Each swipe button first tells the arm the direction, then runs the card's animation.
        // Pause and MyProfile share the Buttons parent with them.
        profile.ablehnen = Click("Nope", own.defaultButtons, () => arm.activateSwipe("left"), profile.swipeLeftAnimation);
        profile.annehmen = Click("Like", own.defaultButtons, () => arm.activateSwipe("right"), profile.swipeRightAnimation);
        Click("Pause", own.defaultButtons, menu.pauseGame);
        Click("MyProfile", own.defaultButtons, own.onClickOpen);
    }

    /// <summary>
    /// One object carries both scripts, with the intro, placeholder, name and list labels and the
    /// Save button as its children.
    /// </summary>
    static void SaveHighscoreScene()
    {
        GameObject o = Obj("SaveHighscore");
        SaveHighscore save = o.AddComponent<SaveHighscore>();
        HighscoreScript list = o.AddComponent<HighscoreScript>();
        save.einleitungsText = Label("Intro", o);
        save.inputPlaceHolder = Label("Placeholder", o);
        save.inputText = Label("Name", o);
        list.anzeige = Label("List", o);
        list.webURL = webURL;
        Click("Save", o, save.save);
    }

    static void HighscoreScene()
    {
        HighscoreScript list = Obj("Highscores").AddComponent<HighscoreScript>();
        // This list label sits at the scene root, not under the Highscores object.
        list.anzeige = Label("List", null);
        list.webURL = webURL;
        ChangeScene change = Obj("ChangeScene").AddComponent<ChangeScene>();
        Click("Back", null, () => change.changeScene("Menu"));
    }
}
