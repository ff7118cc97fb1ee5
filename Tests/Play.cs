// Test helpers: a fresh process's state, a scene started as the host starts it, and the host's
// printed output.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts hold static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static StringWriter output;

    /// <summary>Clears the scripts' statics as a new process would, and starts the scene.</summary>
    public static void Fresh(string scene, int? seed = null)
    {
        foreach (Type type in typeof(Title).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))))
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        output = new StringWriter();
        Console.SetOut(output);
        Commands.Start(scene, seed);
    }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    public static string Run(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in lines) Commands.Run(line);
        return output.ToString();
    }

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;
    public static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
}

static class Game
{
    /// <summary>From a fresh title, ButtonStart into a game.</summary>
    public static void Start(int seed = 1)
    {
        Play.Fresh("Title", seed);
        Play.Run("tap ButtonStart", "wait 0.6");
    }

    public static GameObject Dog => GameObject.FindGameObjectWithTag("Player");
    public static Rigidbody2D Body => Dog.GetComponent<Rigidbody2D>();
    public static CreateGround Row => GameObject.Find("Createbox").GetComponent<CreateGround>();
    public static MainCamera Camera => GameObject.Find("Main Camera").GetComponent<MainCamera>();

    /// <summary>A clone of the scene's prefab, named as the scripts name their spawns.</summary>
    public static GameObject Spawn(GameObject prefab, float x, float y)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        go.name = prefab.name;
        return go;
    }

    /// <summary>A clone of the prefab right on the dog.</summary>
    public static GameObject OnDog(GameObject prefab) =>
        Spawn(prefab, Dog.transform.position.x, Dog.transform.position.y);

    /// <summary>The highest upward speed of the dog over the frames of that time.</summary>
    public static float TopSpeed(float seconds)
    {
        float top = float.MinValue;
        for (int i = 0; i < seconds * 60; i++) { Commands.Wait(1 / 60f); top = System.Math.Max(top, Body.velocity.y); }
        return top;
    }

    /// <summary>Drops the dog below Follow, without a life: the game ends.</summary>
    public static void Fall()
    {
        Dog.transform.position = new Vector3(0, GameObject.Find("Follow").transform.position.y - 6.5f, 0);
    }

    /// <summary>Waits until the dog falls, then spawns the prefab just under it.</summary>
    public static GameObject UnderFallingDog(GameObject prefab)
    {
        while (Body.velocity.y > -1) Commands.Wait(0.05f);
        Vector3 dog = Dog.transform.position;
        return Spawn(prefab, dog.x, dog.y - 0.6f);
    }
}
