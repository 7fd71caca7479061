using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene code builds with: objects, components, and blank placeholder art named after its
/// role, the way a scene file holds them.
/// </summary>
static class Make
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    public static GameObject At(this GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    public static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    public static Image Img(string name, GameObject parent, Sprite sprite = null, bool active = true)
    {
        Image image = Add<Image>(name, parent, active);
        image.sprite = sprite ?? Sprite(name);
        return image;
    }

    /// <summary>A button with its image and, when given, a label child named Text.</summary>
    public static Button Btn(string name, GameObject parent, string label = null, bool active = true)
    {
        Button button = Add<Button>(name, parent, active);
        button.gameObject.AddComponent<Image>().sprite = Sprite(name);
        if (label != null) Label("Text", button.gameObject, label);
        return button;
    }

    /// <summary>A trigger or solid body the car can meet.</summary>
    public static GameObject Body(string name, GameObject parent, string tag, bool active = true)
    {
        GameObject go = Obj(name, parent, active, tag);
        go.AddComponent<Collider>();
        return go;
    }

    public static Sprite Sprite(string name) => new Sprite { name = name };
    public static Material Mat(string name) => new Material { name = name };
    public static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>Fills a field the Inspector would fill, private ones included.</summary>
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>Inactive holder for a scene's prefabs, so they stay out of play until instantiated.</summary>
    public static GameObject Prefabs() => Obj("Prefabs", null, false);
}
