using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scene 0 as the example does and keeps what the stand-in prints.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter printed = new StringWriter();
    protected readonly GameManager game;

    protected SceneTest()
    {
        Console.SetOut(printed);
        Host.Register(0, Scene0.Build);
        Host.Load(0);
        Host.Frame(Host.FrameSeconds);
        game = Find<GameManager>("GameController");
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static int Count(string name) => Host.Objects.Count(o => o.name == name);

    protected int Printed(string text) => printed.ToString().Split(text).Length - 1;

    protected static void Press(params string[] names)
    {
        Host.Press(names);
        Host.Frame(Host.FrameSeconds);
    }

    protected static void Hit(GameObject a, GameObject b)
    {
        Host.Collide(a, b);
        Host.Frame(Host.FrameSeconds);
    }

    /// <summary>Menu, pre-match panel, countdown: round 1 has run for about 0.1 s.</summary>
    protected static void StartMatch()
    {
        Press("Submit");
        Host.Run(2f);
        Press("Submit");
        Host.Run(4.1f);
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
        Assert.Equal(expected.z, actual.z, 0.01f);
    }
}
