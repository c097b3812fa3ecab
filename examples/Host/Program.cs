/*
 * Runs a console host for the game. It starts the engine on the first scene and runs one frame,
 * then reads standard input until it ends, echoing each command with "> " and passing it to Run.
 * Run splits the line into words and does one of three things: drives the engine (loading scenes,
 * running frames, clicking, spawning prefabs from Scenes.Prefabs), calls script methods by
 * reflection through Engine.Send, or prints state. A failing command prints "! " and its message,
 * and the loop goes on to the next line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// The one start: does the engine's part (scenes, frame loop, input) and reads commands from
/// standard input, one a line, to its end.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Both the thread default and the current culture are set to invariant, so numbers print
        // and parse with a dot (0.5, not 0,5) in this output and in script code run on this
        // thread.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Start(Scenes.Names, Scenes.Build);
        // Engine.Start already loaded build index 0 and ran Awake, so this zero-second frame runs
        // Start and one Update without advancing game time.
        Engine.Frame(0f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines and lines starting with # are skipped without echo, so every line that
            // reaches Run has at least one word.
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // Exceptions thrown inside scripts rarely reach here, because Engine.Send logs
                // them and returns.
                Console.WriteLine("! " + e.Message);
            }
        }
    }

    /// <summary>
    /// A word that is not a number throws FormatException, and Main reports it.
    /// </summary>
    static float Number(List<string> words, int index, float otherwise) => words.Count > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : otherwise;

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>Runs one command; names with spaces are written in double quotes.</summary>
    public static void Run(string line)
    {
        // Each match is either a quoted run, taken without its quotes, or a run of non-space
        // characters: click "Play Button" 3 4 gives [click, Play Button, 3, 4].
        List<string> words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        switch (words[0])
        {
            case "load":
                if (int.TryParse(words[1], out int index)) SceneManager.LoadScene(index);
                else SceneManager.LoadScene(words[1]);
                // LoadScene only marks the scene as pending. The first frame ends by building and
                // awakening it, and the second runs Start and Update on its scripts, both with no
                // time passing.
                Engine.Frame(0f);
                Engine.Frame(0f);
                break;
            case "frames":
                // frames 3 0.5 runs three frames of 0.5 seconds each. With no numbers it runs one
                // frame of 0.1 seconds, and a fractional count is cut, so 2.7 gives 2.
                for (int i = 0, n = (int)Number(words, 1, 1); i < n; i++) Engine.Frame(Number(words, 2, 0.1f));
                break;
            case "click":
                GameObject clicked = Find(words[1]);
                // With two numbers after the name the mouse goes there; otherwise it goes to the
                // object's world position.
                Input.mousePosition = words.Count > 3 ? new Vector3(Number(words, 2, 0), Number(words, 3, 0), 0) : clicked.transform.position;
                Input.mouseButtonDown = true;
                // OnMouseDown is sent at once, and the button-down flag stays set through one
                // 0.1-second frame so Update code polling it sees the click; Engine.Frame clears
                // it near the end.
                clicked.SendMessage("OnMouseDown", null);
                Engine.Frame(0.1f);
                break;
            case "call":
                Call(Find(words[1]), words[2], words.Count > 3 ? words[3] : null);
                break;
            case "set":
                Find(words[1]).GetComponent<Slider>().value = Number(words, 2, 0);
                break;
            case "spawn":
                // spawn NAME PARENT X Y copies a prefab of the loaded scene to (X, Y) under
                // PARENT. An unknown prefab name throws KeyNotFoundException.
                GameObject spawned = UnityEngine.Object.Instantiate(Scenes.Prefabs[words[1]], new Vector3(Number(words, 3, 0), Number(words, 4, 0), 0), Quaternion.identity);
                spawned.transform.parent = Find(words[2]).transform;
                break;
            case "show":
                if (words.Count > 1) Inspect(Find(words[1]));
                else Show();
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    // What a UI button, slider or animation event wired to the method does.
    static void Call(GameObject target, string method, string arg)
    {
        // VertexHelper cannot be built from a command word, so this effect gets its own path, and
        // the three vertices are printed after the effect has changed them.
        if (method == "ModifyMesh")
        {
            // As the UI renderer would: the text's mesh, from y 0 to 20.
            var mesh = new VertexHelper(new[] { 0f, 5f, 20f }.Select(y => new UIVertex { position = new Vector3(0, y, 0) }).ToList());
            target.GetComponent<BaseMeshEffect>().ModifyMesh(mesh);
            var vertices = new List<UIVertex>();
            mesh.GetUIVertexStream(vertices);
            vertices.ForEach(v => Console.WriteLine("vertex y " + v.position.y + ": " + v.color));
            return;
        }
        foreach (MonoBehaviour script in target.GetComponents().OfType<MonoBehaviour>())
        {
            MethodInfo found = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
            if (found == null) continue;
            Type type = found.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
            object value = null;
            if (arg != null && type != null)
            {
                // The argument takes the parameter's type. A string passes as written. A primitive
                // goes through float, so "2.5" for an int becomes 2 by Convert's round-to-even.
                // Any other type names an object whose first component of that type is passed, or
                // the object itself if it has none.
                if (type == typeof(string)) value = arg;
                else if (type.IsPrimitive) value = Convert.ChangeType(float.Parse(arg, CultureInfo.InvariantCulture), type);
                else value = Find(arg).GetComponents().Where(type.IsInstanceOfType).FirstOrDefault() ?? (object)Find(arg);
            }
            // Every script on the object that has such a method gets the call; Send looks the
            // method up again along the script's base types.
            Engine.Send(script, method, value);
        }
    }

    static IEnumerable<Component> GetComponents(this GameObject go) => UnityEngine.Object.FindObjectsOfType<Component>().Where(c => c.gameObject == go);

    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("scene: " + scene.name + " (" + scene.buildIndex + ")");
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine(text.name + ": " + text.text);
        foreach (var p in Reports.progress) Console.WriteLine("reported progress: " + p.id + " " + p.progress);
        foreach (var p in Reports.increments) Console.WriteLine("reported increment: " + p.id + " " + p.steps);
        foreach (var s in Reports.scores) Console.WriteLine("reported score: " + s.board + " " + s.score);
        foreach (string ad in Advertisement.shown) Console.WriteLine("ad shown: " + ad);
        foreach (string url in Application.openedUrls) Console.WriteLine("url opened: " + url);
    }

    // One object's place and the public fields of its components.
    static void Inspect(GameObject go)
    {
        Console.WriteLine(go.name + " at " + go.transform.position + " scale " + go.transform.localScale + ", " + go.transform.childCount + " children");
        foreach (Component c in go.GetComponents().Where(c => !(c is Transform)))
        {
            // DeclaredOnly lists just the fields declared by the component's own class, not those
            // of its base classes.
            IEnumerable<string> fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                .Select(f => f.Name + "=" + Describe(f.GetValue(c)));
            // Animator parameters and isPlaying are not fields, so they are appended by hand.
            if (c is Animator animator) fields = fields.Append("isAttacking=" + animator.GetBool("isAttacking")).Append("isJumping=" + animator.GetBool("isJumping"));
            if (c is AudioSource audio) fields = fields.Append("isPlaying=" + audio.isPlaying);
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
        }
    }

    /// <summary>
    /// The string case must come before IEnumerable, because a string is a sequence of chars and
    /// would print as [a, b]. A destroyed Unity object tests false and prints null.
    /// </summary>
    static string Describe(object value) => value switch
    {
        null => "null",
        UnityEngine.Object o => o ? o.name : "null",
        string s => "\"" + s + "\"",
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };
}
