// Stand-in for the Unity engine, which can't run here (not Unity itself): objects, components,
// the hierarchy and, in Engine, the host's player loop; only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    // As in Unity, a destroyed object equals null and tests false.
    public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => this == o as Object;
    public override int GetHashCode() => base.GetHashCode();

    public static void Destroy(Object o)
    {
        if (o is GameObject go) Engine.Remove(go);
        else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
    }

    public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).persistent = true;

    public static T FindObjectOfType<T>() where T : Object =>
        Engine.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal readonly List<Component> components = new List<Component>();
    internal bool persistent;
    bool active = true;

    // A RectTransform among the components takes the Transform's place, as in Unity.
    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        Engine.live.Add(this);
        transform = (Transform)AddComponent(Array.Find(components, t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform));
        foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
    }

    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => active = value;

    // Awake runs at once.
    public Component AddComponent(Type type)
    {
        Component c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        Engine.Call(c, "Awake");
        return c;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    // Calls the method of that name, private ones too, on every script of this object.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
    }

    public static GameObject FindWithTag(string tag) => Engine.live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public class Transform : Component
{
    Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;

    // Keeps the world position and rotation, as Unity does.
    public Transform parent
    {
        get => parentTransform;
        set
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
        }
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    // Moves along the object's own axes.
    public void Translate(Vector3 translation) => position += rotation * translation;
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
    public Vector2 anchoredPosition;
}

// The host's part: the live objects and the frame that calls the scripts.
public static class Engine
{
    internal class Timer
    {
        public MonoBehaviour owner;
        public string method;
        public IEnumerator routine;
        public float due, rate;
    }

    internal static readonly List<GameObject> live = new List<GameObject>();
    internal static readonly List<Timer> timers = new List<Timer>();

    // One frame: Start once before a script's first update, the InvokeRepeating calls and
    // coroutines that are due, then FixedUpdate and Update. The frame's input is cleared after.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        MonoBehaviour[] scripts = live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
        foreach (MonoBehaviour s in scripts) if (Runs(s) && !s.started) { s.started = true; Call(s, "Start"); }
        foreach (Timer t in timers.ToArray())
        {
            if (!t.owner) timers.Remove(t);
            else if (t.due <= Time.time && Runs(t.owner))
            {
                timers.Remove(t);
                if (t.routine != null) Resume(t.owner, t.routine);
                else { Call(t.owner, t.method); t.due += t.rate; timers.Add(t); }
            }
        }
        foreach (MonoBehaviour s in scripts) if (Runs(s)) Call(s, "FixedUpdate");
        foreach (MonoBehaviour s in scripts) if (Runs(s)) Call(s, "Update");
        Input.mouseReleased = false;
    }

    // A new scene: every object not kept by DontDestroyOnLoad goes.
    public static void LoadScene()
    {
        foreach (GameObject g in live.ToArray()) if (g.transform.parent == null && !g.persistent) Remove(g);
    }

    static bool Runs(MonoBehaviour s) => s && s.enabled && s.gameObject.activeInHierarchy;

    internal static void Remove(GameObject go)
    {
        go.destroyed = true;
        live.Remove(go);
        foreach (Component c in go.components) c.destroyed = true;
        foreach (Transform child in go.transform.children) Remove(child.gameObject);
    }

    // Runs a coroutine to its next yield; a WaitForSeconds delays the rest.
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
            timers.Add(new Timer { owner = owner, routine = routine, due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f) });
    }

    internal static void Call(Component c, string method, object value = null)
    {
        MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
    }
}
