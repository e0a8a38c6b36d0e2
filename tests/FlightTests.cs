using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests
{
    [Fact]
    public void PanelShowsTheFlightAndResetsWhenStopped()
    {
        Scene scene = Play.Launch(out _);
        // 1.5 s is Math.Round(1.5 / 0.02) = 75 frames, added to the frames Launch already ran, so
        // the clock label reads one whole second.
        Play.Seconds(1.5f);
        Assert.Equal(new[] { "0140", "050", "050", "97", "32,6", "22", "ЭКО", "65", "4400" },
            new[] { "TextVisota", "AbsH", "TextIstinVisota", "Battery", "VOLT", "Temperatur", "EcoGAZ", "GAZ65", "OborotGAZ65" }.Select(scene.Field));
        Assert.Equal("189", scene.Label("ObratnTimer"));
        Assert.Equal("00:00:01", scene.Label("timer"));
        Assert.Equal("0˚", scene.Label("KursText"));
        // A further 60 s moves the clock to 1:01 while ObratnTimer drops by exactly one.
        Play.Seconds(60f);
        Assert.Equal("00:01:01", scene.Label("timer"));
        Assert.Equal("188", scene.Label("ObratnTimer"));

        // Two frames after StopServer are enough for the panel to show СТОП and zero its values,
        // and for Battery to turn red.
        scene.Click("StopServer");
        Play.Seconds(0.04f);
        Assert.Equal(new[] { "СТОП", "0", "0000", "0" }, new[] { "STOPDVIG", "Battery", "TextVisota", "VOLT" }.Select(scene.Field));
        Assert.Equal(Color.red, scene.Find("Battery").GetComponent<Text>().color);
    }

    [Fact]
    public void AutomaticFlightFollowsTheRoute()
    {
        Scene scene = Play.Launch(out _);
        // 650 frames of automatic flight must end at a height of 60 within 0.2, a little to the
        // right of the start, with a negative rotation between -90 and -30.
        Play.Seconds(13f);
        Vector3 position = scene.Craft.transform.position;
        Assert.Equal(60f, position.y, 0.2f);
        Assert.InRange(position.x, 1f, 10f);
        Assert.InRange(scene.Craft.GetComponent<Rigidbody2D>().rotation, -90f, -30f);

        // Q switches to manual flight by disabling DotMove, and A switches back, restoring the
        // automatic indicators and hiding the manual ones.
        Play.Press(0.1f, KeyCode.Q);
        Assert.False(scene.Craft.GetComponent<DotMove>().enabled);
        Play.Press(0.04f, KeyCode.A);
        Assert.True(scene.Craft.GetComponent<DotMove>().enabled);
        Assert.False(scene.Craft.GetComponent<DotMoveKlava>().enabled);
        Assert.True(scene.Shown("EcoGAZ") && scene.Shown("GAZ65") && scene.Shown("AVTO3m"));
        Assert.False(scene.Shown("GAZ85") || scene.Shown("Ruchnoi"));
    }

    [Fact]
    public void ManualFlightTurnsAndSetsTheThrottle()
    {
        Scene scene = Play.Launch(out _);
        Input.Hold(KeyCode.Q);
        HashSet<string> speeds = new HashSet<string>();
        // Q is held for all 200 frames (4 s) while SpeedHZ is sampled each frame; Range(85, 31) is
        // 85..115, so every sampled speed must stay in that band, and the last one must reach 115.
        for (int frame = 0; frame < 200; frame++)
        {
            Play.Seconds(0.02f);
            speeds.Add(scene.Field("SpeedHZ"));
        }
        Input.ReleaseAll();
        Assert.True(scene.Craft.GetComponent<DotMoveKlava>().enabled && !scene.Craft.GetComponent<DotMove>().enabled);
        Assert.True(scene.Shown("Ruchnoi") && !scene.Shown("AVTO3m"));
        Assert.Equal(new[] { "85", "9300" }, new[] { "GAZ85", "OborotGAZ85" }.Select(scene.Field));
        Assert.Subset(speeds, Enumerable.Range(85, 31).Select(z => z.ToString()).ToHashSet());
        Assert.Equal("115", scene.Field("SpeedHZ"));

        // W for two frames selects the 75 throttle and E the economy one; 4 s later the speed has
        // settled at 84.
        Play.Press(0.04f, KeyCode.W);
        Assert.Equal(new[] { "75", "7600" }, new[] { "GAZ75", "OborotGAZ75" }.Select(scene.Field));
        Play.Press(0.04f, KeyCode.E);
        Assert.Equal(new[] { "ЭКО", "65", "4400" }, new[] { "EcoGAZ", "GAZ65", "OborotGAZ65" }.Select(scene.Field));
        Play.Seconds(4f);
        Assert.Equal("84", scene.Field("SpeedHZ"));

        Rigidbody2D body = scene.Craft.GetComponent<Rigidbody2D>();
        float start = body.rotation;
        // Ten frames of Period turn by -10, that is 1 degree a frame; with LeftShift the same ten
        // frames turn only 5, and ten frames of Comma turn +10, ending at start - 5.
        Play.Press(0.2f, KeyCode.Period);
        Assert.Equal(start - 10f, body.rotation);
        Play.Press(0.2f, KeyCode.Period, KeyCode.LeftShift);
        Assert.Equal(start - 15f, body.rotation);
        Play.Press(0.2f, KeyCode.Comma);
        Assert.Equal(start - 5f, body.rotation);
        Vector3 position = scene.Craft.transform.position;
        Play.Seconds(1f);
        // The heading label shows the integer part of the negated rotation, e.g. start -30 gives
        // rotation -35 and "35˚".
        Assert.Equal((int)(5f - start) + "˚", scene.Label("KursText"));
        // One second is 50 frames and the craft must cover 5 units within 0.05, so about 0.1 unit
        // a frame at this throttle.
        Assert.Equal(5f, Vector3.Distance(position, scene.Craft.transform.position), 0.05f);
    }

    [Fact]
    public void AltitudeModeClimbsAndDescends()
    {
        Scene scene = Play.Launch(out _);
        // The altitude is read from ConnectToUser on the object the manual script calls Player.
        ConnectToUser connect = scene.Craft.GetComponent<DotMoveKlava>().Player.GetComponent<ConnectToUser>();
        // Alpha2 sets a target of 100; after 10 s the height is near 53 and after 200 more it is
        // within 0.03 below 100, never above it.
        Play.Press(0.2f, KeyCode.Alpha2);
        Assert.Equal("0100", scene.Field("TextVisota2"));
        Play.Seconds(10f);
        Assert.InRange(float.Parse(connect.visotapoleta), 52.5f, 53.5f);
        Play.Seconds(200f);
        Assert.InRange(float.Parse(connect.visotapoleta), 99.97f, 100f);
        // AbsH shows "0" before the integer part of the height, e.g. 99.98 gives "099".
        Assert.Equal("0" + (int)float.Parse(connect.visotapoleta), scene.Field("AbsH"));

        // A single frame of Alpha1 is enough to pick the 50 target, and 210 s later the height is
        // at most 0.03 above 50.
        Play.Press(0.02f, KeyCode.Alpha1);
        Assert.Equal("050", scene.Field("TextVisota2"));
        Play.Seconds(210f);
        Assert.InRange(float.Parse(connect.visotapoleta), 50f, 50.03f);
    }

    [Fact]
    public void WindButtonsStayWithinLimitsAndSetTheDrift()
    {
        Scene scene = Play.Launch(out _);
        Play.Press(0.04f, KeyCode.Period);
        Play.Seconds(0.1f);
        DotMoveKlava klava = scene.Craft.GetComponent<DotMoveKlava>();
        Text force = scene.Find("SilaVetra").GetComponent<Text>();
        Text angle = scene.Find("UgolVetraText").GetComponent<Text>();
        Assert.Equal("84", scene.Field("SpeedHZ"));
        // The wind angle moves 5 degrees a click: 72 clicks reach 360 and the 73rd is held there,
        // then 54 down clicks give 360 - 270 = 90.
        for (int click = 0; click < 73; click++)
        {
            scene.Click("ButtonUpUgolVetra");
        }
        Assert.Equal(("360", 360f), (angle.text, klava.UgolVetra));
        for (int click = 0; click < 54; click++)
        {
            scene.Click("ButtonDownUgolVetra");
        }
        Assert.Equal("90", angle.text);
        // 16 up clicks leave the wind force at 15, the value the test expects as its top.
        scene.Click("ButtonUpSilaVetra");
        Play.Seconds(0.1f);
        for (int click = 0; click < 15; click++)
        {
            scene.Click("ButtonUpSilaVetra");
        }
        Assert.Equal(("15", 15f), (force.text, klava.SpeedVeter));
        // With wind, the drift direction is non-zero and the body's rotation is set to its
        // negation.
        Assert.NotEqual(0f, klava.NapravlenieResultPoleta);
        Assert.Equal(-klava.NapravlenieResultPoleta, scene.Craft.GetComponent<Rigidbody2D>().rotation);
        Play.Seconds(0.1f);
        Assert.NotEqual("84", scene.Field("SpeedHZ"));
        // The drift heads the craft along the sum of its own velocity and the wind's.
        double heading = klava.UgolPoleta * Math.PI / 180, wind = klava.UgolVetra * Math.PI / 180;
        double east = klava.RealSpeed * Math.Sin(heading) + klava.SpeedVeter * Math.Sin(wind);
        double north = klava.RealSpeed * Math.Cos(heading) + klava.SpeedVeter * Math.Cos(wind);
        // The drift must agree with the sum of the two velocity vectors to within 0.01 degrees.
        Assert.Equal(Math.Atan2(east, north) * 180 / Math.PI, klava.NapravlenieResultPoleta, 0.01);
        // 20 down clicks of each button would pass below zero (90 - 100 = -10 for the angle), so
        // both values must stop at 0.
        for (int click = 0; click < 20; click++)
        {
            scene.Click("ButtonDownSilaVetra");
            scene.Click("ButtonDownUgolVetra");
        }
        Assert.Equal(("0", 0f, "0", 0f), (force.text, klava.SpeedVeter, angle.text, klava.UgolVetra));
    }

    [Fact]
    public void ParachuteProgramStopsTheCraft()
    {
        // The client connects before the parachute program so that its state changes arrive in the
        // lines it reads.
        Scene scene = Play.Launch(out int port);
        using TcpClient client = new TcpClient("127.0.0.1", port);
        // Shift+F5 stops both movement scripts and shows ПАРАШЮТ; choosing a height with Alpha3
        // and pressing A afterwards must not restart automatic flight.
        Play.Press(0.04f, KeyCode.LeftShift, KeyCode.F5);
        Assert.False(scene.Craft.GetComponent<DotMove>().enabled || scene.Craft.GetComponent<DotMoveKlava>().enabled);
        Assert.Equal("ПАРАШЮТ", scene.Field("Parachut"));
        Play.Press(0.04f, KeyCode.Alpha3);
        Play.Press(0.04f, KeyCode.A);
        Assert.Equal("0050", scene.Field("TextVisota2"));
        Assert.False(scene.Craft.GetComponent<DotMove>().enabled);

        // Shift+Quote lights ЭБЛК and Shift+Ctrl+RightBracket lights ОТЦЕП, both in red.
        Play.Press(0.04f, KeyCode.LeftShift, KeyCode.Quote);
        Assert.Equal(("ЭБЛК", Color.red), (scene.Field("EBLK"), scene.Find("EBLK").GetComponent<Text>().color));
        Play.Press(0.04f, KeyCode.LeftShift, KeyCode.LeftControl, KeyCode.RightBracket);
        Assert.Equal(("ОТЦЕП", Color.red), (scene.Field("Otcep"), scene.Find("Otcep").GetComponent<Text>().color));

        StreamReader reader = new StreamReader(client.GetStream());
        List<string> states = new List<string>();
        // Each frame sends four lines, so 40 lines cover ten frames; parachute states are kept
        // once each in the order first seen, and must pass through 0, 1 and 4.
        for (int line = 0; line < 4 * 10; line++)
        {
            string[] words = reader.ReadLine().Split('\t');
            if (words[0] == "RPCSendParachute" && !states.Contains(words[1]))
            {
                states.Add(words[1]);
            }
        }
        Assert.Equal(new[] { "0", "1", "4" }, states);
    }

    [Fact]
    public void BankFollowsTheTurnKeysAndTurnPoints()
    {
        Scene scene = Play.Launch(out _);
        Animator model = scene.Model.GetComponent<Animator>();
        // Period banks the model right, Comma left, and two frames with no key clear both flags.
        Play.Press(0.04f, KeyCode.Period);
        Assert.True(model.GetBool("isVpravo") && !model.GetBool("isVlevo"));
        Play.Press(0.04f, KeyCode.Comma);
        Assert.True(model.GetBool("isVlevo") && !model.GetBool("isVpravo"));
        Play.Seconds(0.04f);
        Assert.False(model.GetBool("isVlevo") || model.GetBool("isVpravo"));

        // A second fresh scene flies automatically for 11 s and must be banking right by then,
        // with no key held.
        scene = Play.Launch(out _);
        model = scene.Model.GetComponent<Animator>();
        Play.Seconds(11f);
        Assert.True(model.GetBool("isVpravo") && !model.GetBool("isVlevo"));
    }
}
