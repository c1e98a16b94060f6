using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays floor 1 of the example as a player would.</summary>
static class Floor
{
    public static PlayerScript Player => GameObject.Find("Player Mask").GetComponent<PlayerScript>();

    public static UIScript Hud => GameObject.Find("UI Canvas").GetComponent<UIScript>();

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Seeds Random, opens the menu, presses Play and plays two frames.</summary>
    public static void Start(int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        Game.Begin();
        Game.Press("Play");
        Game.Play(2);
    }

    public static List<string> Scenes()
    {
        List<string> names = new List<string>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            names.Add(SceneManager.GetSceneAt(i).name);
        }
        return names;
    }

    /// <summary>Walks along x, then along y, at 10 units a second, and lets go.</summary>
    public static void Walk(float dx, float dy)
    {
        Game.Play((int)Math.Round(Math.Abs(dx) * 6), dx < 0 ? KeyCode.A : KeyCode.D);
        Game.Play((int)Math.Round(Math.Abs(dy) * 6), dy < 0 ? KeyCode.S : KeyCode.W);
        Game.Play(1);
    }

    /// <summary>Presses the key for one frame and lets go.</summary>
    public static void Press(KeyCode key)
    {
        Game.Play(1, key);
        Game.Play(1);
    }

    /// <summary>Puts the mouse on the object, lets the aim settle and clicks.</summary>
    public static void ShootAt(string name)
    {
        for (int i = 0; i < 2; i++)
        {
            Vector3 target = GameObject.Find(name).transform.position;
            Vector3 eye = Camera.main.transform.position;
            Input.mousePosition = new Vector3(400 + (target.x - eye.x) * 60, 300 + (target.y - eye.y) * 60, 0);
            Game.Play(12);
        }
        Input.click = true;
        Game.Play(1);
    }

    public static List<GameObject> Named(string name) => Engine.objects.FindAll(o => o.name == name);

    /// <summary>What the action writes to the console.</summary>
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
