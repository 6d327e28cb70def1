// Stand-in for Unity's engine: colliders, rigidbodies, sound and the animator.
using System;
using System.Collections.Generic;

namespace UnityEngine;

// A box of this size around its object's position.
public class Collider : Component
{
    public Vector3 size = new(1, 1, 1);
}

public class Collider2D : Component
{
    public Vector2 size = new(1, 1);
}

public class Rigidbody : Component
{
    public Vector3 velocity;

    /// <summary>
    /// Unlike Unity, this velocity never moves the object, and mass counts as 1.
    /// </summary>
    public void AddForce(Vector3 force) => velocity += force * 0.02f;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1f;

    public void AddForce(Vector2 force)
    {
        velocity.x += force.x * 0.02f;
        velocity.y += force.y * 0.02f;
    }
}

public class AudioClip : Object
{
}

// Plays as printed lines; keeps the clips played for the host.
public class AudioSource : Component
{
    float level = 1f;
    public List<AudioClip> played = new();

    public float volume { get => level; set => level = Math.Clamp(value, 0f, 1f); }

    public void PlayOneShot(AudioClip clip)
    {
        played.Add(clip);
        Console.WriteLine(gameObject.name + " plays " + clip.name + " at volume " + volume);
    }
}

public class Animator : Component
{
    Dictionary<string, int> values = new();

    public void SetInteger(string name, int value) => values[name] = value;

    public int GetInteger(string name) => values.GetValueOrDefault(name);
}
