/*
 * Small helpers the scene builders use to create what a Unity scene file would hold: objects,
 * components, texts, images, blank art placeholders and panels that `show` reports.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class SceneParts
{
    /// <summary>Objects that `show` lists as open while they are active and not scaled to 0.</summary>
    public static readonly List<GameObject> Panels = new List<GameObject>();

    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Comp<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>An object that starts hidden at scale 0, as the tweens expect, listed by `show` when open.</summary>
    public static GameObject Panel(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.transform.localScale = Vector3.zero;
        Panels.Add(go);
        return go;
    }

    /// <summary>A page shown by switching it on rather than by scaling: starts inactive, listed by `show` while active.</summary>
    public static GameObject Page(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent, false);
        Panels.Add(go);
        return go;
    }

    /// <summary>A full-screen fade image, inactive until a fade turns it on.</summary>
    public static GameObject Fade(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent, false);
        go.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        return go;
    }

    public static Text Text(string name, GameObject parent, string text = "")
    {
        Text t = Comp<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent, bool active = true)
    {
        Image i = Comp<Image>(name, parent, active);
        i.sprite = Sprite(name);
        return i;
    }

    /// <summary>A button object with an Image and a Button, as Unity's UI button has.</summary>
    public static GameObject Button(string name, GameObject parent, bool active = true)
    {
        GameObject go = Image(name, parent, active).gameObject;
        go.AddComponent<UnityEngine.UI.Button>();
        return go;
    }

    /// <summary>Wires a call to a button's click, as the scene file does (a button may have several).</summary>
    public static GameObject OnClick(GameObject button, UnityEngine.Object target, string method, object argument = null)
    {
        (button.GetComponent<UnityEngine.UI.Button>() ?? button.AddComponent<UnityEngine.UI.Button>()).onClick.AddListener(target, method, argument);
        return button;
    }

    /// <summary>Blank art placeholder.</summary>
    public static Sprite Sprite(string name) { return new Sprite { name = name }; }
    public static Material Material(string name) { return new Material { name = name }; }

    public static T[] Many<T>(int count, Func<int, T> make)
    {
        var a = new T[count];
        for (int i = 0; i < count; i++) a[i] = make(i);
        return a;
    }

    public static Sprite[] Sprites(string name, int count) { return Many(count, i => Sprite(name + i)); }
    public static Material[] Materials(string name, int count) { return Many(count, i => Material(name + i)); }
    public static GameObject[] Objs(string name, GameObject parent, int count, bool active = true) { return Many(count, i => Obj(name + i, parent, active)); }
}
