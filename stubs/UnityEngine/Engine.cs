// Stand-in for the Unity engine, which does not run here: objects, components, the scene and its
// frame loop, only as far as the game's scripts and the host program in example/ call them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        // Only a GameObject can be copied here, and passing a component fails the cast. Unity's
        // Instantiate also accepts components.
        return ((GameObject)original).Copy(position, rotation);
    }

    // Each call schedules its own removal; the first one due removes the object.
    public static void Destroy(Object obj, float t = 0)
    {
        // Removal only takes the object out of the scene list or its owner's component list.
        // Unlike Unity, a reference to it never starts comparing equal to null.
        Engine.destroys.Add((obj, Engine.time + t));
    }
}

public class GameObject : Object
{
    public readonly List<Component> components = new List<Component>();
    public readonly Transform transform;
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf { get; private set; }

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        activeSelf = true;
        transform = AddComponent<Transform>();
        Engine.scene.Add(this);
        foreach (Type type in components)
            AddComponent(type);
    }

    public Renderer renderer { get { return GetComponent<Renderer>(); } }

    public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
    public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
    public Component AddComponent(Type type) { return Add((Component)Activator.CreateInstance(type)); }
    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        if (activeSelf && Engine.scene.Contains(this))
            Engine.Enable(component);
        return component;
    }

    public void SetActive(bool value)
    {
        bool enabling = value && !activeSelf;
        // Deactivating calls no OnDisable here, and reactivating an object that is already active
        // does nothing, whereas Unity sends OnDisable when an object is deactivated.
        activeSelf = value;
        if (enabling)
            foreach (Component component in components.ToArray())
                Engine.Enable(component);
    }

    public void SendMessage(string methodName)
    {
        bool received = false;
        foreach (Component component in components.ToArray())
            received |= Engine.Call(component, methodName);
        if (!received)
            Console.WriteLine("SendMessage " + methodName + " has no receiver!");
    }

    internal GameObject Copy(Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(name + "(Clone)");
        copy.tag = tag;
        copy.layer = layer;
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.transform.localScale = transform.localScale;
        foreach (Component component in components)
            if (component != transform)
                copy.Add(component.Clone());
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
    public Renderer renderer { get { return gameObject.renderer; } }
    public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
    public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
    public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
    public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }

    internal virtual Component Clone() { return (Component)MemberwiseClone(); }
}

public class Behaviour : Component
{
    /// <summary>
    /// Changing enabled here calls neither OnEnable nor OnDisable, unlike Unity. It only gates
    /// whether Start, Update and the other calls reach the behaviour.
    /// </summary>
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awake, started;

    internal override Component Clone()
    {
        MonoBehaviour copy = (MonoBehaviour)base.Clone();
        copy.awake = copy.started = false;
        return copy;
    }

    public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        Engine.invokes.Add((this, methodName, Engine.time + time, repeatRate));
    }
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
    public Quaternion rotation = Quaternion.identity;

    public void Translate(Vector3 translation) { position = position + rotation * translation; }
    public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
    public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
    public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
}

public static class Application
{
    public static string loadedLevelName { get; internal set; }

    public static void LoadLevel(int index) { Engine.pending = index; }

    public static void LoadLevel(string name)
    {
        int index = Engine.levels.FindIndex(level => string.Equals(level.name, name, StringComparison.OrdinalIgnoreCase));
        if (index < 0)
            Console.WriteLine("Level '" + name + "' couldn't be loaded");
        else
            LoadLevel(index);
    }
}

public static class Time
{
    public static float deltaTime, timeScale = 1;
}

// Not Unity's: what the host program calls to play the engine's part.
public static class Engine
{
    public static List<(string name, Action build)> levels = new List<(string, Action)>();
    public static readonly List<GameObject> scene = new List<GameObject>();
    internal static readonly List<(MonoBehaviour target, string method, float due, float repeat)> invokes = new();
    internal static readonly List<(Object obj, float due)> destroys = new();
    internal static float time;
    internal static int pending = -1;

    // Takes an object the host made out of the scene, to be used as a prefab.
    public static GameObject Prefab(GameObject prefab)
    {
        scene.Remove(prefab);
        return prefab;
    }

    public static void Step(float step)
    {
        if (pending >= 0)
            Load();
        Time.deltaTime = step * Time.timeScale;
        time += Time.deltaTime;
        Input.NextFrame();
        List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        foreach (GameObject go in scene)
            foreach (Component component in go.components)
                if (component is MonoBehaviour behaviour)
                    behaviours.Add(behaviour);
        foreach (MonoBehaviour behaviour in behaviours)
        {
            if (!behaviour.started && Live(behaviour))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            if (behaviour.started)
                Call(behaviour, "Update");
        }
        foreach (MonoBehaviour behaviour in behaviours)
            Call(behaviour, "OnGUI");
        // Bodies move once per Step using the frame's deltaTime. This differs from Unity, which
        // moves them in fixed steps of 0.02 s by default.
        foreach (GameObject go in scene)
            if (go.activeSelf && go.GetComponent<Rigidbody>() is Rigidbody body)
                body.Move(Time.deltaTime);
        // Calls asked for during this frame, even with no delay, come on a later frame.
        foreach (var call in invokes.ToArray())
            if (call.due < time)
            {
                invokes.Remove(call);
                if (call.repeat > 0)
                    invokes.Add((call.target, call.method, call.due + call.repeat, call.repeat));
                Call(call.target, call.method);
            }
        foreach (var removal in destroys.ToArray())
            if (removal.due <= time)
            {
                destroys.Remove(removal);
                if (removal.obj is GameObject go)
                    scene.Remove(go);
                else
                    ((Component)removal.obj).gameObject.components.Remove((Component)removal.obj);
            }
    }

    static void Load()
    {
        scene.Clear();
        invokes.Clear();
        destroys.Clear();
        Application.loadedLevelName = levels[pending].name;
        Action build = levels[pending].build;
        pending = -1;
        build();
    }

    static bool Live(Component component)
    {
        return component.gameObject.activeSelf && scene.Contains(component.gameObject)
            && component.gameObject.components.Contains(component)
            && (!(component is Behaviour behaviour) || behaviour.enabled);
    }

    // Awake comes once, just before the first OnEnable.
    internal static void Enable(Component component)
    {
        if (component is MonoBehaviour behaviour && !behaviour.awake && Live(component))
        {
            behaviour.awake = true;
            Call(behaviour, "Awake");
        }
        Call(component, "OnEnable");
    }

    // Calls a script's method by name, as Unity does; an exception is printed and play goes on.
    internal static bool Call(Component component, string methodName)
    {
        MethodInfo method = component.GetType().GetMethod(methodName,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (!(component is MonoBehaviour) || method == null || !Live(component))
            return false;
        try { method.Invoke(component, null); }
        catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        return true;
    }
}
