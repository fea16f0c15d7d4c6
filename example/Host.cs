// The start: plays the engine's part. It builds each scene's objects from the scripts' public
// fields, runs frames, and takes typed commands that stand for taps and keys (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every object that Make built for a script field, in the order it was built. State lists the
    /// ones that are active in the hierarchy as "active" lines. Common empties the list on each
    /// scene build, because the scene load has already destroyed the previous scene's objects.
    /// </summary>
    static readonly List<GameObject> filled = new List<GameObject>();
    /// <summary>
    /// Element counts for array fields, looked up by field name alone. Any array field not listed
    /// gets one element; for example, a field named stars gets three objects, owner.stars[0] to
    /// owner.stars[2].
    /// </summary>
    static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
    {
        { "horse", 16 }, { "horses", 16 }, { "level", 101 }, { "setCam", 6 }, { "setCamRot", 6 },
        { "star", 3 }, { "stars", 3 }, { "runSprite", 3 }, { "stepSource", 3 },
    };

    public static void Main()
    {
        Start("Menu");
        string line;
        // Commands are read until input ends or Application.Quit sets Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    /// <summary>Registers the scenes, loads the named one and runs its first frame.</summary>
    public static void Start(string scene)
    {
        // Register overwrites by name, so calling Start again only replaces the builders. Boot
        // then resets time, timeScale, volume and quit.
        Engine.Register("Menu", () =>
        {
            Common();
            Owner<Menu>("Menu");
            // The lambda captures the shared loop variable i, but Owner invokes it before the loop
            // advances, so Level7 gets LevelNo 7.
            for (int i = 1; i <= 100; i++)
                Owner<LevelButton>("Level" + i, b => b.LevelNo = i);
        });
        Engine.Register("InGame", () =>
        {
            Common();
            // Each horse object was made inactive by Make, so its controller neither wakes nor
            // updates until game code activates that horse.
            Owner<GameManager>("GameManager", g => Array.ForEach(g.horse, h => h.AddComponent<HorseController>()));
        });
        Engine.Boot(scene);
        // The first frame runs Start on every active script.
        Engine.Frame();
    }

    static void Common()
    {
        filled.Clear();
        // The camera and service objects are rebuilt in every scene, so their Awake sets each
        // instance static to the new object.
        new GameObject("Camera").AddComponent<Camera>();
        var services = new GameObject("Services");
        services.AddComponent<JAllCalls>();
        services.AddComponent<JFacebook>();
        services.AddComponent<JInApp>();
    }

    /// <summary>An object with the script, its public fields filled before Awake, as a scene load does.</summary>
    static void Owner<T>(string name, Action<T> set = null) where T : MonoBehaviour
    {
        var owner = new GameObject(name);
        // While the owner is inactive, AddComponent does not run Awake. Awake therefore runs at
        // SetActive(true), after the fields and set are applied.
        owner.SetActive(false);
        T script = owner.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Names such as "GameManager.horse[3]" become object names, which the show output
            // prints and tap commands use.
            string field = name + "." + f.Name;
            if (!f.FieldType.IsArray)
            {
                // Make returns null for types it does not build, such as numbers or strings, so
                // the field keeps its initializer value.
                f.SetValue(script, Make(owner, field, f.FieldType) ?? f.GetValue(script));
                continue;
            }
            var array = Array.CreateInstance(f.FieldType.GetElementType(), lengths.GetValueOrDefault(f.Name, 1));
            for (int i = 0; i < array.Length; i++)
                array.SetValue(Make(owner, field + "[" + i + "]", array.GetType().GetElementType()) ?? array.GetValue(i), i);
            f.SetValue(script, array);
        }
        // This runs after the fields are filled and before activation, so it can use them, as the
        // GameManager builder does with horse.
        set?.Invoke(script);
        owner.SetActive(true);
    }

    /// <summary>A GameObject is an inactive panel with an Animator and an animated child "PanelT"; a component gets an active object of its own.</summary>
    static object Make(GameObject owner, string name, Type type)
    {
        if (type == typeof(Sprite))
            return new Sprite { name = name };
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            return null;
        var g = new GameObject(name);
        // Parenting makes the object active in the hierarchy only while its owner is.
        g.transform.parent = owner.transform;
        filled.Add(g);
        if (type != typeof(GameObject))
            return g.AddComponent(type);
        g.SetActive(false);
        g.AddComponent<Animator>();
        // Animators on both the panel and PanelT let State show a trigger set on either.
        new GameObject("PanelT") { transform = { parent = g.transform } }.AddComponent<Animator>();
        return g;
    }

    /// <summary>Runs one typed line; one that cannot run prints why.</summary>
    public static void Execute(string line)
    {
        // Accepted forms are "key Escape", "wait seconds", "show [filter]", or "object method
        // [argument]".
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Any failure, including a missing word, is printed instead of ending the session.
        // Reflection wraps a thrown exception, so the inner message is preferred.
        try
        {
            if (w.Length == 0)
                return;
            if (w[0] == "key")
            {
                // The key is down during exactly the next frame.
                Input.Press(Enum.Parse<KeyCode>(w[1]));
                Engine.Frame();
            }
            else if (w[0] == "wait")
            {
                // Seconds are converted to frames of Step each; "wait 1" runs 50 frames, and "wait
                // 0.01" rounds 0.5 to even, running none. Each frame advances game time by Step
                // times timeScale. The loop stops early if the game quits.
                for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.Step); i > 0 && !Engine.quit; i--)
                    Engine.Frame();
            }
            else if (w[0] == "show")
            {
                // The filter is a substring match on the whole line, so "show pref" keeps only the
                // pref lines.
                foreach (string s in State().Where(s => w.Length < 2 || s.Contains(w[1])))
                    Console.WriteLine(s);
            }
            else
            {
                Tap(w);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot run '" + line + "': " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>A tap: the public method on a script of the named object; a number is passed as an int, other words as the object of that name.</summary>
    static void Tap(string[] w)
    {
        GameObject target = GameObject.Find(w[0]) ?? throw new ArgumentException("no active object " + w[0]);
        // The third word is an int if it parses; otherwise it is the active object of that name,
        // or a new object that joins the current scene. Any later words are ignored.
        object[] args = w.Length < 3 ? new object[0]
            : new object[] { int.TryParse(w[2], out int n) ? n : GameObject.Find(w[2]) ?? new GameObject(w[2]) };
        // Scripts are tried in the order they were added; the first one whose public method
        // matches by name and argument count is used.
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(w[1], BindingFlags.Public | BindingFlags.Instance);
            if (m != null && m.GetParameters().Length == args.Length)
            {
                m.Invoke(script, args);
                return;
            }
        }
        throw new ArgumentException(w[0] + " has no public method " + w[1] + " taking " + args.Length + " argument(s)");
    }

    /// <summary>
    /// Up to three decimals with trailing zeros dropped: 0.5 gives "0.5", and 1.23456 gives
    /// "1.235".
    /// </summary>
    static string F(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);

    /// <summary>What the player would see, a line each.</summary>
    public static IEnumerable<string> State()
    {
        yield return "scene " + Engine.scene;
        yield return "timeScale " + F(Time.timeScale);
        yield return "volume " + F(AudioListener.volume);
        foreach (GameObject g in filled.Where(g => g.activeInHierarchy))
            yield return "active " + g.name;
        foreach (GameObject g in Engine.objects)
        {
            // Every PanelT child has the same name, so it is prefixed with its parent's name.
            string name = g.name == "PanelT" ? g.transform.parent.gameObject.name + "/PanelT" : g.name;
            if (g.GetComponent<Animator>()?.lastTrigger is string trigger)
                yield return "anim " + name + " " + trigger;
            // Empty texts are skipped, and the color prints as RGBA.
            if (g.GetComponent<Text>() is Text text && text.text != "")
                yield return "text " + name + " = " + text.text + " " + text.color;
            if (g.GetComponent<Image>() is Image image)
                yield return "image " + name + " " + (image.sprite ? image.sprite.name : "none") + " " + F(image.fillAmount);
            if (g.GetComponent<HorseController>())
                yield return "pos " + name + " " + F(g.transform.position.x) + " " + F(g.transform.position.y) + " " + F(g.transform.position.z);
        }
        // Prefs come out sorted by key.
        foreach (var pref in PlayerPrefs.All)
            yield return "pref " + pref.Key + " = " + pref.Value;
    }
}
