// The player: the engine host's part. It holds the scene and prefab tables, runs frames and reads commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Player
{
    /// <summary>Each scene's root objects with the scripts on them; the first scene is the one the game starts at.</summary>
    public static readonly (string scene, (string obj, string[] scripts)[] roots)[] SceneTable =
    {
        ("Splash", new[] { ("Splash", new[] { "Splashplay" }) }),
        ("Mp", new[] { ("GameManager", new[] { "MenuButtonScript", "BazaarInAppScript", "NativeShareScript", "AudioSource" }) }),
        ("Scene1", new[] {
            ("GameManager", new[] { "GameManagerScript", "BazaarInAppScript", "NativeShareScript", "AudioSource" }),
            ("cnvs", new[] { "GraphicRaycasterScript" }) }),
        ("Khoone", new[] { ("Decor", new[] { "DecorScript" }) }),
        ("Amngr", new[] { ("Manager", new[] { "mngA", "NativeShareScript", "AudioSource" }) }),
    };

    /// <summary>Items a scene holds that its scripts count or reveal: a path under a root object, how many, shown or hidden.</summary>
    public static readonly (string scene, string path, int count, bool shown)[] SceneItems =
    {
        ("Khoone", "Decor/0/0/0/1", 12, false),
        ("Amngr", "Adlist", 6, false),
        ("Scene1", "QuesGrp/2/1", 25, true),
        ("Scene1", "ItmGrp/2/0/1", 8, true), ("Scene1", "ItmGrp/2/1/1", 24, true), ("Scene1", "ItmGrp/1/4", 12, false),
        ("Scene1", "QuesGrp/8", 1, false),
    };

    /// <summary>Objects a scene holds hidden until its scripts show them (dialogs), by root name and path.</summary>
    public static readonly (string scene, string path)[] Hidden =
    {
        ("Splash", "ageDilog"),
        ("Mp", "lebasDlg"), ("Mp", "lebasDlg/0/3/0/0"), ("Mp", "lebasDlg/0/3/0/1"), ("Mp", "street"), ("Mp", "Dialog"),
        ("Mp", "adDlog"), ("Mp", "SS"), ("Mp", "DlgStrUpdt"), ("Mp", "QuDlg"),
        ("Scene1", "HlpDlog"), ("Scene1", "Ss"), ("Scene1", "enrgDlg"), ("Scene1", "Dialog"), ("Scene1", "ExitDialog"),
        ("Scene1", "BoostrDlg"), ("Scene1", "Cvr"), ("Scene1", "KmkOvrDlg"), ("Scene1", "angosht"), ("Scene1", "offerDlg"),
        ("Scene1", "jooshDlg"), ("Scene1", "ItmGrp"), ("Scene1", "WnItDlog"), ("Scene1", "EventDlg"), ("Scene1", "GiftEvnt"),
        ("Scene1", "cnvs/QuesGrpTrtb"), ("Scene1", "GoalGrp/8"), ("Scene1", "GoalGrp/11/0"), ("Scene1", "cnvs/1/9"),
        ("Amngr", "uiBt/2"), ("Amngr", "uiBt/3"),
    };

    /// <summary>What a scene's inspector set beyond blanks: the object at a path ("*" for items 0 to count-1) gets a tag and
    /// components ("1/Text" on its child 1, a label that takes no touches) and is what a script's field ("Script.field") refers to.</summary>
    public static readonly (string scene, string path, int count, string tag, string[] parts, string field)[] Inspector =
    {
        ("Scene1", "cnvs/QuesGrpTrtb", 1, null, new string[0], "GameManagerScript.QuesGrpTrtb"),
        ("Scene1", "cnvs/QuesGrpTrtb/2", 1, null, new string[0], "GraphicRaycasterScript.AnsParnt"),
        ("Scene1", "cnvs/QuesGrpTrtb/2/*", 6, "AnsBtn", new[] { "Image", "AnsVijegi", "1/Text", "2/Text" }, null),
    };

    /// <summary>The timed gifts' panels in the game scene, each holding a GiftTimeUpdate with the key of its gift's end time.</summary>
    public static readonly (string path, string key)[] GiftTimers =
    {
        ("BoostrDlg/4", "SstimttGll"), ("BoostrDlg/0/2/0/3", "SstimttShns"), ("BoostrDlg/0/2/1/3", "SstimttSppr"), ("jooshDlg/0/2/6", "SstimttShhrr"),
    };

    /// <summary>The challenge prefabs the game scene loads as Challengs/&lt;Name&gt;: an object holding that script, with
    /// the inspector's values: as many step icons as the challenge has steps, its own key base, and whether it recurs.</summary>
    public static readonly (string name, int steps, bool routine)[] Challenges =
    {
        ("Mozuee", 5, false), ("EmtiazTavali", 3, true), ("EmtiazZaman", 4, true), ("Reqabat1v1", 1, true),
        ("Badbadak", 4, true), ("GolAfsane", 4, true), ("Reqabat5v5", 3, true),
    };

    /// <summary>The outfits (LebasHa/&lt;id&gt;) with the power and its topic that Familly.getSkinsExplain describes (the plain
    /// 200 and 300 have none), and their banners (LebasHa/&lt;id&gt;_icon), each named by that topic.</summary>
    public static readonly (int outfit, ItemLebas.NiroType power, ItemLebas.MozuType topic)[] Outfits =
    {
        (200, ItemLebas.NiroType.Empty, ItemLebas.MozuType.no_categori), (300, ItemLebas.NiroType.Empty, ItemLebas.MozuType.no_categori),
        (201, ItemLebas.NiroType.پاسخ, ItemLebas.MozuType.ادبیات), (202, ItemLebas.NiroType.ساعت_شنی, ItemLebas.MozuType.علم_و_تکنولوژی),
        (203, ItemLebas.NiroType.سرعت, ItemLebas.MozuType.جغرافیا), (204, ItemLebas.NiroType.آیتم_برد, ItemLebas.MozuType.ورزش),
        (301, ItemLebas.NiroType.موشک_یک_خانه, ItemLebas.MozuType.تاریخ), (302, ItemLebas.NiroType.توالی, ItemLebas.MozuType.موسیقی),
    };

    static readonly Assembly[] assemblies = { typeof(Engine).Assembly, Assembly.Load("Game") };

    /// <summary>A script or engine component type by name; null while its file is still out of the build.</summary>
    public static Type TypeNamed(string name) =>
        assemblies.Select(a => a.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))).FirstOrDefault(t => t != null);

    /// <summary>Fills the engine's scene and asset tables and starts the game server stand-in.</summary>
    public static void Setup()
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        Engine.Scenes.Clear();
        foreach (var (scene, roots) in SceneTable)
        {
            Engine.Scenes[scene] = () => Build(scene, roots);
        }
        Engine.Assets.Clear();
        var holder = assemblies[1].GetType("ItemObjectHoldr");
        foreach (var (name, steps, routine) in Challenges)
            Engine.Assets["Challengs/" + name] = () => Prefab(holder, name, TypeNamed(name), steps, routine);
        foreach (var (outfit, power, topic) in Outfits)
        {
            Engine.Assets["LebasHa/" + outfit] = () => new ItemLebas { story0 = new Sprite(), niro_1 = power, mozu_1 = topic };
            Engine.Assets["LebasHa/" + outfit + "_icon"] = () => new ItemAd { Name = topic.ToString().Replace('_', ' '), bannr = new Sprite() };
        }
        GameServer.Start();
    }

    static UnityEngine.Object Prefab(Type holderType, string name, Type script, int steps, bool routine)
    {
        var holder = (ScriptableObject)Activator.CreateInstance(holderType);
        holder.name = name;
        var prefab = (GameObject)Resources.Load("Prefabs/" + name, typeof(GameObject));
        prefab.name = name;
        var challenge = Engine.Place(prefab, script);
        Set(challenge, "stepsIcon", Enumerable.Range(0, steps).Select(i => new Sprite()).ToArray());
        Set(challenge, "keyBase", name);
        Set(challenge, "isRoutine", routine);
        holderType.GetField("prefab").SetValue(holder, prefab);
        return holder;
    }

    static void Set(object o, string field, object value)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
            t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.SetValue(o, value);
    }

    // A scene as Unity loads it: every root object first, then the scripts placed and wired, then all awake.
    static void Build(string scene, (string obj, string[] scripts)[] roots)
    {
        var made = roots.Select(r => { var g = new GameObject(r.obj); g.SetActive(false); return g; }).ToList();
        foreach (var (_, path, count, shown) in SceneItems.Where(h => h.scene == scene))
            for (int i = 0; i < count; i++)
                Path(path + "/" + i).SetActive(shown);
        for (int i = 0; i < roots.Length; i++)
            foreach (var s in roots[i].scripts)
            {
                var t = TypeNamed(s);
                if (t != null) Engine.Place(made[i], t);
            }
        foreach (var (_, path, count, tag, parts, field) in Inspector.Where(p => p.scene == scene))
            for (int i = 0; i < count; i++)
            {
                var g = Path(path.Replace("*", "" + i));
                if (tag != null) g.tag = tag;
                foreach (var p in parts.Select(p => p.Split('/')))
                {
                    var c = Engine.Place(p.Length > 1 ? g.transform.GetChild(int.Parse(p[0])).gameObject : g, TypeNamed(p[^1]));
                    if (p.Length > 1) ((UnityEngine.UI.Graphic)c).raycastTarget = false;
                }
                if (field != null) Set(made.Select(m => m.GetComponent(TypeNamed(field.Split('.')[0]))).First(c => c), field.Split('.')[1], g.transform);
            }
        if (scene == "Scene1")
            foreach (var (path, key) in GiftTimers)
                Set(Engine.Place<GiftTimeUpdate>(Path(path)), "endtime_keyPref", key);
        foreach (var (_, path) in Hidden.Where(h => h.scene == scene))
            Path(path).SetActive(false);
        foreach (var g in made) g.SetActive(true);
    }

    /// <summary>Starts the game at its first scene.</summary>
    public static void Start()
    {
        Setup();
        SceneManager.Load(SceneTable[0].scene);
    }

    public static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
    /// <summary>Lets S seconds pass on both clocks: frames, each a step of real time too (for waits on the wall clock).</summary>
    public static void Seconds(float s)
    {
        for (int i = 0; i < (int)Math.Ceiling(s / Engine.Step); i++) { Engine.Frame(); System.Threading.Thread.Sleep((int)(Engine.Step * 1000)); }
    }

    /// <summary>The first script (or component) of that type in the loaded scene.</summary>
    public static T Script<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>Resolves "@Root/child/…" (a root, shown or hidden, then a child by index or by name) to a GameObject.</summary>
    public static GameObject Path(string path)
    {
        var parts = path.TrimStart('@').Split('/');
        var t = (Engine.SceneObjects().FirstOrDefault(g => g.name == parts[0] && g.transform.parent == null) ?? GameObject.Find(parts[0])).transform;
        foreach (var p in parts.Skip(1)) t = int.TryParse(p, out var i) ? t.GetChild(i) : t.Find(p);
        return t.gameObject;
    }

    /// <summary>Calls a public method of a script in the loaded scene, as a wired button does.</summary>
    public static object Call(string target, params string[] args)
    {
        var dot = target.LastIndexOf('.');
        var type = TypeNamed(target.Substring(0, dot)) ?? throw new ArgumentException("no script " + target.Substring(0, dot));
        var script = UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no " + type.Name + " in the scene");
        var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException("no public method " + target + " taking " + args.Length + " arguments");
        var values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        var result = method.Invoke(script, values);
        if (result is System.Collections.IEnumerator e) ((MonoBehaviour)script).StartCoroutine(e);
        return result;
    }

    static object Convert(string s, Type t)
    {
        if (t == typeof(GameObject)) return Path(s);
        if (t == typeof(Transform)) return Path(s).transform;
        if (t == typeof(string)) return s;
        if (t.IsEnum) return Enum.Parse(t, s);
        return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    /// <summary>The texts (UI texts and text meshes) shown by active objects, in hierarchy order.</summary>
    public static List<string> ScreenTexts() =>
        UnityEngine.Object.FindObjectsOfType<Component>().Select(c => (c.transform.name, text: c is UnityEngine.UI.Text x && x.isActiveAndEnabled ? x.text : (c as TextMesh)?.text))
            .Where(x => !string.IsNullOrEmpty(x.text)).Select(x => x.name + ": " + x.text).ToList();

    /// <summary>Runs one command line; false when the player should stop.</summary>
    public static bool Run(string line)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        try
        {
            switch (w[0])
            {
                case "frames": Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
                case "seconds": Seconds(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "call": Call(w[1], w.Skip(2).ToArray()); break;
                case "key": Input.Press(Enum.Parse<KeyCode>(w[1])); Engine.Frame(); break;
                case "release": Input.Release(Enum.Parse<KeyCode>(w[1])); Engine.Frame(); break;
                case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                case "select": Path(w[1]).GetComponent<UnityEngine.UI.Dropdown>().value = int.Parse(w[2]); break;
                case "type": Path(w[1]).GetComponent<UnityEngine.UI.InputField>().text = string.Join(" ", w.Skip(2)); break;
                case "click": Path(w[1]).GetComponent<UnityEngine.UI.Button>().onClick.Invoke(); break;
                case "pause": Engine.Broadcast("OnApplicationPause", true); break;
                case "resume": Engine.Broadcast("OnApplicationPause", false); break;
                case "screen": foreach (var t in ScreenTexts()) Console.WriteLine(t); break;
                case "show":
                    foreach (Transform c in Path(w[1]).transform)
                        Console.WriteLine(c.GetSiblingIndex() + " " + c.name + (c.gameObject.activeSelf ? " shown" : " hidden"));
                    break;
                case "prefs": foreach (var p in PlayerPrefs.All()) Console.WriteLine(p.Key + " = " + p.Value); break;
                case "scene": Console.WriteLine(SceneManager.GetActiveScene().name); break;
                case "load": SceneManager.Load(w[1]); break;
                case "quit": return false;
                default: Console.WriteLine("commands: frames N | seconds S | call Script.method args… | key Escape | release Mouse0 | mouse X Y | select @Root/0 N | type @Root/0 text | click @Root/0 | pause | resume | screen | show @Root/0/1 | prefs | scene | load Name | quit"); break;
            }
        }
        catch (Exception ex) { Console.WriteLine("error: " + (ex is TargetInvocationException t ? t.InnerException : ex)); }
        return true;
    }

    public static void Main(string[] args)
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
        Engine.Broadcast("OnApplicationQuit");
        PlayerPrefs.Save();
    }
}
