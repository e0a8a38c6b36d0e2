// The host's part of the scene, which Unity keeps in a scene file: the objects the scripts expect, their fields,
// and the buttons and input fields a user presses and types into.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Load builds every object and wires the scripts; Click, Type and Show then act through Elements,
/// Craft, Model and Canvas.
/// </summary>
public class Scene
{
    /// <summary>
    /// Every instance field a type declares itself, public or not; inherited fields are left out.
    /// </summary>
    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    // Handlers whose button the scripts lock and unlock, and that button.
    private static readonly Dictionary<string, string> LockedButtons = new Dictionary<string, string>
    {
        { "CreateServer", "StartServerButton" },
        { "Start1", "StartButton" },
        { "StopServer", "StopServerButton" },
        { "Avto", "AVTO3MButton" },
        { "Ruchnoi", "RuchnoiButton" },
    };

    // Panel and menu elements, in the order the screen shows them.
    public readonly List<GameObject> Elements = new List<GameObject>();
    public GameObject Craft;
    public GameObject Model;
    public GameObject Canvas;

    public static Scene Load()
    {
        PlayerLoop.Clear();
        Scene scene = new Scene();
        GameObject craft = scene.Craft = new GameObject("Cubesat");
        Rigidbody2D body = craft.AddComponent<Rigidbody2D>();
        DotMove dotMove = craft.AddComponent<DotMove>();
        DotMoveKlava klava = craft.AddComponent<DotMoveKlava>();
        // The craft starts inactive with keyboard control off, so Show reports Cubesat: off until
        // a script turns it on.
        klava.enabled = false;
        craft.SetActive(false);
        // Corners of a square with 60-unit sides, in order.
        dotMove.Waypoints = new[] { Point(0f, 0f), Point(0f, 60f), Point(60f, 60f), Point(60f, 0f) };
        dotMove.ControlObject = craft;

        scene.Model = new GameObject("Model");
        scene.Model.AddComponent<Animator>();
        AnimKren kren = scene.Model.AddComponent<AnimKren>();
        kren.MetkaBvs = craft;
        // Passes the second and third corners themselves, (0, 60) and (60, 60), so both scripts
        // see the same Transform objects.
        kren.Waypoints = new[] { dotMove.Waypoints[1], dotMove.Waypoints[2] };

        GameObject server = new GameObject("ConnectToUser");
        server.AddComponent<NetworkView>();
        ConnectToUser connect = server.AddComponent<ConnectToUser>();
        connect.player = connect.Player = craft;
        connect.RigidBody = body;
        // Set through reflection, which reaches the field whether or not it is public.
        typeof(ConnectToUser).GetField("time", Fields).SetValue(connect, 11400f);
        klava.Player = server;

        scene.Canvas = new GameObject("Canvas");
        scene.Canvas.AddComponent<Canvas>();
        scene.Canvas.AddComponent<NetworkView>();
        MenuServer menu = scene.Canvas.AddComponent<MenuServer>();
        PlayerConnectionToggle toggle = scene.Canvas.AddComponent<PlayerConnectionToggle>();
        menu.gameObject = craft;
        // Creates the ClientConnected element here, before the loop below, so it comes first in
        // Elements and on the screen.
        typeof(PlayerConnectionToggle).GetField("gameObject", Fields).SetValue(toggle, scene.Element("ClientConnected"));

        // Fills each still-null field declared on these three scripts with the element named after
        // it: a GameObject field gets the element, a Text field its Text component, other types
        // nothing; scripts with same-named fields share one element.
        foreach (MonoBehaviour script in new MonoBehaviour[] { connect, klava, menu })
        {
            foreach (FieldInfo field in script.GetType().GetFields(Fields))
            {
                // Fields already set, such as player and Player above, and the two named here are
                // skipped.
                if (field.GetValue(script) != null || field.Name == "VisotaPoleta" || field.Name == "gameObject1")
                {
                    continue;
                }
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(script, scene.Element(field.Name));
                }
                else if (field.FieldType == typeof(Text))
                {
                    field.SetValue(script, scene.Element(field.Name).GetComponent<Text>());
                }
            }
        }
        foreach (string name in new[] { "ClientConnected", "ServerCon", "FonStartServer" })
        {
            scene.Find(name).SetActive(false);
        }
        // These buttons start locked, so their handlers in LockedButtons are ignored until a
        // script makes them interactable.
        foreach (string name in new[] { "StartServerButton", "StartButton", "StopServerButton" })
        {
            scene.Find(name).GetComponent<Button>().interactable = false;
        }
        return scene;
    }

    public GameObject Find(string name)
    {
        return Elements.Find(e => e.name == name);
    }

    // Presses the button wired to that handler; a button the code locked ignores it.
    public void Click(string handler)
    {
        // Handlers without an entry in LockedButtons always go through; click CreateServer does
        // nothing while StartServerButton is not interactable.
        if (LockedButtons.TryGetValue(handler, out string button) && !Find(button).GetComponent<Button>().interactable)
        {
            return;
        }
        // The handler goes to the craft when DotMoveKlava declares a public instance method of
        // that name, and otherwise to the Canvas and its scripts.
        bool onCraft = typeof(DotMoveKlava).GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null;
        (onCraft ? Craft : Canvas).SendMessage(handler);
    }

    // Types into an input field; a locked one ignores it.
    public void Type(string field, string text)
    {
        // An unknown name throws ArgumentException, which Run prints with the usage; every element
        // has an InputField, since Element adds one.
        InputField input = (Find(field) ?? throw new ArgumentException("no input field " + field)).GetComponent<InputField>();
        if (input.interactable)
        {
            input.text = text;
        }
    }

    public string Show()
    {
        StringBuilder screen = new StringBuilder();
        // Only active elements, in Elements order; a line such as StartButton: Start (off) shows
        // the input text if any, else the label, then (red) for red text and (off) when the input
        // or button is locked.
        foreach (GameObject element in Elements.Where(e => e.active))
        {
            InputField input = element.GetComponent<InputField>();
            Text label = element.GetComponent<Text>();
            screen.Append(element.name).Append(": ").Append(input.text.Length > 0 ? input.text : label.text);
            screen.Append(label.color == Color.red ? " (red)" : string.Empty);
            screen.AppendLine(input.interactable && element.GetComponent<Button>().interactable ? string.Empty : " (off)");
        }
        screen.AppendLine("Cubesat: " + (Craft.active ? "on" : "off") + ", position " + Craft.transform.position
            + ", rotation " + Craft.GetComponent<Rigidbody2D>().rotation);
        Animator animator = Model.GetComponent<Animator>();
        return screen.Append("Model: isVpravo " + animator.GetBool("isVpravo") + ", isVlevo " + animator.GetBool("isVlevo")).ToString();
    }

    /// <summary>
    /// Finds the element or makes one with an InputField, white Text and a Button, appended so
    /// creation order is screen order.
    /// </summary>
    private GameObject Element(string name)
    {
        GameObject element = Find(name);
        if (element == null)
        {
            element = new GameObject(name);
            element.AddComponent<InputField>();
            element.AddComponent<Text>().color = Color.white;
            element.AddComponent<Button>();
            Elements.Add(element);
        }
        return element;
    }

    private static Transform Point(float x, float y)
    {
        Transform point = new GameObject("Waypoint").transform;
        point.position = new Vector3(x, y, 0f);
        return point;
    }
}
