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
        if (seed != null) UnityEngine.Random.InitState(seed.Value);
        output = new StringWriter();
        Console.SetOut(output);
        Commands.Start(scene);
    }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    public static string Run(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in lines) Commands.Run(line);
        return output.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static Vector3 At(string name) => GameObject.Find(name).transform.position;
    public static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
}
