// The host's part of the player: plays the scene in real time, about 60 frames a second, and takes
// keys, clicks and typing as commands on standard input, one a line.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    private const string Usage = "commands: hold KEY..., release [KEY...], click HANDLER, type FIELD [TEXT], wait SECONDS, show";

    public static void Main()
    {
        Scene scene = Scene.Load();
        BlockingCollection<string> commands = new BlockingCollection<string>();
        // Reads standard input on its own thread so frames keep running while no line has come; as
        // a background thread it does not hold the process open.
        new Thread(() =>
        {
            for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
            {
                commands.Add(line);
            }
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        double waitUntil = 0;
        // Keeps going until a script asks to quit, or until input has ended, every command has
        // been taken and any wait has run out.
        while (!Application.QuitRequested && (last < waitUntil || !commands.IsCompleted))
        {
            // Takes at most one command a frame, and none before the wait ends: at last = 5.0,
            // wait 2 sets waitUntil to 7.0.
            if (last >= waitUntil && commands.TryTake(out string command))
            {
                waitUntil = Run(scene, command.Split(' ', StringSplitOptions.RemoveEmptyEntries), last);
            }
            // Each frame gets the real time since the one before, about 15 ms of sleep plus the
            // work, not a fixed step.
            Thread.Sleep(15);
            double now = clock.Elapsed.TotalSeconds;
            PlayerLoop.Frame((float)(now - last));
            last = now;
        }
        Network.Disconnect();
    }

    // Carries out one command; gives the time until which the next one waits.
    private static double Run(Scene scene, string[] words, double now)
    {
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "hold":
                    // Keys are held in order, so an unknown name throws ArgumentException from
                    // Enum.Parse after the earlier keys are already held.
                    words.Skip(1).ToList().ForEach(k => Input.Hold(Enum.Parse<KeyCode>(k)));
                    break;
                case "release" when words.Length == 1:
                    Input.ReleaseAll();
                    break;
                case "release":
                    words.Skip(1).ToList().ForEach(k => Input.Release(Enum.Parse<KeyCode>(k)));
                    break;
                case "click":
                    scene.Click(words[1]);
                    break;
                case "type":
                    // The rest of the words are joined with single spaces, so repeated spaces
                    // collapse, and type FIELD alone clears the field.
                    scene.Type(words[1], string.Join(" ", words.Skip(2)));
                    break;
                case "wait":
                    // Gives an absolute time; the invariant culture makes 0.5 read the same
                    // everywhere, and a negative wait is already over.
                    return now + double.Parse(words[1], CultureInfo.InvariantCulture);
                case "show":
                    Console.WriteLine(scene.Show());
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            // Bad input prints the message with the usage and the loop goes on; any other
            // exception leaves Main.
            Console.WriteLine(e.Message + "; " + Usage);
        }
        return now;
    }
}
