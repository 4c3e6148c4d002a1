// host/: does Unity's part for the Feudals 2 client. It builds the scene's script objects, runs frames with the
// engine's stand-in, and takes the user's commands from standard input, one a line:
//   click <path>   type <path> <text>   slide <path> <0..1>   key <KeyCode>   tap <x> <y>   wait <seconds>   screen   quit
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using feudals2;
using UnityEngine;

public static class Host
{
    const float FrameTime = 1f / 30f;

    public static void Main()
    {
        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();
        Run(commands, Console.Out);
    }

    // Runs the program until "quit", the end of the commands, or the program's own quit.
    public static void Run(BlockingCollection<string> commands, System.IO.TextWriter output)
    {
        BuildScene();
        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!EngineLoop.QuitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            EngineLoop.Frame((float)Math.Min(now - last, 0.1));
            last = now;
            if (now >= waitUntil)
            {
                if (commands.IsCompleted) break;
                if (commands.TryTake(out string command))
                {
                    if (command.Trim() == "quit") break;
                    double wait = Execute(command, output);
                    waitUntil = clock.Elapsed.TotalSeconds + wait;
                }
            }
            Thread.Sleep((int)(FrameTime * 1000));
        }
        EngineLoop.Quit();
        output.Flush();
    }

    // The scene's script objects, as the Unity scene would hold them, with the fields the scene sets (missing art
    // and sound are blank placeholders). The scene's fields are set before the scripts wake, as Unity does.
    static void BuildScene()
    {
        GameObject api = GameObject.Find("API");
        api.SetActive(false);
        GameObject sceneCamera = GameObject.Find("API/SceneCamera");
        sceneCamera.AddComponent<Camera>();
        API script = api.AddComponent<API>();
        var clips = Enumerable.Range(0, 35).Select(i => new AudioClip()).ToList();
        Serialize(script, "SoundPoolObject", GameObject.Find("API/SoundPool"));
        Serialize(script, "ParentTextureScene", GameObject.Find("API/TexturesParentScene").transform);
        Serialize(script, "ParentTextureUI", GameObject.Find("API/TexturesParentUI").transform);
        Serialize(script, "SceneCamera", sceneCamera.AddComponent(typeof(API).Assembly.GetType("Ortho2dCamera")));
        Serialize(script, "ListAudio", clips);
        Serialize(script, "ListAudioBackGround", clips);
        api.SetActive(true);
        api.AddComponent<TestAPI>();
        GameObject uiRoot = GameObject.Find("UI Root");
        uiRoot.AddComponent<UIRoot>();
        GameObject.Find("UI Root/Loadscreen/Footer/ProgressFrame/Progress");
        GameObject.Find("UI Root/Camera").AddComponent<Camera>();
        GameObject.Find("UI Root/ResourcesGridTime/Time");   // the resource grids' time label (found from the grid, not made)
        GameObject tumbler = GameObject.Find("UI Root/CityArmy/UnitCard/tumbler");   // the unit card's check box, off
        tumbler.AddComponent<UITumbler>();
        tumbler.SetActive(false);
        foreach (string message in new[] { "ChangeAccaunt/Error", "EnterNameWindowPartner/Restriction" })   // the windows' messages, off; their text (unknown) is their name
        {
            GameObject label = GameObject.Find("UI Root/" + message);
            label.AddComponent<UILabel>().text = label.name;
            label.SetActive(false);
        }
        foreach (string slider in new[] { "SliderShort", "SliderMiddle", "SliderLong" })   // the altar's sliders: their thumbs' release
            GameObject.Find("UI Root/Altar/" + slider + "/Thumb").AddComponent<ReleaseAltarThumb>();
        GameObject.Find("UI Root/MarkerName/Input").AddComponent<UIInput>().label =   // the mark's name field shows its value in LabelName
            GameObject.Find("UI Root/MarkerName/LabelName").AddComponent<UILabel>();
        GameObject.Find("PhpServerData").AddComponent<PhpServerData>();
        GameObject.Find("GameWorker").AddComponent<GameWorker>();
        GameObject.Find("DatabaseMapHelper").AddComponent<DatabaseMapHelper>();
    }

    static void Serialize(object script, string field, object value)
    {
        script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.NonPublic).SetValue(script, value);
    }

    // Answers how long to let the program run before the next command.
    static double Execute(string command, System.IO.TextWriter output)
    {
        string[] words = command.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "click":
                {
                    GameObject go = Lookup(rest);
                    if (go == null || !UICamera.Click(go)) output.WriteLine("cannot click " + rest);
                    return 0.5;
                }
            case "type":
                {
                    int cut = rest.IndexOf(' ', rest.IndexOf('/') + 1);   // the path's first name may hold a space ("UI Root")
                    string path = cut < 0 ? rest : rest.Substring(0, cut);
                    // a field the code has not looked up yet: the scene holds it all the same
                    GameObject go = Lookup(path) ?? (path.StartsWith("UI Root/") ? GameObject.Find(path) : null);
                    UIInput input = go == null ? null : go.GetComponent<UIInput>();
                    if (input == null) { output.WriteLine("no input at " + rest); return 0; }
                    input.value = cut < 0 ? string.Empty : rest.Substring(cut + 1);
                    input.Submit();
                    return 0.2;
                }
            case "slide":
                {
                    // a scroll bar or slider at that path (the scene holds it even where the code has not looked it up yet)
                    int cut = rest.LastIndexOf(' '), slash = cut < 0 ? -1 : rest.LastIndexOf('/', cut);
                    GameObject go = cut < 0 ? null : Lookup(rest.Substring(0, cut));
                    GameObject parent = go != null || slash < 0 ? null : Lookup(rest.Substring(0, slash));
                    if (parent != null) go = parent.transform.Find(rest.Substring(slash + 1, cut - slash - 1)).gameObject;
                    UIProgressBar bar = go == null ? null : go.GetComponents<UIProgressBar>().FirstOrDefault() ?? go.GetComponent<UISlider>();
                    if (bar == null) { output.WriteLine("no slider at " + rest); return 0; }
                    bar.value = float.Parse(rest.Substring(cut + 1), System.Globalization.CultureInfo.InvariantCulture);
                    foreach (Transform thumb in bar.transform)   // the drag ends: the thumb is let go
                        if (thumb.name == "Thumb") thumb.gameObject.SendMessage("OnPress", false);
                    return 0.2;
                }
            case "key":
                Input.SimulateKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                return 0.5;
            case "tap":
                {
                    string[] xy = rest.Split(' ');
                    var at = new Vector2(float.Parse(xy[0]), float.Parse(xy[1]));
                    Input.SimulateTouch(at, TouchPhase.Began);
                    EngineLoop.Frame(FrameTime);
                    Input.SimulateTouch(at, TouchPhase.Ended);
                    return 0.5;
                }
            case "wait":
                return double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture);
            case "screen":
                output.Write(Screen());
                return 0;
            case "":
                return 0;
            default:
                output.WriteLine("unknown command: " + command);
                return 0;
        }
    }

    // An object by its path of names from a root; each name may be a deeper descendant. Null where none is there.
    static GameObject Lookup(string path)
    {
        Transform at = null;
        foreach (string name in path.Split('/'))
        {
            at = at == null ? GameObject.Find(name).transform : Descendant(at, name);
            if (at == null) return null;
        }
        return at == null ? null : at.gameObject;
    }

    static Transform Descendant(Transform parent, string name)
    {
        var queue = new System.Collections.Generic.Queue<Transform>(parent.Cast<Transform>());
        while (queue.Count > 0)
        {
            Transform t = queue.Dequeue();
            if (t.name == name) return t;
            foreach (Transform child in t) queue.Enqueue(child);
        }
        return null;
    }

    // The renderer's stand-in: each shown window under "UI Root" with its labels, sprites, inputs and buttons.
    public static string Screen()
    {
        var text = new StringBuilder("--- screen ---\n");
        Transform root = GameObject.Find("UI Root").transform;
        foreach (Transform window in root)
            if (window.gameObject.activeInHierarchy && window.name != "Camera") Print(window, 0, text);
        return text.ToString();
    }

    static bool Print(Transform t, int depth, StringBuilder text)
    {
        var lines = new StringBuilder();
        string pad = new string(' ', depth * 2);
        GameObject go = t.gameObject;
        UILabel label = go.GetComponents<UILabel>().FirstOrDefault();
        UIInput input = go.GetComponents<UIInput>().FirstOrDefault();
        UISprite sprite = go.GetComponents<UISprite>().FirstOrDefault();
        bool button = go.GetComponents<MonoBehaviour>().Any(m => m.GetType().GetMethod("OnClick",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) != null);
        string what = (button ? "[" + t.name + "]" : t.name)
            + (input != null ? " input \"" + input.value + "\"" : label != null && !string.IsNullOrEmpty(label.text) ? " \"" + label.text + "\"" : "")
            + (sprite != null && !string.IsNullOrEmpty(sprite.spriteName) ? " sprite " + sprite.spriteName : "");
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) Print(child, depth + 1, lines);
        bool shown = depth == 0 || button || input != null || (label != null && !string.IsNullOrEmpty(label.text))
            || (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) || lines.Length > 0;
        if (shown) text.Append(pad).Append(what).Append('\n').Append(lines);
        return shown;
    }
}
