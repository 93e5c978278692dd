using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean world; Touch delivers a contact as the engine would.</summary>
public abstract class Scene
{
    protected Scene()
    {
        Host.Reset();
    }

    protected static void Touch(GameObject target, string message, GameObject other)
    {
        object contact = message == "OnCollisionEnter2D"
            ? new Collision2D(other)
            : other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>();
        target.SendMessage(message, contact);
    }

    /// <summary>Presses and releases each key in turn, a frame each.</summary>
    protected static void Press(params KeyCode[] keys)
    {
        foreach (var key in keys)
        {
            Host.Frame(key);
            Host.Frame();
        }
    }

    protected static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }
}
