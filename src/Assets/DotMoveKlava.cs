/*
 * Moves the object along its up axis at a speed that combines moveSpeed with a wind vector, and
 * lets the keyboard steer it. Update reads the heading from Player's ConnectToUser component,
 * computes the resultant speed and direction, and shows the truncated speed in SpeedHZ. The button
 * methods step the wind strength or angle within bounds and set the body rotation from the last
 * computed direction.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DotMoveKlava : MonoBehaviour
{
    public GameObject Player;
    public Rigidbody2D rb;
    public float moveSpeed = 5f;
    public float turnSpeed = 1f;

    public float SpeedResultLife = 1f;
    public float UgolNewPolet = 1.0f;
    public float UgolPoleta = 1.0f;
    public float RealSpeed = 1f;
    public Text SilaVetra;
    public Text UgolVetraText;
    [SerializeField]
    public GameObject SpeedHZ;

    public float UgolVetra;
    public float SpeedVeter;
    private float RadUgolpoleta;
    private float RadUgolVetra = 1.0f;
    public float RealSpeedNew;
    public float SpeedResultGame = 1f;
    public float NapravlenieResultPoleta;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        UgolPoleta = Player.GetComponent<ConnectToUser>().AngleKurs;
        RealSpeed = moveSpeed * 4.72f;
        RadUgolpoleta = UgolPoleta * (float)Math.PI / 180.0f;
        RadUgolVetra = UgolVetra * (float)Math.PI / 180.0f;
        // This is the magnitude of the own-speed vector plus the wind vector, where Δ is the wind
        // angle minus the heading. For example, RealSpeed 23.6 and SpeedVeter 2 give 25.6 at Δ = 0
        // and 21.6 at Δ = 180.
        SpeedResultLife = (float)Math.Sqrt
            (Math.Pow((SpeedVeter * Math.Sin(RadUgolVetra - RadUgolpoleta)), 2) +
            Math.Pow((RealSpeed + SpeedVeter * Math.Cos(RadUgolVetra - RadUgolpoleta)), 2));
        // Dividing by 4.72 undoes the scaling, so with no wind the game speed equals moveSpeed.
        SpeedResultGame = SpeedResultLife / 4.72f;
        RealSpeedNew = SpeedResultLife * 3.6f;
        // The cast truncates, so 92.16 becomes 92.
        RealSpeedNew = (int)RealSpeedNew;
        // Atan keeps the offset within ±90 degrees, and that offset is then added to the heading
        // UgolPoleta.
        NapravlenieResultPoleta = (float)(180.0 * Math.Atan(SpeedVeter * Math.Sin
           (RadUgolVetra - RadUgolpoleta) / (RealSpeed + SpeedVeter * Math.Cos(RadUgolVetra - RadUgolpoleta)))
           / (float)Math.PI) + UgolPoleta;
        transform.Translate(Vector2.up * SpeedResultGame * Time.deltaTime);
        SpeedHZ.GetComponent<InputField>().text = RealSpeedNew.ToString();
        // Turning changes the rotation by a fixed amount per frame, not scaled by deltaTime.
        // Holding LeftShift halves the amount.
        if (Input.GetKey(KeyCode.Period) & !Input.GetKey(KeyCode.LeftShift))
            rb.rotation -= turnSpeed;
        if (Input.GetKey(KeyCode.Comma) & !Input.GetKey(KeyCode.LeftShift))
            rb.rotation += turnSpeed;
        if (Input.GetKey(KeyCode.Period) & Input.GetKey(KeyCode.LeftShift))
            rb.rotation -= turnSpeed / 2;
        if (Input.GetKey(KeyCode.Comma) & Input.GetKey(KeyCode.LeftShift))
            rb.rotation += turnSpeed / 2;

        // Q takes precedence over W, and W over E. The chosen speed stays after the key is
        // released.
        if (Input.GetKey(KeyCode.Q))
        {
            moveSpeed = 6.77f;
        }
        else if (Input.GetKey(KeyCode.W))
        {
            moveSpeed = 6.19f;
        }
        else if (Input.GetKey(KeyCode.E))
        {
            moveSpeed = 5.00f;
        }
    }

    public void ButtonUpSilaVetra()
    {
        // From 0, the one-step changes keep the wind strength between 0 and 15.
        if ((SpeedVeter < 15) && (SpeedVeter >= 0))
        {
            SpeedVeter = SpeedVeter + 1f;
            SilaVetra.text = SpeedVeter.ToString();
            // NapravlenieResultPoleta still holds the value from the last Update, which was
            // computed with the wind before this change.
            rb.rotation = -NapravlenieResultPoleta;
        }
    }

    public void ButtonDownSilaVetra()
    {
        if ((SpeedVeter <= 15) && (SpeedVeter > 0))
        {
            SpeedVeter = SpeedVeter - 1f;
            SilaVetra.text = SpeedVeter.ToString();
            rb.rotation = -NapravlenieResultPoleta;
        }
    }

    public void ButtonDownUgolVetra()
    {
        if ((UgolVetra <= 360) && (UgolVetra > 0))
        {
            UgolVetra = UgolVetra - 5f;
            UgolVetraText.text = UgolVetra.ToString();
            rb.rotation = -NapravlenieResultPoleta;
        }
    }

    public void ButtonUpUgolVetra()
    {
        // The angle moves in 5-degree steps, stopping at 360 going up and at 0 going down.
        if ((UgolVetra < 360) && (UgolVetra >= 0))
        {
            UgolVetra = UgolVetra + 5f;
            UgolVetraText.text = UgolVetra.ToString();
            rb.rotation = -NapravlenieResultPoleta;
        }
    }
}
