using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a scene file holds, in code: objects with name, tag, parent and place, their components,
/// and the fields that Unity's loader fills by name.
/// </summary>
public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        if (tag != null)
            g.tag = tag;
        g.transform.position = new Vector3(x, 0, z);
        if (parent)
            g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>Objects name0, name1, ... under the parent (or at the root).</summary>
    public static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++)
            all[i] = Obj(name + i, parent, active);
        return all;
    }

    /// <summary>Adds a T to each object.</summary>
    public static GameObject[] With<T>(GameObject[] all) where T : Component, new()
    {
        foreach (GameObject g in all)
            g.AddComponent<T>();
        return all;
    }

    /// <summary>Adds a component and fills its fields from name, value pairs.</summary>
    public static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        T c = g.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            Set(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    /// <summary>
    /// Fills a field by name; a GameObject given for a component field stands for that object's
    /// component, as a scene reference does, and so do arrays of them.
    /// </summary>
    public static void Set(object target, string field, object value)
    {
        FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        f.SetValue(target, Reference(f.FieldType, value));
    }

    private static object Reference(Type type, object value)
    {
        if (value is GameObject g && type != typeof(GameObject))
            return g.GetComponent(type);
        if (value is GameObject[] all && type != typeof(GameObject[]))
        {
            Array items = Array.CreateInstance(type.GetElementType(), all.Length);
            for (int i = 0; i < all.Length; i++)
                items.SetValue(Reference(type.GetElementType(), all[i]), i);
            return items;
        }
        return value;
    }

    public static GameObject Text(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = Obj(name, parent, active);
        g.AddComponent<Text>();
        return g;
    }

    /// <summary>A UI picture (panel, dialog, lock, bar) showing a placeholder sprite of its own name.</summary>
    public static GameObject Image(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = Obj(name, parent, active);
        g.AddComponent<Image>().sprite = new Sprite(name);
        return g;
    }

    public static GameObject[] Images(string name, int count, bool active = true)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++)
            all[i] = Image(name + i, null, active);
        return all;
    }

    public static Sprite[] Sprites(string name, int count)
    {
        Sprite[] all = new Sprite[count];
        for (int i = 0; i < count; i++)
            all[i] = new Sprite(name + i);
        return all;
    }
}
