using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the start's scene on the stand-in's loop with a fixed frame length, as a user would.
public static class Play
{
    public static void Seconds(float seconds)
    {
        // Rounding keeps float division from losing a frame, since 0.1f / 0.02f need not be
        // exactly 5; 0.1 s plays five frames and anything under 0.01 s plays none.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            PlayerLoop.Frame(0.02f);
        }
    }

    public static void Press(float seconds, params KeyCode[] keys)
    {
        Array.ForEach(keys, Input.Hold);
        Seconds(seconds);
        // Keys held before the call are released too.
        Input.ReleaseAll();
    }

    public static int FreePort()
    {
        // Port 0 lets the system pick a free port, which is released again so the server can bind
        // it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // A fresh scene with the server started in automatic mode on a free port.
    public static Scene Serve(out int port)
    {
        port = FreePort();
        return Serve(port.ToString());
    }

    // A fresh scene where the user picks automatic mode, types the port and starts the server.
    public static Scene Serve(string port)
    {
        Scene scene = Scene.Load();
        // One frame first, so the scripts' Awake and Start have run before the clicks.
        Seconds(0.02f);
        scene.Click("Avto");
        scene.Type("Port", port);
        scene.Click("CreateServer");
        return scene;
    }

    public static Scene Launch(out int port)
    {
        Scene scene = Serve(out port);
        scene.Click("Start1");
        Seconds(0.1f);
        return scene;
    }

    public static string Field(this Scene scene, string name)
    {
        return scene.Find(name).GetComponent<InputField>().text;
    }

    public static string Label(this Scene scene, string name)
    {
        return scene.Find(name).GetComponent<Text>().text;
    }

    public static bool Unlocked(this Scene scene, string name)
    {
        return scene.Find(name).GetComponent<Button>().interactable;
    }

    public static bool Shown(this Scene scene, string name)
    {
        return scene.Find(name).active;
    }
}
