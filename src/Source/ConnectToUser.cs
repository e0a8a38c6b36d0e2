/*
 * Drives a flight-instrument display for a player object and sends its telemetry over Unity's
 * legacy networking. Update runs every frame. While Player is active it fills the instrument
 * fields with live values and reads the keyboard for thrust and height modes. Otherwise it resets
 * every field and counter to a pre-launch state. Each frame it also starts new NaborVisota and
 * Parachute coroutines, which ramp the height and speed readouts and set the parachute flags in
 * the shared fields Altitude, visotapoleta, speedHzValue, stopvse and parachut. Once a client
 * connects, NextPos reads those fields and sends them to all peers every frame through the RPC
 * methods at the end of the class.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Expects a NetworkView on this object, and on Player a Rigidbody2D plus DotMove and DotMoveKlava
/// components. Awake, Update and the coroutines fetch these with GetComponent and use them without
/// null checks.
/// </summary>
public class ConnectToUser : MonoBehaviour
{
    /// <summary>
    /// Read only by NextPos as the source of the sent position. Player, further down, is a separate
    /// reference used for the activity checks, the heading and the movement components.
    /// </summary>
    [SerializeField]
    public GameObject player;

    [SerializeField]
    GameObject VisotaPoleta;

    [SerializeField]
    public GameObject StartPolet;

    /// <summary>
    /// Receives visotapoleta plus 90, as a whole number with a "0" prefix, while Player is active,
    /// and "0000" on reset.
    /// </summary>
    [SerializeField]
    public GameObject TextVisota;

    /// <summary>
    /// Gets the same whole-number height as AbsH while active, but "000" rather than "0000" on
    /// reset.
    /// </summary>
    [SerializeField]
    public GameObject TextIstinVisota;

    [SerializeField]
    public GameObject Player;

    /// <summary>
    /// Shown only while Player is active; the reset branch hides it again.
    /// </summary>
    [SerializeField]
    public GameObject SensorPanel;

    [SerializeField]
    public GameObject AbsH;

    [SerializeField]
    public GameObject Battery;

    [SerializeField]
    public GameObject VOLT;

    [SerializeField]
    public GameObject Temperatur;

    [SerializeField]
    public GameObject STOPDVIG;

    /// <summary>
    /// Holds the height-mode label typed by keys 1 to 7 (for example "0150" for key 3) and "0050"
    /// on reset. It is only text: Altitude is ramped separately by NaborVisota.
    /// </summary>
    [SerializeField]
    public GameObject TextVisota2;

    /// <summary>
    /// One of these three mode labels is active at a time. Q selects PolnGAZ, W selects SrednGAZ,
    /// and E or A select EcoGAZ.
    /// </summary>
    [SerializeField]
    public GameObject PolnGAZ;

    [SerializeField]
    public GameObject SrednGAZ;

    [SerializeField]
    public GameObject EcoGAZ;

    /// <summary>
    /// Whichever of GAZ85, GAZ75 or GAZ65 is active picks the speed ramp in NaborVisota: 85 ramps
    /// SpeedHZ up to 115, 75 ramps it to 105, and 65 ramps it down to 85.
    /// </summary>
    [SerializeField]
    public GameObject GAZ85;

    [SerializeField]
    public GameObject GAZ75;

    [SerializeField]
    public GameObject GAZ65;

    /// <summary>
    /// Rev readouts for the three modes. The 85 field gets "9300" from Q, the 75 field gets "7600"
    /// from W, and the 65 field gets "4400" from Update every active frame.
    /// </summary>
    [SerializeField]
    public GameObject OborotGAZ85;

    [SerializeField]
    public GameObject OborotGAZ75;

    [SerializeField]
    public GameObject OborotGAZ65;

    /// <summary>
    /// PovorotGaz1 and PovorotGaz2 are the images shown in the reset state. Their _65, _75 and _85
    /// variants (and PovorotGaz65/75/85 for the first gauge) replace them when the matching thrust
    /// mode is chosen.
    /// </summary>
    [SerializeField]
    public GameObject PovorotGaz1;

    [SerializeField]
    public GameObject PovorotGaz65;

    [SerializeField]
    public GameObject PovorotGaz75;

    [SerializeField]
    public GameObject PovorotGaz85;

    [SerializeField]
    public GameObject PovorotGaz2;

    [SerializeField]
    public GameObject PovorotGaz2_65;

    [SerializeField]
    public GameObject PovorotGaz2_75;

    [SerializeField]
    public GameObject PovorotGaz2_85;

    /// <summary>
    /// Shows speedHzValue minus 20 when Update's eco branch runs, for example "65" for 85. SpeedHZ
    /// shows speedHzValue itself, or the current step of a running ramp.
    /// </summary>
    [SerializeField]
    public GameObject Speed;

    [SerializeField]
    public GameObject SpeedHZ;

    [SerializeField]
    public GameObject Ruchnoi;

    [SerializeField]
    public GameObject AVTO3m;

    [SerializeField]
    public GameObject Parachut;

    /// <summary>
    /// Polzunok1 and Polzunok2 are shown in the reset state, while Polzunok3 and Polzunok4 are
    /// shown while Player is active.
    /// </summary>
    [SerializeField]
    public GameObject Polzunok1;

    [SerializeField]
    public GameObject Polzunok2;

    [SerializeField]
    public GameObject Polzunok3;

    [SerializeField]
    public GameObject Polzunok4;

    /// <summary>
    /// Hidden every frame while Player is active; in the reset state only its text is rewritten.
    /// </summary>
    [SerializeField]
    public GameObject ZapasVremeni;

    /// <summary>
    /// EBLK and Otcep are white after reset. The Parachute key combinations turn them red.
    /// </summary>
    [SerializeField]
    public GameObject EBLK;

    [SerializeField]
    public GameObject Otcep;

    [SerializeField]
    public GameObject BlueModel;

    [SerializeField]
    public Text KursText;

    /// <summary>
    /// Heading in degrees, kept in the range 0 to 360 by Update. NextPos also sends it, truncated
    /// to an integer.
    /// </summary>
    public float AngleKurs;

    /// <summary>
    /// Countdown length in seconds, copied into _timeLeft by Start. The reset branch overwrites it
    /// with 11400.
    /// </summary>
    [SerializeField]
    private float time;

    [SerializeField]
    private Text ObratnTimer;

    /// <summary>
    /// Remaining countdown seconds. StartTimer decreases it, and the reset branch holds it at
    /// 11400.
    /// </summary>
    private float _timeLeft;
    /// <summary>
    /// Elapsed seconds while Player is active. Update formats it as hh:mm:ss, and the reset branch
    /// sets it back to 0.
    /// </summary>
    public float startTime;
    public Text timer;
    public Rigidbody2D RigidBody;

    /// <summary>
    /// Current height as text. NaborVisota writes it from Altitude.ToString, Update parses it for
    /// the height fields, and NextPos sends it unchanged.
    /// </summary>
    public string visotapoleta = "50";
    /// <summary>
    /// Mode flag: 1 is normal and 2 is set by Shift+F5 in Parachute. While it is 2, the height
    /// keys, the A key and the switch to manual are all ignored. Only the reset branch sets it back
    /// to 1.
    /// </summary>
    private int stopvse = 1;
    /// <summary>
    /// Speed ramp state. It holds 85 or 86 for the low state, 105 for the middle and 115 for the
    /// high. NaborVisota compares it to decide which ramp, if any, to run.
    /// </summary>
    private int speedHzValue = 85;
    /// <summary>
    /// Flag string sent by NextPos. It is "0" after reset or while Player is inactive, "1" after
    /// Shift+F5, and "4" after the Otcep combination.
    /// </summary>
    private string parachut = "0";
    string remoteServer = "127.0.0.1";

    const int NETWORK_PORT = 4585;
    const bool USE_NAT = false;

    int playerCount;

    /// <summary>
    /// Read by Parachute as an extra condition on the EBLK key combination.
    /// </summary>
    bool Quote = false;
    /// <summary>
    /// Keeps OnPlayerConnected from starting more than one NextPos loop.
    /// </summary>
    bool NextPosStarted = false;
    /// <summary>
    /// Numeric height that NaborVisota ramps in steps of 0.03. Its mode windows are centred on 50,
    /// 100, 150, 200, 250, 300 and 600.
    /// </summary>
    public float Altitude = 50;

    /// <summary>
    /// Started once from Start. Each frame it subtracts the frame time from _timeLeft and refreshes
    /// ObratnTimer, and it ends once _timeLeft reaches 0 or below.
    /// </summary>
    IEnumerator StartTimer() // Coroutine Timer
    {
        while (_timeLeft > 0)
        {
            _timeLeft -= Time.deltaTime;
            UpdateTimeText();
            yield return null;
        }
    }

    public int PlayersCount
    {
        get { return playerCount; }
    }

    /// <summary>
    /// Called by legacy networking for each connecting client. Only the first call starts NextPos,
    /// since that loop broadcasts with RPCMode.All and so serves every client; later calls just
    /// log.
    /// </summary>
    [System.Obsolete]
    void OnPlayerConnected(NetworkPlayer player)
    {
        Debug.Log("Сервер подключен к пользователю");
        if (NextPosStarted == false) // Одна корутина телеметрии на всех пользователей
        {
            NextPosStarted = true;
            StartCoroutine(NextPos());
        }
    }

    /// <summary>
    /// With this script observed and state synchronisation off, the NetworkView serialises nothing
    /// by itself. All data leaves through the explicit RPC calls in NextPos, which use this same
    /// NetworkView.
    /// </summary>
    void Awake()
    {
        GetComponent<NetworkView>().observed = this;
        GetComponent<NetworkView>().stateSynchronization = NetworkStateSynchronization.Off;
    }

    /// <summary>
    /// _timeLeft must be set from time before StartTimer begins. Otherwise the loop condition sees
    /// 0 and the coroutine ends at once.
    /// </summary>
    void Start()
    {
        visotapoleta = "50";
        parachut = "0";

        // Запуск корутины Update Timer
        _timeLeft = time;
        StartCoroutine(StartTimer());
    }

    /// <summary>
    /// Writes only while Player is active and shows whole minutes only. For example, 11400 seconds
    /// floors to 190 and prints "190", and 299 seconds floors to 4 and prints "04".
    /// </summary>
    void UpdateTimeText()
    {
        if (Player.active == true)
        {
            // The last frame's subtraction can take _timeLeft below zero, so it is clamped before
            // display to avoid a negative minute count.
            if (_timeLeft < 0)
            {
                _timeLeft = 0;
            }
            float minutes = Mathf.FloorToInt(_timeLeft / 60);
            ObratnTimer.text = string.Format("{0:00}", minutes);
        }
    }

    /// <summary>
    /// Runs every frame and branches on Player.active. The active branch shows live values and
    /// reads the mode keys, and the inactive branch restores every field to its pre-launch value.
    /// </summary>
    void Update()
    {
        // New instances start every frame. Each runs up to its first yield inside StartCoroutine,
        // so its key checks, including GetKeyDown, see this frame's input. Instances that yield in
        // a ramp keep running over later frames alongside the newer ones.
        StartCoroutine(Parachute()); // Кордину проверки управления кубсатом
        StartCoroutine(NaborVisota()); // Кордину проверки управления кубсатом

        if (Player.active == true)
        {
            ZapasVremeni.SetActive(false); // Скрываем поле вывода информации "Запас времений для функционировний КА"

            // Example: a startTime of 3725 seconds gives hours 1, minutes 2 and seconds 5, which
            // prints as "01:02:05". Hours wrap after 24.
            startTime += Time.deltaTime;
            int seconds = (int)(startTime % 60);
            int minutes = (int)(startTime / 60) % 60;
            int hours = (int)(startTime / 3600) % 24;
            string result = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
            timer.text = result; // Поле таймера

            BlueModel.SetActive(true);

            double heightOverPoint = Convert.ToDouble(visotapoleta) + 90;
            heightOverPoint = (int)heightOverPoint;
            TextVisota.GetComponent<InputField>().text = "0" + heightOverPoint.ToString(); // Высота полета над НП

            // With visotapoleta at "50", this gives "050" in both AbsH and TextIstinVisota.
            double absHeight = Convert.ToDouble(visotapoleta);
            absHeight = (int)absHeight;
            AbsH.GetComponent<InputField>().text = "0" + absHeight.ToString(); // Абсолютчно Анерои высоты

            TextIstinVisota.GetComponent<InputField>().text = "0" + absHeight.ToString(); // Истина Высоты

            SensorPanel.SetActive(true); // Круг Перегрузок

            // Fixed values rewritten every active frame. The reset branch writes "0" and red text
            // into the same fields, so both branches must set colour and alignment.
            Battery.GetComponent<InputField>().text = "97"; // Напряженность АКБ
            Battery.GetComponent<Text>().color = Color.white;
            Battery.GetComponent<Text>().alignment = TextAnchor.MiddleRight;

            VOLT.GetComponent<InputField>().text = "32,6"; // Напряженность вольта
            VOLT.GetComponent<Text>().color = Color.white;

            Temperatur.GetComponent<InputField>().text = "22"; // Температурный режим

            STOPDVIG.GetComponent<InputField>().text = string.Empty; // Меню "Выключение двигателя-похет"

            Polzunok1.SetActive(false); // Кнопки Помощников в управлении
            Polzunok2.SetActive(false);
            Polzunok3.SetActive(true); 
            Polzunok4.SetActive(true);

            ZapasVremeni.GetComponent<InputField>().text = "0"; // Меню "Запас времени"

            EcoGAZ.GetComponent<InputField>().text = "ЭКО";
            // Rewritten every active frame, which is why the E key branch below only toggles
            // visibility and sets no text for the 65 fields.
            GAZ65.GetComponent<InputField>().text = "65";
            OborotGAZ65.GetComponent<InputField>().text = "4400"; // Меню режимов АУД

            //Получение Системы координат ДИСК с Unity и расчет угла в градусах приближенный к магнитному
            AngleKurs = Player.GetComponent<Rigidbody2D>().rotation;
            AngleKurs = Math.Abs(AngleKurs);

            if (Player.GetComponent<Rigidbody2D>().rotation > 0)
            {
                AngleKurs = 360 - Player.GetComponent<Rigidbody2D>().rotation;
            }

            // Brings values from multi-turn rotations back into range. Example: a rotation of 400
            // gives 360 − 400 = −40, which the second loop raises to 320. A rotation of −400 gives
            // 400, which the first loop lowers to 40.
            while (AngleKurs > 360)
            {
                AngleKurs = AngleKurs - 360;
            }

            while (AngleKurs < 0)
            {
                AngleKurs = AngleKurs + 360;
            }

            // The heading is truncated, not rounded, so 329.7 shows as "329˚".
            KursText.text = ((int)AngleKurs).ToString() + "˚"; // Меню Курс

            // Needs speedHzValue to be exactly 85, which holds from reset until a GAZ85 or GAZ75
            // ramp runs. Ramps down end at 86, so this branch then stops writing Speed and
            // SpeedHZ. Example: a value of 85 gives SpeedHZ "85" and Speed "65".
            if (Player.active == true && EcoGAZ.active == true && speedHzValue == 85 && Player.GetComponent<DotMove>().enabled == true)
            {
                PovorotGaz1.SetActive(false);
                PovorotGaz65.SetActive(true);
                PovorotGaz2.SetActive(false);
                PovorotGaz2_65.SetActive(true); // Смена картинки датчика на тяговооруженности в ЭКО режиме

                SpeedHZ.GetComponent<InputField>().text = speedHzValue.ToString(); //Скорость Функций Приборов
                Speed.GetComponent<InputField>().text = (speedHzValue - 20).ToString(); //Скорость Функций Приборов
            }

            // Manual mode is signalled by DotMoveKlava being enabled. When stopvse is 1,
            // NaborVisota switches Player to DotMoveKlava on Q, W or E, so holding one of those
            // keys both enters manual mode and selects the thrust mode here.
            if (Player.GetComponent<DotMoveKlava>().enabled == true) // Выводим фразу РУЧНОИ на экран
            {
                Ruchnoi.SetActive(true);

                // GetKey reapplies the mode on every frame the key is held. Because of the else-if
                // order, Q wins over W and W wins over E when several are held.
                if (Input.GetKey(KeyCode.Q)) // Меняем режимы работы от клавиш >>>
                {
                    SrednGAZ.SetActive(false);
                    EcoGAZ.SetActive(false);
                    PolnGAZ.SetActive(true); // Полный газ
                    GAZ75.SetActive(false);
                    GAZ65.SetActive(false);
                    GAZ85.SetActive(true);
                    GAZ85.GetComponent<InputField>().text = "85";
                    OborotGAZ75.SetActive(false);
                    OborotGAZ65.SetActive(false);
                    OborotGAZ85.SetActive(true);
                    OborotGAZ85.GetComponent<InputField>().text = "9300";
                    PovorotGaz1.SetActive(false);
                    PovorotGaz65.SetActive(false);
                    PovorotGaz75.SetActive(false);
                    PovorotGaz85.SetActive(true);
                    PovorotGaz2.SetActive(false);
                    PovorotGaz2_65.SetActive(false);
                    PovorotGaz2_75.SetActive(false);
                    PovorotGaz2_85.SetActive(true);
                }

                else if (Input.GetKey(KeyCode.W)) // Меняем режимы работы от клавиш >>>
                {
                    PolnGAZ.SetActive(false);
                    EcoGAZ.SetActive(false);
                    SrednGAZ.SetActive(true); // Средний газ
                    GAZ65.SetActive(false);
                    GAZ85.SetActive(false);
                    GAZ75.SetActive(true);
                    GAZ75.GetComponent<InputField>().text = "75";
                    OborotGAZ65.SetActive(false);
                    OborotGAZ85.SetActive(false);
                    OborotGAZ75.SetActive(true);
                    OborotGAZ75.GetComponent<InputField>().text = "7600";
                    PovorotGaz1.SetActive(false);
                    PovorotGaz65.SetActive(false);
                    PovorotGaz75.SetActive(true);
                    PovorotGaz85.SetActive(false);
                    PovorotGaz2.SetActive(false);
                    PovorotGaz2_65.SetActive(false);
                    PovorotGaz2_75.SetActive(true);
                    PovorotGaz2_85.SetActive(false);
                }

                else if (Input.GetKey(KeyCode.E)) // Меняем режимы работы от клавиш >>>
                {
                    PolnGAZ.SetActive(false);
                    SrednGAZ.SetActive(false);
                    EcoGAZ.SetActive(true); // ЭКО газ
                    GAZ75.SetActive(false);
                    GAZ85.SetActive(false);
                    GAZ65.SetActive(true);
                    OborotGAZ75.SetActive(false);
                    OborotGAZ85.SetActive(false);
                    OborotGAZ65.SetActive(true);
                    PovorotGaz1.SetActive(false);
                    PovorotGaz65.SetActive(true);
                    PovorotGaz75.SetActive(false);
                    PovorotGaz85.SetActive(false);
                    PovorotGaz2.SetActive(false);
                    PovorotGaz2_65.SetActive(true);
                    PovorotGaz2_75.SetActive(false);
                    PovorotGaz2_85.SetActive(false);
                }
            }

            else
            {
                Ruchnoi.SetActive(false);
                AVTO3m.SetActive(true);
            }

            // Once Shift+F5 has set stopvse to 2, the height label freezes at its last value.
            if (stopvse != 2) // Запуск кубсата по усовию если не программа ПАРАШУТ
            {
                // Условия выставление ручного режима висоты управлением клавиш
                if (Input.GetKey(KeyCode.Alpha1))
                {
                    TextVisota2.GetComponent<InputField>().text = "050"; // Режим 1
                }
                else if (Input.GetKey(KeyCode.Alpha2))
                {
                    TextVisota2.GetComponent<InputField>().text = "0100"; // Режим 2
                }
                else if (Input.GetKey(KeyCode.Alpha3))
                {
                    TextVisota2.GetComponent<InputField>().text = "0150"; // Режим 3
                }
                else if (Input.GetKey(KeyCode.Alpha4))
                {
                    TextVisota2.GetComponent<InputField>().text = "0200"; // Режим 4
                }
                else if (Input.GetKey(KeyCode.Alpha5))
                {
                    TextVisota2.GetComponent<InputField>().text = "0250"; // Режим 5
                }
                else if (Input.GetKey(KeyCode.Alpha6))
                {
                    TextVisota2.GetComponent<InputField>().text = "0300"; // Режим 6
                }
                else if (Input.GetKey(KeyCode.Alpha7))
                {
                    TextVisota2.GetComponent<InputField>().text = "0600"; // Режим 7
                }
            }

        }

        else // ОБРАТНЫЙ ОТСЧЕТ ДВУХ ЧАСОВ ДО ПУСКА КА
        {
            StopCoroutine(Parachute());
            StopCoroutine(StartTimer());

            stopvse = 1;
            parachut = "0";
            visotapoleta = "50";
            GAZ75.active = false;
            GAZ85.active = false;
            GAZ65.active = true;
            OborotGAZ75.active = false;
            OborotGAZ85.active = false;
            OborotGAZ65.active = true;
            EcoGAZ.active = true;
            speedHzValue = 85;
            // 11400 seconds displays as "190" minutes. Because it is rewritten every inactive
            // frame, the countdown proceeds from 11400 once Player becomes active.
            _timeLeft = 11400;
            time = 11400;
            startTime = 0f;

            BlueModel.SetActive(false);
            PolnGAZ.SetActive(false);
            SrednGAZ.SetActive(false);
            TextVisota.GetComponent<InputField>().text = "0000";
            AbsH.GetComponent<InputField>().text = "0000";
            TextIstinVisota.GetComponent<InputField>().text = "000";
            SensorPanel.SetActive(false);
            Battery.GetComponent<InputField>().text = "0";

            Battery.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
            Battery.GetComponent<Text>().color = Color.red;

            TextVisota2.GetComponent<InputField>().text = "0050";
            EcoGAZ.GetComponent<InputField>().text = string.Empty;
            VOLT.GetComponent<InputField>().text = "0";

            VOLT.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
            VOLT.GetComponent<Text>().color = Color.red;

            GAZ65.GetComponent<InputField>().text = "0";
            GAZ75.GetComponent<InputField>().text = "0";
            GAZ85.GetComponent<InputField>().text = "0";
            OborotGAZ65.GetComponent<InputField>().text = "0";
            OborotGAZ75.GetComponent<InputField>().text = "0";
            OborotGAZ85.GetComponent<InputField>().text = "0";
            Temperatur.GetComponent<InputField>().text = "0";
            STOPDVIG.GetComponent<InputField>().text = "СТОП";
            Speed.GetComponent<InputField>().text = "000";
            SpeedHZ.GetComponent<InputField>().text = "000";
            // Restores the labels that Parachute clears with string.Empty when the parachute
            // program starts.
            Ruchnoi.GetComponent<InputField>().text = "РУЧНОЕ";
            AVTO3m.GetComponent<InputField>().text = "АВТО 3М";
            EBLK.GetComponent<InputField>().text = "ЭБЛК";
            EBLK.GetComponent<Text>().color = Color.white;
            Otcep.GetComponent<InputField>().text = "ОТЦЕП";
            Otcep.GetComponent<Text>().color = Color.white;
            PovorotGaz1.SetActive(true);
            PovorotGaz65.SetActive(false);
            PovorotGaz75.SetActive(false);
            PovorotGaz85.SetActive(false);
            PovorotGaz2.SetActive(true);
            PovorotGaz2_65.SetActive(false);
            PovorotGaz2_75.SetActive(false);
            PovorotGaz2_85.SetActive(false);

            Polzunok1.SetActive(true);
            Polzunok2.SetActive(true);
            Polzunok3.SetActive(false);
            Polzunok4.SetActive(false);

            ZapasVremeni.GetComponent<InputField>().text = "0";
            Parachut.GetComponent<InputField>().text = string.Empty;
        }
    }

    /// <summary>
    /// Endless loop that sends one round of four RPCs per frame to every peer, including this one.
    /// The rotation comes from the RigidBody field, while the heading comes from AngleKurs, which
    /// is computed from Player's Rigidbody2D.
    /// </summary>
    [System.Obsolete]
    IEnumerator NextPos()
    {
        while (true)
        {
            string position = player.transform.position.ToString();
            string rotation = RigidBody.rotation.ToString();

            string AzimutMag = ((int)AngleKurs).ToString();

            // A failed send is only logged and the loop carries on in the next frame. In C#, yield
            // return may not sit inside a try block that has a catch clause, so the yield follows
            // it.
            try
            {
                GetComponent<NetworkView>().RPC("RPCSendMessage", RPCMode.All, position);
                GetComponent<NetworkView>().RPC("RPCSendVisota", RPCMode.All, visotapoleta);
                // The two strings must stay in the same order as the parameters of RPCSendAngle.
                GetComponent<NetworkView>().RPC("RPCSendAngle", RPCMode.All, rotation, AzimutMag);
                GetComponent<NetworkView>().RPC("RPCSendParachute", RPCMode.All, parachut);
            }
            catch
            {
                Debug.Log("Connect Lose");
            }
            yield return null;
        }
    }

    /// <summary>
    /// One pass per frame instance does four things in order. It runs a height ramp on GetKeyDown
    /// of 1 to 7, runs a speed ramp chosen by the active GAZ field, refreshes the eco images, and
    /// then applies the A key and the manual-switch keys. Any ramp yields, so that instance's later
    /// steps wait until the ramp ends.
    /// </summary>
    IEnumerator NaborVisota()
    {
        if (Player.active == true)
        {
            if (stopvse != 2) // Запуск кубсата по усовию если не программа ПАРАШУТ
            {
                // Each mode is matched by a window of ±5 around its height, or ±10 for 600 in some
                // branches. This absorbs the final overshoot and float drift of the previous ramp,
                // such as 49.98 or 100.01. A key for the mode already reached matches no window
                // and does nothing.
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    if (Altitude <= 105 && Altitude >= 95) // ИЗ 100 в 50 (РЕЖИМ 2 => РЕЖИМ 1)
                    { 
                        // Altitude is snapped to the mode height before ramping. Each step writes
                        // visotapoleta, waits 0.1 s and then moves 0.03. From 100 down to 50 that
                        // is about 1667 steps, roughly 167 seconds.
                        Altitude = 100;
                        while (Altitude >= 50) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    else if (Altitude <= 155 && Altitude >= 145) // ИЗ 150 в 50 (РЕЖИМ 3 => РЕЖИМ 1)
                    { 
                        Altitude = 150;
                        while (Altitude >= 50) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    else if (Altitude <= 205 && Altitude >= 195) // ИЗ 200 в 50 (РЕЖИМ 4 => РЕЖИМ 1)
                    { 
                        Altitude = 200;
                       while (Altitude >= 50) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    // Plain if rather than else if here, but a ramp in an earlier branch leaves
                    // Altitude near its target, outside this window and the ones after it. So at
                    // most one ramp runs per key press.
                    if (Altitude <= 255 && Altitude >= 245) // ИЗ 250 в 50 (РЕЖИМ 5 => РЕЖИМ 1)
                    { 
                        Altitude = 250;
                        while (Altitude >= 50) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    if (Altitude <= 305 && Altitude >= 295) // ИЗ 300 в 50 (РЕЖИМ 6 => РЕЖИМ 1)
                    { 
                        Altitude = 300;
                        while (Altitude >= 50) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                     if (Altitude <= 605 && Altitude >= 595) // ИЗ 600 в 50 (РЕЖИМ 7 => РЕЖИМ 1)
                    { 
                        Altitude = 600;
                        while (Altitude >= 50) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    // Upward ramps add 0.03 while Altitude is at most the target, and downward
                    // ramps subtract while it is at least the target. In both cases the loop ends
                    // just past the target.
                    if (Altitude >= 45 && Altitude <= 55) // ИЗ 50 в 100 (РЕЖИМ 1 => РЕЖИМ 2)
                    { 
                        Altitude = 50;
                        while (Altitude <= 100) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 155 && Altitude >= 145) // ИЗ 150 в 100 (РЕЖИМ 3 => РЕЖИМ 2)
                    { 
                        Altitude = 150;
                        while (Altitude >= 100) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    else if (Altitude <= 205 && Altitude >= 195) // ИЗ 200 в 100 (РЕЖИМ 4 => РЕЖИМ 2)
                    { 
                        Altitude = 200;
                        while (Altitude >= 100) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    if (Altitude <= 255 && Altitude >= 245) // ИЗ 250 в 100 (РЕЖИМ 5 => РЕЖИМ 2)
                    { 
                        Altitude = 250;
                        while (Altitude >= 100) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    if (Altitude <= 305 && Altitude >= 295) // ИЗ 300 в 100 (РЕЖИМ 6 => РЕЖИМ 2)
                    { 
                        Altitude = 300;
                        while (Altitude >= 100) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                     if (Altitude <= 605 && Altitude >= 595) // ИЗ 600 в 100 (РЕЖИМ 7 => РЕЖИМ 2)
                    { 
                        Altitude = 600;
                        while (Altitude >= 100) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha3))
                {
                    if (Altitude <= 55 && Altitude >= 45) // ИЗ 50 в 150 (РЕЖИМ 1 => РЕЖИМ 3)
                    { 
                        Altitude = 50;
                        while (Altitude <= 150) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 105 && Altitude >= 95) // ИЗ 100 в 150 (РЕЖИМ 2 => РЕЖИМ 3)
                    { 
                        Altitude = 100;
                        while (Altitude <= 150) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 205 && Altitude >= 195) // ИЗ 200 в 150 (РЕЖИМ 4 => РЕЖИМ 3)
                    { 
                        Altitude = 200;
                        while (Altitude >= 150) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    if (Altitude <= 255 && Altitude >= 245) // ИЗ 250 в 150 (РЕЖИМ 5 => РЕЖИМ 3)
                    { 
                        Altitude = 250;
                        while (Altitude >= 150) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    if (Altitude <= 305 && Altitude >= 295) // ИЗ 300 в 150 (РЕЖИМ 6 => РЕЖИМ 3)
                    { 
                        Altitude = 300;
                        while (Altitude >= 150) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                     // The 600 window here is ±10 (590 to 610), wider than the ±5 used for 600
                     // under key 1 and key 2.
                     if (Altitude <= 610 && Altitude >= 590) // ИЗ 600 в 150 (РЕЖИМ 7 => РЕЖИМ 3)
                    { 
                        Altitude = 600;
                        while (Altitude >= 150) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha4))
                {
                    if (Altitude >= 45 && Altitude <= 55) // ИЗ 50 в 200 (РЕЖИМ 1 => РЕЖИМ 4)
                    { 
                        Altitude = 50;
                        while (Altitude <= 200) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 105 && Altitude >= 95) // ИЗ 100 в 200 (РЕЖИМ 2 => РЕЖИМ 4)
                    { 
                        Altitude = 100;
                        while (Altitude <= 200) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude >= 145 && Altitude <= 155) // ИЗ 150 в 200 (РЕЖИМ 3 => РЕЖИМ 4)
                    { 
                        Altitude = 150;
                        while (Altitude <= 200) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 255 && Altitude >= 245) // ИЗ 250 в 200 (РЕЖИМ 5 => РЕЖИМ 4)
                    { 
                        Altitude = 250;
                        while (Altitude >= 200) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                    if (Altitude <= 305 && Altitude >= 295) // ИЗ 300 в 200 (РЕЖИМ 6 => РЕЖИМ 4)
                    { 
                        Altitude = 300;
                        while (Altitude >= 200) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                     if (Altitude <= 610 && Altitude >= 590) // ИЗ 600 в 200 (РЕЖИМ 7 => РЕЖИМ 4)
                    { 
                        Altitude = 600;
                        while (Altitude >= 200) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha5))
                {
                    if (Altitude >= 45 && Altitude <= 55) // ИЗ 50 в 250 (РЕЖИМ 1 => РЕЖИМ 5)
                    { 
                        Altitude = 50;
                        while (Altitude <= 250) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 105 && Altitude >= 95) // ИЗ 100 в 250 (РЕЖИМ 2 => РЕЖИМ 5)
                    { 
                        Altitude = 100;
                        while (Altitude <= 250) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 155 && Altitude >= 145) // ИЗ 150 в 250 (РЕЖИМ 3 => РЕЖИМ 5)
                    { 
                        Altitude = 150;
                        while (Altitude <= 250) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 205 && Altitude >= 195) // ИЗ 200 в 250 (РЕЖИМ 4 => РЕЖИМ 5)
                    { 
                        Altitude = 200;
                        while (Altitude <= 250) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    if (Altitude <= 305 && Altitude >= 295) // ИЗ 300 в 250 (РЕЖИМ 6 => РЕЖИМ 5)
                    { 
                        Altitude = 300;
                        while (Altitude >= 250) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                     if (Altitude <= 610 && Altitude >= 590) // ИЗ 600 в 250 (РЕЖИМ 7 => РЕЖИМ 5)
                    { 
                        Altitude = 600;
                        while (Altitude >= 250) 
                        {   
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha6))
                {
                    if (Altitude >= 45 && Altitude <= 55) // ИЗ 50 в 300 (РЕЖИМ 1 => РЕЖИМ 6)
                    { 
                        Altitude = 50;
                        while (Altitude <= 300) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 105 && Altitude >= 95) // ИЗ 100 в 300 (РЕЖИМ 2 => РЕЖИМ 6)
                    { 
                        Altitude = 100;
                        while (Altitude <= 300) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 155 && Altitude >= 145) // ИЗ 150 в 300 (РЕЖИМ 3 => РЕЖИМ 6)
                    { 
                        Altitude = 150;
                        while (Altitude <= 300) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 205 && Altitude >= 195) // ИЗ 200 в 300 (РЕЖИМ 4 => РЕЖИМ 6)
                    { 
                        Altitude = 200;
                        while (Altitude <= 300) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    if (Altitude <= 255 && Altitude >= 245) // ИЗ 250 в 300 (РЕЖИМ 5 => РЕЖИМ 6)
                    { 
                        Altitude = 250;
                        while (Altitude <= 300) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                     if (Altitude <= 610 && Altitude >= 590) // ИЗ 600 в 300 (РЕЖИМ 7 => РЕЖИМ 6)
                    { 
                        Altitude = 600;
                        while (Altitude >= 300) 
                        {  
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude -= 0.03f;
                        }
                    }
                }
                if (Input.GetKeyDown(KeyCode.Alpha7))
                {
                    if (Altitude >= 45 && Altitude <= 55) // ИЗ 50 в 600 (РЕЖИМ 1 => РЕЖИМ 7)
                    { 
                        Altitude = 50;
                        while (Altitude <= 600) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 105 && Altitude >= 95) // ИЗ 100 в 600 (РЕЖИМ 2 => РЕЖИМ 7)
                    { 
                        Altitude = 100;
                        while (Altitude <= 600) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 155 && Altitude >= 145) // ИЗ 150 в 600 (РЕЖИМ 3 => РЕЖИМ 7)
                    { 
                        Altitude = 150;
                        while (Altitude <= 600) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    else if (Altitude <= 205 && Altitude >= 195) // ИЗ 200 в 600 (РЕЖИМ 4 => РЕЖИМ 7)
                    { 
                        Altitude = 200;
                        while (Altitude <= 600) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                    if (Altitude <= 255 && Altitude >= 245) // ИЗ 250 в 600 (РЕЖИМ 5 => РЕЖИМ 7)
                    { 
                        Altitude = 250;
                        while (Altitude <= 600) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                     if (Altitude <= 305 && Altitude >= 295) // ИЗ 300 в 600 (РЕЖИМ 6 => РЕЖИМ 7)
                    { 
                        Altitude = 300;
                        while (Altitude <= 600) 
                        {
                        visotapoleta = Altitude.ToString();
                        yield return new WaitForSeconds(0.1f);
                        Altitude += 0.03f;
                        }
                    }
                }
           }

            // From the low state, SpeedHZ shows 85 through 115 in 31 steps of 0.1 s, about 3.1
            // seconds. From 105 it takes 11 steps.
            if (GAZ85.active == true)
            {
                if (speedHzValue == 85 || speedHzValue == 86)
                {
                    for (int z = 85; z <= 115; z++)
                    {
                        // Setting the target value before the first yield means coroutines started
                        // on later frames no longer match the start value, so they do not begin a
                        // second ramp while this one runs.
                        speedHzValue = 115;
                        SpeedHZ.GetComponent<InputField>().text = z.ToString();
                        yield return new WaitForSeconds(0.1f);
                    }
                }
                else if (speedHzValue == 105)
                {
                    for (int z = 105; z <= 115; z++)
                    {
                        speedHzValue = 115;
                        SpeedHZ.GetComponent<InputField>().text = z.ToString();
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }
            
            // The middle mode can be reached from either side: 115 down to 105 in 11 steps, or 85
            // up to 105 in 21 steps.
            if (GAZ75.active == true)
            {
                if (speedHzValue == 115)
                {
                    for (int z = 115; z >= 105; z--)
                    {
                        speedHzValue = 105;
                        SpeedHZ.GetComponent<InputField>().text = z.ToString();
                        yield return new WaitForSeconds(0.1f);
                    }
                }
                else if (speedHzValue == 85 || speedHzValue == 86)
                {
                    for (int z = 85; z <= 105; z++)
                    {
                        speedHzValue = 105;
                        SpeedHZ.GetComponent<InputField>().text = z.ToString();
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }
            
            // Ramps down end at 86 rather than 85. Both 85 and 86 count as the low state in the
            // branches above, while Update's eco display branch matches only 85.
            if (GAZ65.active == true)
            {
                if (speedHzValue == 115)
                {
                    for (int z = 115; z >= 85; z--)
                    {
                        speedHzValue = 86;
                        SpeedHZ.GetComponent<InputField>().text = z.ToString();
                        yield return new WaitForSeconds(0.1f);
                    }
                }
                else if (speedHzValue == 105)
                {
                    for (int z = 105; z >= 85; z--)
                    {
                        speedHzValue = 86;
                        SpeedHZ.GetComponent<InputField>().text = z.ToString();
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }

            // Re-applies the eco gauge images after any ramp, independent of the speedHzValue
            // check in Update.
            if (Player.active == true && EcoGAZ.active == true)
            {
                        PovorotGaz1.SetActive(false);
                        PovorotGaz65.SetActive(true);
                        PovorotGaz2.SetActive(false);
                        PovorotGaz2_65.SetActive(true); // Смена картинки датчика на тяговооруженности в ЭКО режиме
            }

            // Switches Player to the automatic DotMove component and forces eco mode. Blocked
            // while stopvse is 2, so the parachute program cannot be left this way.
            if (Input.GetKey(KeyCode.A) && stopvse != 2) // Запускаем Автоматику Если нет Программы ПАРАШЮТ
            {
                Player.GetComponent<DotMove>().enabled = true;
                Player.GetComponent<DotMoveKlava>().enabled = false;
                PolnGAZ.SetActive(false);
                SrednGAZ.SetActive(false);
                EcoGAZ.SetActive(true); // ВКЛЮЧАЕТСЯ ЭКО ГАЗ
                GAZ75.SetActive(false);
                GAZ85.SetActive(false);
                GAZ65.SetActive(true);
                OborotGAZ75.SetActive(false);
                OborotGAZ85.SetActive(false);
                OborotGAZ65.SetActive(true);
                PovorotGaz1.SetActive(false);
                PovorotGaz65.SetActive(true);
                PovorotGaz75.SetActive(false);
                PovorotGaz85.SetActive(false);
                PovorotGaz2.SetActive(false);
                PovorotGaz2_65.SetActive(true);
                PovorotGaz2_75.SetActive(false);
                PovorotGaz2_85.SetActive(false);
            }

            // Any of these keys switches to manual control, but only while stopvse is 1. After
            // Shift+F5 both movement components stay disabled.
            if ((Input.GetKey(KeyCode.Period) || Input.GetKey(KeyCode.Comma) || Input.GetKey(KeyCode.Q) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.E))) // Отключаем Автоматику
            {
                if (stopvse == 1)
                {
                    Player.GetComponent<DotMove>().enabled = false;
                    Player.GetComponent<DotMoveKlava>().enabled = true;
                    AVTO3m.SetActive(false);
                }
            }
        }
    }

   /// <summary>
   /// Runs one pass per frame instance and yields at most once, so it only samples this frame's
   /// keys. The Shift+F5 check runs before the Otcep check, so if both combinations are held the
   /// frame ends with parachut at "4".
   /// </summary>
   IEnumerator Parachute()
    {
        if (Player.active == true)
        {
            // Disables both movement components and sets stopvse to 2, which blocks the height
            // keys, the A key and the manual switch until the reset branch in Update runs.
            if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.F5)) // Ствиться программа ПАРАШЮТ
            {
                Player.GetComponent<DotMove>().enabled = false;
                Player.GetComponent<DotMoveKlava>().enabled = false;
                AVTO3m.GetComponent<InputField>().text = string.Empty;
                Ruchnoi.GetComponent<InputField>().text = string.Empty;
                Parachut.GetComponent<InputField>().text = "ПАРАШЮТ";
                stopvse = 2; // Делаем запрет на ремешния которые срабатывают если нет программы ПАРАШЮТ
                parachut = "1";
            }

            // The EBLK label turns red only after Shift+F5 has set stopvse to 2, and only while
            // Quote is false.
            if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.Quote) && stopvse == 2 && Quote == false) // ЭБЛК Заменяем НАДПИСЬ
            {
                EBLK.GetComponent<InputField>().text = "ЭБЛК";
                EBLK.GetComponent<Text>().color = Color.red;
            }

            // Valid only in the parachute program. It sets parachut to "4", and that value stays
            // until Shift+F5 sets "1" again or a reset sets "0".
            if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.RightBracket) && stopvse == 2) // ОТЦЕП Заменяем НАДПИСЬ
            {
                Otcep.GetComponent<InputField>().text = "ОТЦЕП";
                Otcep.GetComponent<Text>().color = Color.red;
                parachut = "4";
            }

            yield return null;
        }

        else
        {
            parachut = "0";
        }
    }

    [RPC]
    public void RPCName(string name)
    {

    }

    /// <summary>
    /// Legacy networking dispatches an RPC by name to an [RPC] method on the NetworkView's
    /// GameObject, and RPCMode.All delivers to the sender too. So the methods NextPos names must
    /// exist here with matching parameter lists. On this object their bodies do nothing.
    /// </summary>
    [RPC]
    public void RPCSendMessage(string str)
    {

    }

    [RPC]
    public void RPCSendAngle(string str, string azimutMag)
    {

    }

    [RPC]
    public void RPCSendVisota(string str)
    {

    }

    [RPC]
    public void RPCSendParachute(string str)
    {

    }

}
