using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, like the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene of the example's and an empty PlayerPrefs folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string PrefsFolder = Directory.CreateTempSubdirectory().FullName;
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        // The last test's scene is released before this test's output is caught.
        EngineHost.Reset(PrefsFolder);
        Console.SetOut(Output);
        Scenes.Register();
    }

    public void Dispose()
    {
        Directory.Delete(PrefsFolder, true);
    }

    /// <summary>
    /// Loads the scene and plays until its start helpers are done.
    /// </summary>
    protected static void Load(int scene)
    {
        Application.LoadLevel(scene);
        Play("wait 0.06");
    }

    protected static void Play(params string[] events)
    {
        foreach (string line in events)
        {
            Program.Handle(line);
        }
    }

    protected static GameObject Obj(string name)
    {
        return EngineHost.Find(name);
    }

    protected static bool Shown(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    protected static Chungus_hit Player => Obj("ThirdPersonController").GetComponent<Chungus_hit>();
    protected static Animator PlayerAnimator => Obj("ThirdPersonController").GetComponent<Animator>();
}
