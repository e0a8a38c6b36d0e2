/*
 * Drives a server setup menu with Unity's legacy networking. Start fills the port and
 * connection-count fields with defaults, and a mode button unlocks the start-server button.
 * CreateServer reads the fields and starts hosting, and Start1 shows the movable object.
 * StopServer disconnects and returns the inputs, server buttons and movable object to their idle
 * state. The serialized GameObject fields are shared UI handles that each handler switches on or
 * off.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(NetworkView))]
[RequireComponent(typeof(Canvas))]
public class MenuServer : MonoBehaviour {
    [SerializeField]
    GameObject ServerCon;
    [SerializeField]
    GameObject Port;
    [SerializeField]
    GameObject MaxCon;
    [SerializeField]
    GameObject StartServerButton;
    [SerializeField]
    GameObject StopServerButton;
    [SerializeField]
    public GameObject gameObject;
    [SerializeField]
    GameObject gameObject1;
    [SerializeField]
    GameObject StartButton;
    [SerializeField]
    GameObject AVTO3MButton;
    [SerializeField]
    GameObject RuchnoiButton;
    [SerializeField]
    GameObject FonStartServer;


    /// <summary>
    /// Passed as the NAT flag to InitializeServer, so the server starts without NAT punchthrough.
    /// </summary>
    private const bool USE_NAT = false;
    /// <summary>
    /// These defaults only fill the input fields; CreateServer parses whatever text the fields hold
    /// at click time.
    /// </summary>
    int NETWORK_PORT = 4585;
    int MAX_CONNECTIONS = 20;

    public void CreateServer()
    {
        // ServerCon is shown again only if initialization succeeds; non-numeric field text makes
        // int.Parse throw before InitializeServer runs, leaving ServerCon hidden.
        ServerCon.active = false;
        Network.InitializeServer(int.Parse(MaxCon.GetComponent<InputField>().text)
            , int.Parse(Port.GetComponent<InputField>().text)
            , USE_NAT);
        // The inputs are frozen while serving so the shown port and limit match the running
        // server.
        if (Network.isServer)
        {
            ServerCon.active = true;
            FonStartServer.active = true;
            MaxCon.GetComponent<InputField>().interactable = false;
            Port.GetComponent<InputField>().interactable = false;
            StopServerButton.GetComponent<Button>().interactable = true;
            StartButton.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// StartButton stays disabled until the next successful CreateServer re-enables it.
    /// </summary>
    public void Start1()
    {
        StartButton.GetComponent<Button>().interactable = false;
        gameObject.SetActive(true);
    }

    public void StopServer()
    {
        Network.Disconnect();
        // The object is reset under DotMove control before being hidden, so the next Start1 shows
        // it in its starting state.
        gameObject.transform.localPosition = new Vector2(0f, 0f);
        gameObject.GetComponent<DotMove>().enabled = true;
        gameObject.GetComponent<DotMoveKlava>().enabled = false;
        ServerCon.active = false;
        FonStartServer.active = false;
        MaxCon.GetComponent<InputField>().interactable = true;
        Port.GetComponent<InputField>().interactable = true;
        StartServerButton.GetComponent<Button>().interactable = true;
        StartButton.GetComponent<Button>().interactable = false;
        StopServerButton.GetComponent<Button>().interactable = false;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Avto and Ruchnoi have the same effect here: either one locks both choice buttons and unlocks
    /// the start-server button.
    /// </summary>
    public void Avto()
    {
        AVTO3MButton.GetComponent<Button>().interactable = false;
        RuchnoiButton.GetComponent<Button>().interactable = false;
        StartServerButton.GetComponent<Button>().interactable = true;
    }

    public void Ruchnoi()
    {
        AVTO3MButton.GetComponent<Button>().interactable = false;
        RuchnoiButton.GetComponent<Button>().interactable = false;
        StartServerButton.GetComponent<Button>().interactable = true;
    }

    public void CloseWind()
    {
        Application.Quit();
    }

    /// <summary>
    /// Unity calls this once hosting begins, and StopServer re-enables the button.
    /// </summary>
    void OnServerInitialized()
    {
        StartServerButton.GetComponent<Button>().interactable = false;
    }

    void Start()
    {
        Port.GetComponent<InputField>().text = NETWORK_PORT.ToString();
        MaxCon.GetComponent<InputField>().text = MAX_CONNECTIONS.ToString();
    }

    void Update()
    {
        
    }
}
