using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts the game at scene 0 and plays the typed commands (press, wait,
/// trigger, hit, show, prefs), as a player's taps and the physics would.
/// </summary>
public static class Commands
{
    /// <summary>Registers the scenes, loads scene 0 and plays its first frame.</summary>
    public static void Start()
    {
        Scenes.Register();
        Engine.Load(0);
        Engine.Frame();
    }

    public static void Run(string line)
    {
        string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
            return;
        switch (word[0])
        {
            case "press" when word.Length >= 3:
                Press(word[1], word[2], word.Length > 3 ? word[3] : null);
                break;
            case "wait" when word.Length == 2:
                Engine.Play(float.Parse(word[1], CultureInfo.InvariantCulture));
                break;
            case "trigger" when word.Length >= 2:
                Trigger(word[1], word.Length > 2 ? float.Parse(word[2], CultureInfo.InvariantCulture) : Engine.Step);
                break;
            case "hit":
                GameObject car = GameObject.FindWithTag("Player");
                if (car)
                    Engine.Send(car, "OnCollisionEnter", new Collision());
                else
                    Console.WriteLine("hit: no active car tagged Player");
                break;
            case "show":
                Show();
                break;
            case "prefs":
                foreach (KeyValuePair<string, object> kv in PlayerPrefs.Entries)
                    Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Calls the public method on a component of the active object, as a button's OnClick does,
    /// within a frame; a scene that the call loads gets its first frame too.
    /// </summary>
    private static void Press(string name, string method, string arg)
    {
        GameObject g = GameObject.Find(name);
        if (!g)
        {
            Console.WriteLine("press: no active object " + name);
            return;
        }
        foreach (Component c in g.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (m == null)
                continue;
            ParameterInfo[] p = m.GetParameters();
            int loads = Engine.Loads;
            try
            {
                m.Invoke(c, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) });
            }
            catch (Exception e)
            {
                Engine.Print(e);
            }
            Engine.Frame();
            if (Engine.Loads != loads)
                Engine.Frame();
            return;
        }
        Console.WriteLine("press: " + name + " has no method " + method);
    }

    /// <summary>The Player car touches the tagged object: enter once, then stay at each physics step.</summary>
    private static void Trigger(string tag, float seconds)
    {
        GameObject car = GameObject.FindWithTag("Player");
        GameObject other = GameObject.FindWithTag(tag);
        if (!car || !other)
        {
            Console.WriteLine("trigger: no active car tagged Player or object tagged " + tag);
            return;
        }
        KeyValuePair<GameObject, Collider> contact = new KeyValuePair<GameObject, Collider>(car, other.GetComponent<Collider>());
        Engine.Send(car, "OnTriggerEnter", contact.Value);
        Engine.Stays.Add(contact);
        Engine.Play(seconds);
        Engine.Stays.Remove(contact);
    }

    /// <summary>Each active Text and Image, then the Player car's place and speed.</summary>
    private static void Show()
    {
        foreach (GameObject g in Engine.Objects)
        {
            if (!g.activeInHierarchy)
                continue;
            Text text = g.GetComponent<Text>();
            Image image = g.GetComponent<Image>();
            if (text)
                Console.WriteLine(g.name + ": " + text.text);
            if (image)
                Console.WriteLine(g.name + ": [" + image.sprite + "] " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        }
        GameObject car = GameObject.FindWithTag("Player");
        if (car)
        {
            Rigidbody body = car.GetComponent<Rigidbody>();
            float speed = body ? body.velocity.magnitude : 0;
            Console.WriteLine("car " + car.name + " at " + car.transform.position + ", speed " + speed.ToString("0.0", CultureInfo.InvariantCulture));
        }
    }
}
