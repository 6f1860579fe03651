// Does the engine host's part on the stand-in of stubs/, and no more: the build settings, the objects
// each scene would hold, and a player's clicks, keys, contacts and passing time, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes and plays the commands read from standard input.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every frame the host runs lasts this many real seconds, and wait turns seconds into frames
    /// with it, so wait 1 runs 60 frames.
    /// </summary>
    const float FrameLength = 1f / 60;

    public static bool Quit;

    /// <summary>
    /// Registers the scenes once per process. A scene's place in the list is its build index, so
    /// HomeScene is 0, SampleScene 1 and SettingsScene 4. Every scene but SampleScene is a single
    /// page object.
    /// </summary>
    static Program()
    {
        Engine.Scenes.Add(("HomeScene", () => Page<HomeScene>()));
        Engine.Scenes.Add(("SampleScene", BuildRun));
        Engine.Scenes.Add(("iScene", () => Page<iScene>()));
        Engine.Scenes.Add(("SpaceWayScene", () => Page<SpaceWayScene>()));
        Engine.Scenes.Add(("SettingsScene", () => Page<SettingsScene>()));
        // A script's Application.Quit raises quitting here, so Do sees the quit right after the
        // click that caused it.
        Application.quitting += () => Quit = true;
    }

    public static void Main()
    {
        Console.WriteLine(Start());
        string line;
        while (!Quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Do(line));
        }
    }

    /// <summary>
    /// Starts the game in scene 0, with no key held.
    /// </summary>
    public static string Start()
    {
        // Start may follow an earlier game in the same process, so the quit flag and any key still
        // held from it are cleared first.
        Quit = false;
        Engine.SetAxis("Vertical", 0);
        // LoadScene only marks the scene as pending. The frame Step runs builds it at its end,
        // then runs its first frame, so the status already reflects the scripts' Start methods.
        SceneManager.LoadScene(0);
        Step();
        return Status();
    }

    /// <summary>
    /// Plays one command and tells what the player would see.
    /// </summary>
    public static string Do(string line)
    {
        // Runs of spaces count as one. An empty line gives a null command, which falls to default,
        // and a missing argument becomes an empty string.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault(), argument = words.ElementAtOrDefault(1) ?? "";
        bool number = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        switch (command)
        {
            case "click":
                // A button is the first script on an active object whose own class declares a
                // public method of that name with no parameters. The DeclaringType check keeps
                // click GetType or click ToString from matching methods that every object
                // inherits.
                var button = Engine.Behaviours().Select(b => (b, method: b.GetType().GetMethod(argument, Type.EmptyTypes)))
                    .FirstOrDefault(p => p.method != null && p.method.DeclaringType == p.b.GetType());
                if (button.method == null)
                {
                    return "no button " + argument + " here";
                }
                button.method.Invoke(button.b, null);
                // Checked before Step so that no frame runs once the game has quit; otherwise a
                // frame is needed to let a scene load that the button asked for take effect.
                if (Quit)
                {
                    return "the game quit";
                }
                Step();
                break;
            case "axis" when number:
                Engine.SetAxis("Vertical", value);
                break;
            case "wait" when number:
                // The count is rounded: wait 0.01 is 0.6 frames and runs one, while wait 0.005 or
                // a negative wait runs none. A scene loaded during the wait is built at the end of
                // that frame and runs in the following ones.
                for (int n = (int)Math.Round(value / FrameLength); n > 0; n--)
                {
                    Engine.Frame(FrameLength);
                }
                break;
            case "touch":
                // Both lookups skip inactive objects, so an object switched off by an earlier
                // touch can't be touched again.
                GameObject ship = Tagged("Player"), other = Tagged(argument);
                if (ship == null || other == null)
                {
                    return "nothing tagged " + (ship == null ? "Player" : argument) + " here";
                }
                Engine.Touch(ship, other);
                Step();
                break;
            default:
                return "unknown command: " + line + " (click NAME, axis V, wait S, touch TAG)";
        }
        return Status();
    }

    // A frame, and the new scene's first one when it loads.
    static void Step()
    {
        if (Engine.Frame(FrameLength))
        {
            Engine.Frame(FrameLength);
        }
    }

    static GameObject Tagged(string tag) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

    /// <summary>
    /// Searches all scene objects in creation order, inactive ones too, and gives null when no
    /// object has a T.
    /// </summary>
    public static T Find<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    static string Status()
    {
        // One line: the scene, then the run's values only when both a GameManager and a
        // ShipMovement exist (as in SampleScene), then counts of active objects by name.
        var scene = SceneManager.GetActiveScene();
        var line = $"scene {scene.buildIndex} {scene.name}";
        GameManager manager = Find<GameManager>();
        ShipMovement ship = Find<ShipMovement>();
        if (manager != null && ship != null)
        {
            var p = ship.transform.position;
            line += string.Create(CultureInfo.InvariantCulture, $" | score {manager.ScoreText.text} best {manager.HighScoreText.text}"
                + $" rubies {ship.RubyText.text} speed {manager.speed:0.0} dead {ship.isDead} deathScreen {ship.DeathScreen.activeSelf}"
                + $" timeScale {Time.timeScale} paused {AudioListener.pause} ship ({p.x:0.00}, {p.y:0.00})");
        }
        // Groups keep the order of each name's first object. Clones such as MeteorOrta(Clone)
        // count apart from their prefab, and prefabs, being outside Engine.Objects, are not
        // counted at all.
        var counts = Engine.Objects.Where(o => o.activeSelf).GroupBy(o => o.name).Select(g => g.Key + " " + g.Count());
        return line + " | " + string.Join(", ", counts);
    }

    static void Page<T>() where T : MonoBehaviour, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// prefab: true keeps the object out of the scene's objects, so it gets no Start or Update and
    /// appears in no count; only its Instantiate clones enter the scene.
    /// </summary>
    static GameObject Prefab(string name, string tag) => new GameObject(name, prefab: true) { tag = tag };

    // What the inspector would set in SampleScene; GameManeger comes before SpawnerObje.
    static void BuildRun()
    {
        var manager = new GameObject("GameManeger").AddComponent<GameManager>();
        manager.speed = 2;
        manager.ScoreText = new GameObject("ScoreText").AddComponent<Text>();
        manager.HighScoreText = new GameObject("HighScoreText").AddComponent<Text>();

        var deathScreen = new GameObject("DeathScreen");
        deathScreen.SetActive(false);
        var ship = new GameObject("Ship") { tag = "Player" }.AddComponent<ShipMovement>();
        ship.transform.position = new Vector3(-6, 0, 0);
        // Turned so that +1 on the Vertical axis moves it up the screen.
        ship.transform.rotation = Quaternion.Euler(0, 0, -90);
        ship.velocity = 5;
        ship.rb2D = ship.gameObject.AddComponent<Rigidbody2D>();
        ship.DeathScreen = deathScreen;
        ship.RubyText = new GameObject("RubyText").AddComponent<Text>();

        var objects = new GameObject("SpawnerObje").AddComponent<SpawnerObje>();
        objects.ShipScript = ship;
        objects.height = 4;
        objects.time = 5;
        // Fills the fields Obje1 to Obje27 by name. If SpawnerObje lacked one, GetField would give
        // null and SetValue would throw a NullReferenceException.
        for (int n = 1; n <= 27; n++)
        {
            var obje = Prefab("Obje" + n, "DeathArea").AddComponent<ObjeMovement>();
            obje.speed = 3;
            typeof(SpawnerObje).GetField("Obje" + n).SetValue(objects, obje.gameObject);
        }

        var meteors = new GameObject("SpawnerOrta").AddComponent<SpawnerOrta>();
        meteors.ShipScript = ship;
        meteors.height = 4;
        meteors.time = 3;
        var meteor = Prefab("MeteorOrta", "DeathArea").AddComponent<MeteorMovement>();
        meteor.deadTime = 10;
        meteor.eksik = 1;
        meteors.MeteorOrta = meteor.gameObject;

        var backgrounds = new GameObject("SpawnerBackground").AddComponent<SpawnerBackground>();
        backgrounds.ShipScript = ship;
        backgrounds.height = 1;
        backgrounds.time = 20;
        backgrounds.distance = 20;
        backgrounds.Background = Prefab("Background", "Untagged");
        backgrounds.Background.AddComponent<BackgroundMovement>().speed = 0.5f;
        new GameObject("BackgroundAna").AddComponent<BackgroundMovementAna>().speed = 0.5f;

        for (int n = 1; n <= 3; n++)
        {
            // The three rubies start at x = -2, 2 and 6, from -6 + 4n for n = 1 to 3.
            var ruby = new GameObject("Ruby") { tag = "Ruby" };
            ruby.transform.position = new Vector3(-6 + 4 * n, 0, 0);
            ruby.AddComponent<Ruby>();
            ruby.AddComponent<RubyMovement>().speed = 1;
        }
    }
}
