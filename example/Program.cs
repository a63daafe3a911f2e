/*
 * Reads commands one line at a time, skips blank lines and lines starting with #, echoes each
 * command and passes it to Run. Run turns a command into engine calls: it sets the pointer, keys
 * or flags, then steps frames so the game's scripts react. A bad command raises HostError, which
 * Main prints before moving on to the next line. The only state kept between commands is
 * _dragging, which lets a drag leave the mouse held until Release lifts it at the start of any
 * later command except touch. The loop ends at the end of input or once the engine reports a quit
 * request.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: does what Unity does for the game. It loads the scenes, runs the frames in simulated
/// time and delivers a player's taps, drags, buttons, toggles and keys, one command a line from
/// standard input or from the file named on the command line. What the game logs is printed.
/// </summary>
public static class Program
{
    /// <summary>
    /// Set by drag and cleared by Release. While it is true, the mouse button is still down from
    /// the last drag.
    /// </summary>
    static bool _dragging;

    public static int Main(string[] args)
    {
        // With a path argument, commands come from that file; otherwise they come from standard
        // input.
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        // Builders are registered first, so scene 0 has its builder when it is loaded on the next
        // line.
        Scenes.Register();
        Engine.LoadScene(0);
        string line;
        // Stops at the end of input, or as soon as a command or the game has asked to quit.
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try
            {
                // Only HostError is caught here, so any other exception ends the program.
                Run(line);
            }
            catch (HostError e)
            {
                Console.WriteLine(e.Message);
            }
        }
        // If input ran out without a quit, Application.Quit is still called, just as the quit
        // command would do.
        if (!Engine.QuitRequested) Application.Quit();
        return 0;
    }

    public class HostError : Exception
    {
        public HostError(string message) : base(message) { }
    }

    /// <summary>Carries out one command.</summary>
    public static void Run(string line)
    {
        // Repeated spaces are dropped. Main passes only non-empty trimmed lines, so w always has
        // at least one word.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = w[0];
        // Every command except touch first lifts a mouse left down by drag. This means drag
        // followed by touch still has the object held.
        if (command != "touch") Release();
        switch (command)
        {
            case "tap":
                Need(w, 2);
                // Press and release each get their own frame, so scripts see the button go down in
                // one Step and come up in the next.
                Point(Find(w[1]));
                Engine.SetMouse(true);
                Engine.Step();
                Engine.SetMouse(false);
                Engine.Step();
                break;
            case "drag":
                Need(w, 4);
                GameObject dragged = Point(Find(w[1]));
                Vector3 from = Input.mousePosition;
                // The target keeps the dragged object's own z, so only x and y are given in world
                // units. For example, drag Food 1 2 aims at world (1, 2, z), which is then
                // converted to screen space.
                Vector3 to = Camera.main.WorldToScreenPoint(new Vector3(Number(w[2]), Number(w[3]), dragged.transform.position.z));
                Engine.SetMouse(true);
                Engine.Step();
                // Ten frames move the pointer in equal tenths from the start to the target, and i
                // = 10 lands exactly on it. The button stays down for Release to lift later.
                for (int i = 1; i <= 10; i++)
                {
                    Input.mousePosition = Vector3.Lerp(from, to, i / 10f);
                    Engine.Step();
                }
                _dragging = true;
                break;
            case "press":
                Need(w, 3);
                // The optional fourth word is the single argument passed to the named method.
                Press(Find(w[1]), w[2], w.Length > 3 ? w[3] : null);
                Engine.Step();
                break;
            case "toggle":
                Need(w, 3);
                // Any word other than on sets the toggle off.
                Find(w[1]).GetComponent<Toggle>().isOn = w[2] == "on";
                Engine.Step();
                break;
            case "touch":
                Need(w, 3);
                Engine.Touch(Find(w[1]), Find(w[2]));
                Engine.Step();
                break;
            case "key":
                Need(w, 2);
                // Enum.Parse throws ArgumentException for an unknown key name, and that is not a
                // HostError.
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
                Engine.SetKey(key, true);
                Engine.Step();
                Engine.SetKey(key, false);
                Engine.Step();
                break;
            case "wait":
                Need(w, 2);
                // Runs simulated time for the given number of seconds, for example wait 2.5.
                Engine.Run(Number(w[1]));
                break;
            case "load":
                Need(w, 2);
                Engine.LoadScene(int.Parse(w[1]));
                Engine.Step();
                break;
            case "ads":
                Need(w, 2);
                // Only sets the flag; no frame is stepped.
                adsUnity.IMA_rewardVideo = w[1] == "on";
                break;
            case "mic":
                Need(w, 2);
                // A missing file is reported as a HostError, and Engine.MicrophoneFile is left
                // unchanged.
                if (!File.Exists(w[1])) throw new HostError("no such file: " + w[1]);
                Engine.MicrophoneFile = w[1];
                break;
            case "focus":
                Need(w, 2);
                Engine.Focus(w[1] == "on");
                Engine.Step();
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                throw new HostError("commands: tap NAME, drag NAME X Y, press NAME Method [arg], toggle NAME on|off, touch NAME OTHER, key Escape, wait SECONDS, load N, ads on|off, mic FILE.wav, focus on|off, show, quit");
        }
    }

    static void Need(string[] w, int count)
    {
        // count includes the command word itself, so Need(w, 2) asks for one argument. w[0] always
        // exists here.
        if (w.Length < count) throw new HostError(w[0] + ": missing arguments");
    }

    /// <summary>
    /// Uses the invariant culture, so 1.5 parses the same whatever the machine's locale is.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        // A null result becomes a HostError that names the missing object.
        GameObject go = Engine.FindAny(name);
        if (go == null) throw new HostError("no object named " + name);
        return go;
    }

    static GameObject Point(GameObject go)
    {
        // Sets both the engine's pointer target and the mouse position; the mouse goes to the
        // object's position projected through the main camera.
        Engine.PointerTarget = go;
        Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
        return go;
    }

    // A finger left down by drag is lifted before the next command but touch.
    static void Release()
    {
        if (!_dragging) return;
        _dragging = false;
        Engine.SetMouse(false);
        // A frame is stepped so scripts see the release before the next command acts.
        Engine.Step();
    }

    /// <summary>A UI button: the method on that object's scripts, or the object's SetActive.</summary>
    static void Press(GameObject go, string method, string arg)
    {
        // SetActive is handled by the host itself. Any argument other than true hides the object.
        if (method == "SetActive")
        {
            go.SetActive(arg == "true");
            return;
        }
        // Searches every script on the object for a public instance method with this name that
        // takes no parameter, or exactly one parameter when an argument is given. The first match
        // is invoked and the search stops there.
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                ParameterInfo[] p = m.GetParameters();
                if (m.Name != method || p.Length != (arg == null ? 0 : 1)) continue;
                // The text argument is converted to the parameter's type using the invariant
                // culture, for example 5 to an int or true to a bool.
                object[] values = arg == null ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) };
                try
                {
                    m.Invoke(mb, values);
                }
                catch (TargetInvocationException e)
                {
                    // An exception thrown inside the game's method is logged with its type,
                    // message and stack trace, and counted in Engine.Exceptions, instead of
                    // stopping the host.
                    Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
                    Engine.Exceptions++;
                }
                return;
            }
        // Reached only when no script on the object had a matching method.
        throw new HostError(go.name + " has no button " + method);
    }

    static void Show()
    {
        // Scene 12 is the mini game; for it, only the character's height and whether the game is
        // over are printed.
        if (Application.loadedLevel == 12)
        {
            GameObject flappy = GameObject.Find("Character");
            Console.WriteLine("Mini game: height " + flappy.transform.position.y.ToString("0.0", CultureInfo.InvariantCulture) + (MainManager1.deadDonut ? ", game over" : ""));
            return;
        }
        // Outside the house scene, or before its room manager exists, there is nothing more to
        // report.
        if (Application.loadedLevel != 1 || Managers.Room == null)
        {
            Console.WriteLine("Loading...");
            return;
        }
        string rooms = "";
        // Names are checked in this fixed order, and each one GameObject.Find returns is added to
        // a comma-separated list.
        foreach (string name in new[] { "livingRoom", "LivingRoom2", "Kitchen", "BedRoom", "WC", "ShowerWc", "Supermarket", "MiniGamesSoba", "SettingsSoba", "Presvlacenje1", "Halloween", "WcPranje", "AgeGeneratorSoba", "ShopPanel", "InterStitial", "QuitPanel", "rateMenu", "levelUpCanvas", "OdgledaoVideoPanel", "PareLikeShare", "WheelPanel", "XylophonePanel", "GuitarPanel" })
        {
            GameObject go = GameObject.Find(name);
            if (go != null) rooms += (rooms.Length > 0 ? ", " : "") + name;
        }
        PlayerManager p = Managers.Player;
        Console.WriteLine("Room: " + rooms);
        Console.WriteLine("Needs: play " + p.play.value + ", eat " + p.eat.value + ", wc " + p.wc.value + ", sleep " + p.sleep.value);
        Console.WriteLine("Coins: " + Managers.Coin.value + ", level " + Managers.Level.level + ", XP " + Managers.Level.percentageText.text);
        Console.WriteLine("Pet: " + p.anim.state + ", " + (p.isAwake ? "awake" : "asleep") + (p.wc.numberTwo ? ", on the toilet" : ""));
    }
}
