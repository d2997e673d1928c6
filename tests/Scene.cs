using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Makes the GameObjects that a scene would hold, as the scene files are not written.</summary>
static class Scene
{
    /// <summary>
    /// An object with an Image, an enabled Collider2D, a Rigidbody2D, an Animator and a Button
    /// (both off, the Button wired to click) and kids active children.
    /// </summary>
    public static GameObject Thing(string name, GameObject parent = null, bool active = false, int kids = 3, UnityAction click = null)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        o.AddComponent<Image>();
        o.AddComponent<Collider2D>();
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<Animator>().enabled = false;
        var button = o.AddComponent<Button>();
        button.enabled = false;
        if (click != null) button.onClick.AddListener(click);
        for (var i = 0; i < kids; i++) Thing(name + "/" + i, o, true, 0);
        return o;
    }

    /// <summary>An active, enabled button.</summary>
    public static GameObject Tap(string name, UnityAction click)
    {
        var o = Thing(name, null, true, 0, click);
        o.GetComponent<Button>().enabled = true;
        return o;
    }

    /// <summary>
    /// The scene script T on its own object, each public GameObject field (arrays: 23 entries)
    /// given an inactive Thing named after it, whose Button is wired to the script's click handler.
    /// </summary>
    public static T Build<T>(Func<T, UnityAction> click = null) where T : MonoBehaviour, new()
    {
        var script = new GameObject(typeof(T).Name).AddComponent<T>();
        var handler = click?.Invoke(script);
        GameObject Make(string name) => Thing(name, script.gameObject, click: handler);
        foreach (var f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, Make(f.Name));
            if (f.FieldType == typeof(GameObject[])) f.SetValue(script, Enumerable.Range(0, 23).Select(i => Make(f.Name + i)).ToArray());
            if (f.FieldType == typeof(RectTransform)) f.SetValue(script, Make(f.Name).transform);
        }
        return script;
    }

    /// <summary>An active draggable item; obj to obj3 default to new inactive Things.</summary>
    public static ApplicatorListener Item(string name, GameObject obj = null, GameObject obj1 = null, GameObject obj2 = null, GameObject obj3 = null, GameObject parent = null)
    {
        var item = Thing(name, parent, true).AddComponent<ApplicatorListener>();
        item.Hand = Thing("hand", null, true, 0);
        item.obj = obj ?? Thing(name + ".obj");
        item.obj1 = obj1 ?? Thing(name + ".obj1");
        item.obj2 = obj2 ?? Thing(name + ".obj2");
        item.obj3 = obj3 ?? Thing(name + ".obj3");
        return item;
    }

    /// <summary>Drags the item onto target, touching it there.</summary>
    public static bool Onto(Component item, GameObject target) => Engine.Drag(item.gameObject, target.transform.position, target);

    public static bool Animating(GameObject o) => o.GetComponent<Animator>().enabled;
    public static bool Live(GameObject o) => o.GetComponent<Button>().enabled;
    public static GameObject Child(GameObject o, int index) => o.transform.GetChild(index).gameObject;
    public static bool Loaded(string scene) => Engine.Reports.Contains("LoadScene " + scene);

    /// <summary>The scene's ending: its key set to 1 and Selection loaded.</summary>
    public static bool Ended(string key) => PlayerPrefs.GetInt(key) == 1 && Loaded("Selection");
}
