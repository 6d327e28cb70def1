// Stand-in for Unity's engine: scene loading, and the frame that the host plays, in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static readonly List<GameObject> objects = new();
    internal static readonly List<GameObject> doomed = new();
    static readonly List<Routine> routines = new();
    static readonly Dictionary<string, Action> builders = new();
    static HashSet<(Component, Component)> touching = new();
    static string next;

    // The host's part: the builder makes the scene of that name.
    public static void Register(string name, Action builder) => builders[name] = builder;

    public static void LoadScene(string name) => next = name;

    // The host's part: plays one frame of that many seconds.
    public static void PlayFrame(float seconds)
    {
        Input.NextFrame();
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        List<MonoBehaviour> scripts = Active<MonoBehaviour>(), fresh = scripts.FindAll(s => !s.started);
        fresh.ForEach(s => s.Send("Awake"));
        fresh.ForEach(s =>
        {
            s.started = true;
            s.Send("Start");
        });
        foreach (Rigidbody2D body in Active<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
            body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
        }
        HashSet<(Component, Component)> now = new();
        // Any two overlapping boxes trigger, with no Rigidbody or trigger flag needed, and no exit
        // message is ever sent, unlike Unity.
        Triggers(Active<Collider>().Select(c => (c as Component, c.size)), "OnTriggerEnter", now);
        Triggers(Active<Collider2D>().Select(c => (c as Component, new Vector3(c.size.x, c.size.y, float.PositiveInfinity))), "OnTriggerEnter2D", now);
        touching = now;
        scripts.ForEach(s => s.Send("Update"));
        // Coroutines of deactivated objects keep running here; Unity stops them when the object is
        // deactivated.
        routines.FindAll(r => Time.time >= r.until).ForEach(Resume);
        foreach (GameObject gone in doomed)
        {
            objects.Remove(gone);
            routines.RemoveAll(r => r.owner.gameObject == gone);
        }
        doomed.Clear();
        if (next != null)
        {
            Console.WriteLine("Scene " + next + " loads");
            objects.Clear();
            routines.Clear();
            builders[next]();
            next = null;
        }
    }

    static List<T> Active<T>() where T : Component => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    // Boxes that overlap get the enter message in the first frame, the stay message after it.
    static void Triggers(IEnumerable<(Component part, Vector3 size)> boxes, string enter, HashSet<(Component, Component)> now)
    {
        foreach (var a in boxes)
        {
            foreach (var b in boxes)
            {
                Vector3 gap = a.part.transform.position - b.part.transform.position, reach = (a.size + b.size) * 0.5f;
                if (a.part != b.part && Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z)
                {
                    string message = touching.Contains((a.part, b.part)) ? enter.Replace("Enter", "Stay") : enter;
                    now.Add((a.part, b.part));
                    a.part.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Send(message, b.part));
                }
            }
        }
    }

    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
    {
        Routine routine = new() { owner = owner, steps = steps };
        routines.Add(routine);
        Resume(routine);
    }

    // Runs the coroutine to its next yield; a WaitForSeconds counts scaled time.
    static void Resume(Routine routine)
    {
        if (!routine.steps.MoveNext())
        {
            routines.Remove(routine);
        }
        routine.until = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0f);
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public float until;
    }
}
