using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServerTests
{
    [Fact]
    public void MenuStartsStopsAndClosesTheServer()
    {
        Scene scene = Play.Serve(out _);
        // While the server runs, the port and connection fields and StartServerButton are locked,
        // and Start and Stop are unlocked.
        Assert.True(Network.isServer);
        Assert.True(scene.Shown("ServerCon") && scene.Shown("FonStartServer"));
        Assert.False(scene.Find("Port").GetComponent<InputField>().interactable || scene.Find("MaxCon").GetComponent<InputField>().interactable);
        Assert.False(scene.Unlocked("StartServerButton"));
        Assert.True(scene.Unlocked("StartButton") && scene.Unlocked("StopServerButton"));

        scene.Click("Start1");
        Play.Press(1f, KeyCode.Period);
        // Stopping after a second of turning flight must undo the flight: the craft returns to the
        // origin, hidden, with the automatic script enabled again and the menu back to its idle
        // state.
        scene.Click("StopServer");
        Assert.False(Network.isServer);
        Assert.Equal("(0.0, 0.0, 0.0)", scene.Craft.transform.position.ToString());
        Assert.False(scene.Craft.active);
        Assert.True(scene.Craft.GetComponent<DotMove>().enabled);
        Assert.False(scene.Craft.GetComponent<DotMoveKlava>().enabled);
        Assert.True(scene.Find("Port").GetComponent<InputField>().interactable && scene.Find("MaxCon").GetComponent<InputField>().interactable);
        Assert.True(scene.Unlocked("StartServerButton"));
        Assert.False(scene.Unlocked("StartButton") || scene.Unlocked("StopServerButton"));
        Assert.False(scene.Shown("ServerCon") || scene.Shown("FonStartServer"));

        scene.Click("CloseWind");
        Assert.True(Application.QuitRequested);
    }

    [Theory]
    [InlineData("Avto")]
    [InlineData("Ruchnoi")]
    public void ModeUnlocksStartServer(string mode)
    {
        Scene scene = Scene.Load();
        Play.Seconds(0.02f);
        // The fields start at port 4585 and 20 connections, and CreateServer does nothing until a
        // mode is chosen.
        Assert.Equal(new[] { "4585", "20" }, new[] { scene.Field("Port"), scene.Field("MaxCon") });
        scene.Click("CreateServer");
        Assert.False(Network.isServer);
        scene.Click(mode);
        Assert.True(scene.Unlocked("StartServerButton"));
        Assert.False(scene.Unlocked("AVTO3MButton") || scene.Unlocked("RuchnoiButton"));
    }

    [Fact]
    public void WrongFieldOrBusyPortStartsNoServer()
    {
        TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
        busy.Start();
        try
        {
            // An empty port and a port already held by another listener must both leave the menu
            // as it was, with no server.
            foreach (string port in new[] { "", ((IPEndPoint)busy.LocalEndpoint).Port.ToString() })
            {
                Scene scene = Play.Serve(port);
                Assert.False(Network.isServer);
                Assert.False(scene.Shown("ServerCon") || scene.Shown("FonStartServer") || scene.Unlocked("StartButton"));
                Assert.True(scene.Unlocked("StartServerButton") && scene.Find("Port").GetComponent<InputField>().interactable);
            }
        }
        finally
        {
            // The blocking listener is stopped even when an assertion fails, so its port is freed.
            busy.Stop();
        }
    }

    [Fact]
    public void IndicatorFollowsTheClient()
    {
        Scene scene = Play.Serve(out int port);
        TcpClient client = new TcpClient("127.0.0.1", port);
        // Five frames let the loop accept the client and show the indicator; after the client
        // closes, the next polls drop it and hide the indicator.
        Play.Seconds(0.1f);
        Assert.True(scene.Shown("ClientConnected"));
        client.Close();
        Play.Seconds(0.1f);
        Assert.False(scene.Shown("ClientConnected"));

        using TcpClient again = new TcpClient("127.0.0.1", port);
        Play.Seconds(0.1f);
        // Leaving for the menu hides the indicator even while a client is still connected.
        scene.Click("ForMenuServer");
        Assert.False(scene.Shown("ClientConnected"));
    }

    [Fact]
    public void ClientReadsTelemetryEveryFrame()
    {
        Scene scene = Play.Launch(out int port);
        new TcpClient("127.0.0.1", port).Close(); // a client that came and went adds no second copy of each line
        Play.Press(0.2f, KeyCode.Period);
        Play.Seconds(0.1f);
        using TcpClient client = new TcpClient("127.0.0.1", port);
        // The client is accepted at the start of the first of these two frames, before the scripts
        // send, so it receives both frames' lines.
        Play.Seconds(0.04f);
        float rotation = scene.Craft.GetComponent<Rigidbody2D>().rotation;
        Assert.True(rotation < 0);
        StreamReader reader = new StreamReader(client.GetStream());
        string position = null;
        // Each frame sends four lines in a fixed order: position, altitude 50, the rotation with
        // its negated integer part (e.g. -10 gives "10"), then parachute state 0.
        for (int frame = 0; frame < 2; frame++)
        {
            position = reader.ReadLine();
            Assert.Equal("RPCSendVisota\t50", reader.ReadLine());
            Assert.Equal("RPCSendAngle\t" + rotation + "\t" + (int)-rotation, reader.ReadLine());
            Assert.Equal("RPCSendParachute\t0", reader.ReadLine());
        }
        // The position kept is from the last frame sent, so it must match where the craft is now.
        Assert.Equal("RPCSendMessage\t" + scene.Craft.transform.position, position);
    }
}
