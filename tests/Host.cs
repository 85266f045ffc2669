// Shared scene-building helpers. The engine's state is static, so tests run one at a time and each
// starts from Player.Reset().
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Player.Reset();
        UnityEngine.Random.InitState(7);
    }

    protected static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    protected static GameObject Make(string name, GameObject parent) => Make(name, parent?.transform);

    protected static T Add<T>(string name, GameObject parent = null) where T : Component, new() =>
        Make(name, parent?.transform).AddComponent<T>();

    protected static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>Registers the scenes (an empty builder for the ones only loaded) and opens the first.</summary>
    protected static void Open(string first, Action build, params string[] others)
    {
        Player.AddScene(first, build);
        foreach (var name in others) Player.AddScene(name, () => { });
        SceneManager.LoadSceneAsync(first);
        Player.Run(1 / 30f);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static bool Logged(string text) => Player.Log.Any(l => l.Contains(text));

    protected static bool Shown(string name) => Find(name).transform.localScale.x == 1f;
}
