// Each test: fresh PlayerPrefs, ads with fill, then the host's own start (fresh engine and server, the menu run 3 s).
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly GameHost host = new GameHost();
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        GameSettings.errorText = null;
        Restart();
    }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>A restart that keeps PlayerPrefs.</summary>
    protected void Restart()
    {
        Advertisement.Reset();
        Vungle.Reset();
        InterstitialAd.noFill = false;
        host.Start();
    }

    /// <summary>The host's start up to the menu's load, with the server set up first.</summary>
    protected static void Boot(Action server)
    {
        Scenes.Register();
        Engine.Reset();
        PhotonServer.Reset();
        server();
        SceneManager.LoadScene("Menu");
    }

    protected void Run(params string[] lines) { foreach (string line in lines) host.Run(line); }

    /// <summary>Names the room, calls the given ConnectMenu setters, creates it and waits for the map.</summary>
    protected void CreateRoom(string name, params string[] setters)
    {
        Run("type roomNameCreate " + name);
        Run(setters.Select(s => "call ConnectMenu." + s).ToArray());
        Run("call ConnectMenu.createRoom", "wait 1");
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static int Money => PlayerPrefs.GetInt("my_money", 5000);
    protected static GameObject Obj(string name) => GameHost.Find(name);
    protected static bool Shown(string name) => Obj(name).activeInHierarchy;
    protected static string Text(string name) => Obj(name).GetComponent<Text>().text;
    protected static string SpriteOf(GameObject go) { Sprite s = go.GetComponent<Image>().sprite; return s ? s.name : null; }
    protected static string SpriteOf(string name) => SpriteOf(Obj(name));
    protected static bool Bool(string name, string flag) => Obj(name).GetComponent<Animator>().GetBool(flag);
    protected static float Alpha(string name) => Obj(name).GetComponent<CanvasGroup>().alpha;
    protected static bool Exists(string name) => Engine.AllObjects().Any(go => go.name == name);
}
