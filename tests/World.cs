// Test helpers: each test starts from an empty world with a save folder of its own, and builds the
// objects of its scene as the scene would hold them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
    protected readonly string SaveFolder = Directory.CreateTempSubdirectory("game-tests").FullName;

    protected World()
    {
        Host.Reset();
        Application.persistentDataPath = SaveFolder;
    }

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(SaveFolder, true);
    }

    /// <summary>Makes that scene the active one, with nothing in it yet but what was kept.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>
    /// A new object holding the component, its fields as a saved scene gives them before the
    /// inspector values: strings empty, arrays empty, serializable classes made.
    /// </summary>
    protected static T Add<T>(string name) where T : Component => Add<T>(new GameObject(name));

    protected static T Add<T>(GameObject go) where T : Component
    {
        T c = go.AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(string)) f.SetValue(c, "");
            else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            else if (f.FieldType.IsDefined(typeof(SerializableAttribute)) && !f.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
                f.SetValue(c, Activator.CreateInstance(f.FieldType));
        }
        return c;
    }

    /// <summary>The component, its engine-typed fields each given a plain object as a scene's are; partners are set by hand.</summary>
    protected static T Part<T>(string name) where T : Component => Part<T>(new GameObject(name));

    protected static T Part<T>(GameObject go) where T : Component
    {
        T c = Add<T>(go);
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type t = f.FieldType;
            if (f.GetValue(c) != null || t.Assembly != typeof(GameObject).Assembly) continue;
            if (t == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
            else if (t == typeof(Transform)) f.SetValue(c, new GameObject(f.Name).transform);
            else if (t == typeof(Material)) f.SetValue(c, new Material());
            else if (t.IsSubclassOf(typeof(Component))) f.SetValue(c, new GameObject(f.Name).AddComponent(t));
        }
        return c;
    }

    /// <summary>A player as its prefab holds it: a body, an animator, and the parts its controller names.</summary>
    protected static T Hero<T>(string name, float x = 0, float y = 0) where T : MonoBehaviour => (T)Hero(typeof(T), name, x, y);

    protected static MonoBehaviour Hero(Type type, string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name) { tag = "Player" };
        go.transform.position = new Vector3(x, y);
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        go.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        var feet = go.AddComponent<CircleCollider2D>();
        feet.radius = 0.2f;
        feet.offset = new Vector2(0, -0.8f);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        var c = (MonoBehaviour)go.AddComponent(type);
        foreach (var f in type.GetFields())
        {
            if (f.FieldType == typeof(Rigidbody2D) || f.FieldType == typeof(Animator)) f.SetValue(c, go.GetComponent(f.FieldType));
            else if (f.FieldType == typeof(AudioSource) || f.FieldType == typeof(ParticleSystem)) f.SetValue(c, go.AddComponent(f.FieldType));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
            else if (f.FieldType == typeof(GAS_SMIKE_CONTROLLER))
            {
                var smoke = new GameObject(f.Name);
                smoke.AddComponent<ParticleSystem>();
                f.SetValue(c, smoke.AddComponent<GAS_SMIKE_CONTROLLER>());
            }
        }
        if (c is PlayerMovement p)
        {
            p.Player = go;
            p.BulletStates = Add<PlayerHealth>(go);
            p.BulletStates.Player = p;
            p.BulletStates.PlayerMaterial = new Material();
            p.BulletStates.AnimatorEnemy = p.Animator;
            p.BulletStates.HurtedSound = go.AddComponent<AudioSource>();
            p.GUN_BOY.transform.SetParent(go.transform, false);
            p.GUN_BOY.SetActive(false);
            p.BloodSHOOT.SetActive(false);
        }
        return c;
    }

    /// <summary>
    /// A character as its scene holds it: a body (no gravity: no ground here; the drag given), an
    /// animator and sprite, every body, animator and sound field pointed at its own, free to move,
    /// and a walking force where the inspector gives it.
    /// </summary>
    protected static T Character<T>(float drag = 10) where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name);
        var rb = go.AddComponent<Rigidbody2D>();
        rb.gravityScale = 0;
        rb.drag = drag;
        var animator = go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        T c = Add<T>(go);
        foreach (var f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(Rigidbody2D)) f.SetValue(c, rb);
            else if (f.FieldType == typeof(Animator)) f.SetValue(c, animator);
            else if (f.FieldType == typeof(AudioSource)) f.SetValue(c, go.AddComponent<AudioSource>());
            else if (f.Name == "CanMove") f.SetValue(c, true);
            else if (f.Name == "MoveSpeed" && (float)f.GetValue(c) == 0) f.SetValue(c, 65f);
        }
        return c;
    }

    /// <summary>An inactive object, as a scene holds what it shows later.</summary>
    protected static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>An object at x, y.</summary>
    protected static GameObject At(string name, float x, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    /// <summary>A trigger zone at x: a box of w by h.</summary>
    protected static GameObject Zone(string name, float x, float w = 1, float h = 1, string tag = "Untagged")
    {
        GameObject go = At(name, x);
        go.tag = tag;
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = true;
        return go;
    }

    /// <summary>A body at x, without gravity: a Rigidbody2D and a box of w by h, solid unless it is a trigger.</summary>
    protected static Rigidbody2D Body(string name, float x, float w = 1, float h = 1, string tag = "Untagged", bool trigger = false)
    {
        GameObject go = At(name, x);
        go.tag = tag;
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        var rb = go.AddComponent<Rigidbody2D>();
        rb.gravityScale = 0;
        return rb;
    }

    /// <summary>An object under a parent, at that local position.</summary>
    protected static GameObject Child(string name, GameObject parent, Vector3 at = default)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = at;
        return go;
    }

    /// <summary>An object under an inactive parent, as a prefab that Instantiate copies: the prefab never runs, its clones do.</summary>
    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject go = Child(name, Hidden("Prefabs"));
        go.tag = tag;
        return go;
    }

    /// <summary>The scene's black screen, clear until a script fades it.</summary>
    protected static Image Black()
    {
        Image image = new GameObject("Elevator_Black").AddComponent<Image>();
        image.color = new Color(0, 0, 0, 0);
        return image;
    }

    /// <summary>A part of the scene that this test does not run: its fields are read and set, nothing more.</summary>
    protected static T Idle<T>() where T : Behaviour => Idle<T>(new GameObject(typeof(T).Name));

    protected static T Idle<T>(GameObject go) where T : Behaviour
    {
        T c = Part<T>(go);
        c.enabled = false;
        return c;
    }

    /// <summary>Each sound field of the script gets a source of its own on the script's object.</summary>
    protected static void Sounds(MonoBehaviour m)
    {
        foreach (var f in m.GetType().GetFields().Where(f => f.FieldType == typeof(AudioSource)))
            f.SetValue(m, m.gameObject.AddComponent<AudioSource>());
    }

    /// <summary>How many objects of that name there are.</summary>
    protected static int Count(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    /// <summary>A dialog of one nameless line.</summary>
    protected static Dialog Line(string sentence) => new Dialog { name = new[] { "" }, sentences = new[] { sentence } };

    /// <summary>The scene's DialogManager: its name and line texts, its hidden panel and its typing sound.</summary>
    protected static DialogManager Dialogs()
    {
        DialogManager talk = Add<DialogManager>("DialogManager");
        talk.NameText = Add<UnityEngine.UI.Text>("NameText");
        talk.DialogText = Add<UnityEngine.UI.Text>("DialogText");
        talk.Panel = new GameObject("Panel");
        talk.Panel.SetActive(false);
        talk.TextWrite = talk.gameObject.AddComponent<AudioSource>();
        return talk;
    }

    /// <summary>Presses a key for one frame and lets it go the next, as a player's tap does.</summary>
    protected static void Press(KeyCode key = KeyCode.E)
    {
        Input.SetKey(key, true);
        Host.Frame();
        Input.SetKey(key, false);
        Host.Frame();
    }

    /// <summary>The same tap on a button.</summary>
    protected static void Press(string button)
    {
        Input.SetButton(button, true);
        Host.Frame();
        Input.SetButton(button, false);
        Host.Frame();
    }

    /// <summary>For buttons read in FixedUpdate: the tap comes on a frame that runs a physics step.</summary>
    protected static void Tap(string button) => Tap(p => Input.SetButton(button, p));

    protected static void Tap(Action<bool> press)
    {
        Host.Frame();
        Host.Frame();
        for (float t = -1; t != Time.fixedTime;)
        {
            t = Time.fixedTime;
            Host.Frame();
        }
        press(true);
        Host.Frame();
        press(false);
        Host.Frame();
    }

    /// <summary>A clip of that many seconds.</summary>
    protected static AudioClip Clip(float seconds) => AudioClip.Create("clip", (int)(44100 * seconds), 1, 44100, false);

    /// <summary>Reads a private field of a script.</summary>
    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
}
