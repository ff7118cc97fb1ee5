// Helpers with which the scene builders lay out objects, as the engine's editor would.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
    public static GameObject Obj(string name, float x, float y, Transform parent = null, string tag = "Untagged", float z = 0)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A box collider w x h; with a Rigidbody2D when gravity is given.</summary>
    public static GameObject Box(this GameObject go, float w, float h, bool trigger = false, float? gravity = null)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        if (gravity != null) go.AddComponent<Rigidbody2D>().gravityScale = gravity.Value;
        return go;
    }

    /// <summary>A sprite renderer, with a blank placeholder sprite when named.</summary>
    public static GameObject Art(this GameObject go, string sprite = null, bool hidden = false)
    {
        SpriteRenderer r = go.AddComponent<SpriteRenderer>();
        if (sprite != null) r.sprite = new Sprite { name = sprite };
        r.enabled = !hidden;
        return go;
    }

    public static GameObject Label(string name, string text, float x, float y, Transform parent = null)
    {
        GameObject go = Obj(name, x, y, parent);
        go.AddComponent<Text>().text = text;
        return go;
    }

    /// <summary>The main camera, 10 in front of the scene.</summary>
    public static GameObject Camera(float y = 0, Transform parent = null)
    {
        GameObject go = Obj("Main Camera", 0, y, parent, "MainCamera", -10);
        go.AddComponent<UnityEngine.Camera>();
        go.AddComponent<AudioSource>();
        return go;
    }

    /// <summary>An object made outside the scene, for Instantiate.</summary>
    public static GameObject Prefab(string name, string tag = "Untagged") => Engine.MakePrefab(Obj(name, 0, 0, null, tag));

    /// <summary>A text asset from the Data folder beside the program.</summary>
    public static TextAsset Data(string file) =>
        new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file)));
}
