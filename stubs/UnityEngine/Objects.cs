// Stand-in for Unity's engine: objects, their components and scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new(original.name + "(Clone)") { tag = original.tag };
        foreach (Component part in original.components.Skip(1))
        {
            copy.Add((Component)part.MemberwiseClone());
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// The object leaves the scene at the end of the frame but stays a live reference, unlike
    /// Unity, where it then compares equal to null.
    /// </summary>
    public static void Destroy(GameObject target) => SceneManager.doomed.Add(target);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();

    // A prefab (inScene false) does not run until Instantiate copies it.
    public GameObject(string name, bool inScene = true)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (inScene)
        {
            SceneManager.objects.Add(this);
        }
    }

    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value) => activeSelf = value;

    /// <summary>
    /// Scripts added here get Awake in the next PlayFrame, unlike Unity, which runs Awake inside
    /// AddComponent on an active object.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T part = new();
        Add(part);
        return part;
    }

    internal void Add(Component part)
    {
        part.gameObject = this;
        components.Add(part);
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public static GameObject FindGameObjectWithTag(string tag) => SceneManager.objects.Find(o => o.activeSelf && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;

    public void Translate(Vector3 translation) => position += rotation * translation;

    public void LookAt(Vector3 target) => rotation = Quaternion.LookRotation(target - position);
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => SceneManager.StartCoroutine(this, routine);

    // Calls the script's method of that name, private or not, if it has one, as Unity's messages do.
    internal void Send(string message, params object[] args)
    {
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}
