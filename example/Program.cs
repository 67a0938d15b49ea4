/*
 * Drives the game without a screen or player: it optionally sets the screen size, registers the
 * scenes, loads "Main", steps one frame, then reads one command per line until input ends or the
 * host asks to quit. Run splits each line into a command word and its rest and dispatches it. The
 * commands advance frames, feed the pointer or a key, send collision and trigger messages to the
 * shell in flight, invoke public handlers by reflection, set UI values, or print the scene's state
 * through Show and ShowTree. A FormatException or ArgumentException from a command is printed and
 * the loop goes on; any other exception leaves Main.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It loads the scene "Main", runs frames and takes one command
/// a line from standard input (see the README); Debug.Log lines are printed as they come.
/// Arguments: the screen's width and height, 1920 1080 when none are given.
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        // Only exactly two arguments are used; one or three leave the host's default size.
        if (args.Length == 2)
            EngineHost.SetScreen(int.Parse(args[0]), int.Parse(args[1]));
        Scenes.Register();
        EngineHost.LoadScene("Main");
        // One frame runs before the first command is read, so the loaded scene has stepped once
        // even if input is empty.
        EngineHost.Frame();
        string line;
        // QuitRequested is checked before each read, so a quit raised during a command stops the
        // loop without reading another line; a null from ReadLine means end of input.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                // Trimming makes a blank or all-space line an empty command word, which Run
                // ignores.
                Run(line.Trim());
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("command failed: " + line + ": " + e.Message);
            }
        }
        return 0;
    }

    static void Run(string line)
    {
        // The limit of 2 keeps the rest whole, so "set Player Name Bob" gives "set" and "Player
        // Name Bob".
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "":
                break;
            case "wait":
                // Seconds become a rounded frame count. With a frame time of 0.02, "wait 0.5" runs
                // 25 frames; zero or a negative time runs none, and a quit stops the count early.
                for (int i = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / EngineHost.FrameTime); i > 0 && !EngineHost.QuitRequested; i--)
                    EngineHost.Frame();
                break;
            case "press":
                // Each input command is followed by one frame so that scripts can read the input
                // in an Update.
                EngineHost.Press();
                EngineHost.Frame();
                break;
            case "release":
                EngineHost.Release();
                EngineHost.Frame();
                break;
            case "key":
                // The key name is matched ignoring case, so "space" and "Space" both give
                // KeyCode.Space.
                EngineHost.PressKey(Enum.Parse<KeyCode>(rest, true));
                EngineHost.Frame();
                break;
            case "call":
                Call(rest);
                break;
            case "set":
                Set(rest);
                break;
            case "hit":
                // The castle standing last, not one still fading from an earlier hit.
                var castle = EngineHost.Objects.LastOrDefault(go => go.GetComponent<CastleControl>());
                Touch("OnCollisionEnter", new Collision(castle));
                break;
            case "ground":
                Touch("OnCollisionEnter", new Collision(Find("Ground")));
                break;
            case "leave":
                // The shell gets the camera's own Collider, as if it had left the camera's
                // trigger.
                Touch("OnTriggerExit", Camera.main.GetComponent<Collider>());
                break;
            case "shot":
                // A temporary object carries the tag the player's handler checks; it is passed as
                // the other collider and destroyed right after the message.
                var bullet = new GameObject("Enemy Bullet") { tag = "Enemy Bullet" };
                GameObject.FindGameObjectWithTag("Player").SendMessage("OnTriggerEnter", bullet.AddComponent<Collider>());
                UnityEngine.Object.Destroy(bullet);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // The first shell in flight, the one fired, touches something.
    static void Touch(string message, object other)
    {
        // The velocity test skips shells that are not moving, such as prefab copies that have not
        // been fired.
        var shell = EngineHost.Objects.FirstOrDefault(go => go.GetComponent<CannonBallHitCheck>() && go.GetComponent<Rigidbody>().velocity != Vector3.zero);
        if (shell == null)
            Console.WriteLine("no shell in flight");
        else
            shell.SendMessage(message, other);
    }

    // The live object of that name, an active one first.
    static GameObject Find(string name)
    {
        // OrderBy sorts false before true and is stable, so active objects come first in host
        // order, then inactive ones; the result is null when no object has the name.
        return EngineHost.Objects.Where(go => go.name == name).OrderBy(go => !go.activeInHierarchy).FirstOrDefault();
    }

    // Calls a public handler as its button or event trigger does.
    static void Call(string command)
    {
        string[] words = command.Split(' ', 2);
        // "UIControl.Pause" splits into the component type name "UIControl" and the public method
        // "Pause".
        string[] typeAndMethod = words[0].Split('.');
        var target = EngineHost.Objects.OrderBy(go => !go.activeInHierarchy)
            .SelectMany(go => go.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == typeAndMethod[0]);
        MethodInfo method = target == null ? null : target.GetType().GetMethod(typeAndMethod[1]);
        if (method == null)
        {
            Console.WriteLine("no handler " + words[0] + " in the scene");
            return;
        }
        // Every parameter is built from the same rest text; a method without parameters gets an
        // empty array.
        object[] args = method.GetParameters().Select(p => Argument(p.ParameterType, words.Length > 1 ? words[1] : "")).ToArray();
        try
        {
            // Invoke wraps an exception thrown by the handler, so the inner one is logged and the
            // command loop goes on.
            method.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
    }

    /// <summary>
    /// An int is parsed from the text. For any other type the text names an object: a Toggle or
    /// Dropdown parameter gets that component, and any other type gets the GameObject itself.
    /// </summary>
    static object Argument(Type type, string text)
    {
        if (type == typeof(int))
            return int.Parse(text);
        GameObject go = Find(text);
        if (type == typeof(Toggle))
            return go.GetComponent<Toggle>();
        if (type == typeof(Dropdown))
            return go.GetComponent<Dropdown>();
        return go;
    }

    // Sets the named Toggle's isOn, InputField's text or Dropdown's value; the longest name that
    // fits is the object's.
    static void Set(string command)
    {
        string[] words = command.Split(' ');
        // Longest name first: "Music Toggle false" tries "Music Toggle" with value "false" before
        // "Music" with "Toggle false". Because i stops at 1, at least one word is always left for
        // the value.
        for (int i = words.Length - 1; i > 0; i--)
        {
            GameObject go = Find(string.Join(" ", words.Take(i)));
            if (go == null)
                continue;
            string value = string.Join(" ", words.Skip(i));
            if (go.GetComponent<Toggle>())
                go.GetComponent<Toggle>().isOn = bool.Parse(value);
            else if (go.GetComponent<InputField>())
                go.GetComponent<InputField>().text = value;
            else if (go.GetComponent<Dropdown>())
                go.GetComponent<Dropdown>().value = int.Parse(value);
            // Once a named object is found the search ends, even if it has none of the three
            // components and nothing is set.
            return;
        }
        Console.WriteLine("nothing named in: " + command);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", screen " + Screen.width + "x" + Screen.height
            + ", quality " + QualitySettings.GetQualityLevel() + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + ", audio paused " + AudioListener.pause);
        Console.WriteLine("CannonMemory canPlay " + CannonMemory.canPlay + ", willShowHomeScreen " + CannonMemory.willShowHomeScreen
            + ", pointerOnUI " + CannonMemory.pointerOnUI + ", selectedCannon " + CannonMemory.selectedCannon);
        // Only root objects are listed here; ShowTree walks their children.
        foreach (GameObject go in EngineHost.Objects.Where(go => go.transform.parent == null))
        {
            if (go.tag == "Player")
                Console.WriteLine("cannon " + go.name + " at " + go.transform.position);
            else if (go.tag == "MainCamera")
                Console.WriteLine("camera at " + go.transform.position);
            else if (go.GetComponent<CastleControl>())
                Console.WriteLine("castle " + go.name + " at " + go.transform.position);
            ShowTree(go, 0, false);
        }
        // Each public field of Strings is read as a static key name, and keys whose stored string
        // is empty are left out.
        foreach (string key in typeof(Strings).GetFields().Select(f => (string)f.GetValue(null)).Where(k => EncryptedPlayerPrefs.GetString(k) != ""))
            Console.WriteLine("pref " + key + " = " + EncryptedPlayerPrefs.GetString(key));
    }

    // The scene's active objects with what they show: windows with their Animator parameters, texts,
    // toggles, buttons, fields, colours and the scene's music. Inside copies of prefabs only what
    // shows something.
    static void ShowTree(GameObject go, int depth, bool inCopy)
    {
        // activeInHierarchy is false for every child of an inactive object as well, so the whole
        // subtree is skipped.
        if (!go.activeInHierarchy)
            return;
        string state = "";
        var anim = go.GetComponent<Animator>();
        if (anim)
            state += " [" + string.Join(", ", anim.parameters.Select(p => p.Key + "=" + p.Value)) + "]" + (anim.enabled ? "" : " disabled");
        if (go.transform.localScale != Vector3.one)
            state += " scale " + go.transform.localScale;
        var ren = go.GetComponent<Renderer>();
        // Opaque white sums to 4, so colours are shown only when some material differs from it;
        // red (1,0,0,1) sums to 2 and is shown.
        if (ren && ren.sharedMaterials.Any(m => m.color.r + m.color.g + m.color.b + m.color.a < 4))
            state += " colors " + string.Join(" ", ren.sharedMaterials.Select(m => m.color));
        if (go.GetComponent<BannerPointText>())
            state += " banner";
        if (go.GetComponent<Text>())
            state += " \"" + go.GetComponent<Text>().text.Replace("\n", "\\n") + "\"";
        if (go.GetComponent<Toggle>())
            state += go.GetComponent<Toggle>().isOn ? " on" : " off";
        if (go.GetComponent<Button>())
            state += go.GetComponent<Button>().interactable ? " unlocked" : " locked";
        if (go.GetComponent<InputField>())
            state += " \"" + go.GetComponent<InputField>().text + "\"";
        if (go.GetComponent<Dropdown>())
            state += " value " + go.GetComponent<Dropdown>().value;
        var track = go.GetComponent<AudioSource>();
        // Only sources under an AudioTrackControl count as the scene's music, which leaves out the
        // cannon's sound effects.
        if (track && go.transform.parent && go.transform.parent.GetComponent<AudioTrackControl>())
            state += (track.isPlaying ? " playing" : " stopped") + ", volume " + track.volume;
        // Outside copies every active object is printed; inside them only those with some state.
        // Depth 0 indents by two spaces and each level adds two more.
        if (!inCopy || state != "")
            Console.WriteLine(new string(' ', 2 * depth + 2) + go.name + " at " + go.transform.localPosition + state);
        for (int i = 0; i < go.transform.childCount; i++)
            ShowTree(go.transform.GetChild(i).gameObject, depth + 1, inCopy || go.name.EndsWith("(Clone)"));
    }
}
