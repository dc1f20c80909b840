using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene, empty PlayerPrefs and default settings, the log captured.
public abstract class GameTest
{
    protected readonly GameScene scene;
    protected readonly CarManager car;
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        GlobalValue.isSound = true;
        GlobalValue.canPlay = false;
        Application.internetReachability = NetworkReachability.NotReachable;
        Console.SetOut(log);
        scene = new GameScene();
        car = scene.car;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(0.02f);
    }

    protected bool Logged(string text) => log.ToString().Contains(text);

    // The first road piece's track: 0 next, 1 Destroyer, 2 edge, 3 speed breaker, 4 coin.
    protected Transform Road(int child) => car.path[0].transform.GetChild(0).GetChild(child);

    protected CarSelect Car(int index) => car.container.transform.GetChild(index).GetComponent<CarSelect>();
}
