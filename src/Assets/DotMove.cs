/*
 * Moves the object through the Waypoints transforms in order, easing its rotation to face the
 * current target. The index n advances when the object comes within 0.2 units of a waypoint. Every
 * frame it also sets moveSpeed on ControlObject's DotMoveKlava component to 5.
 */
using UnityEngine;


public class DotMove : MonoBehaviour
{
    [SerializeField]
    public GameObject WindMarkerOne;
    [SerializeField]
    public GameObject WindMarkerTwo;
    [SerializeField]
    public GameObject WindMarkerThree;

    private int n;
    public Transform[] Waypoints;
    public Rigidbody2D rb;
    private float waitTime;
    public float startWaitTime;
    public float speed = 5f;
    public float speedPovorot = 1f;
    private float rotationModifier = 90f;
    public GameObject ControlObject;
    public float UgolVetra = 225f;
    public float SpeedVeter = 2f;
    public float SpeedResult = 1f;
    public float UgolNewPolet = 1.0f;
    public float UgolPoleta = 1.0f;


    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        waitTime = startWaitTime;
        n = 0;
        // Start replaces any speed set in the inspector with 5 units per second.
        speed = 5f;
    }

    private void Update()
    {
        // This runs every frame, so moveSpeed on the other component is set back to 5 on each
        // frame.
        ControlObject.GetComponent<DotMoveKlava>().moveSpeed = 5f;
        UgolPoleta = transform.localRotation.z;
        // Movement uses n before this frame's checks change it, so the first frame's target is
        // Waypoints[0]. Waypoints needs at least four entries.
        transform.position = Vector3.MoveTowards(transform.position, Waypoints[n].position, Time.deltaTime * speed);

        if (n == 0)
            n++;
        if (n==1)     
        {
            Vector3 difference = Waypoints[1].transform.position - transform.position;
            // Atan2 gives the direction to the target in degrees from the +x axis. Subtracting 90
            // lines up the object's up axis with that direction: a target straight above gives 90
            // − 90 = 0.
            float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - rotationModifier;
            Quaternion rotation = Quaternion.AngleAxis(rotationZ, Vector3.forward);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * speedPovorot);
                // The checks are separate ifs, so when the index advances here the next block also
                // runs in the same frame.
                if (Vector3.Distance(transform.position, Waypoints[1].position) < 0.2f)
                {
                    n++;
                }   
        }
        if (n==2)
        { 
            Vector3 difference = Waypoints[2].transform.position - transform.position;
            float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - rotationModifier;
            Quaternion rotation = Quaternion.AngleAxis(rotationZ, Vector3.forward);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * speedPovorot);
            if (Vector3.Distance(transform.position, Waypoints[2].position) < 0.2f)
            {
                n++;
            }
        }
        // The last waypoint has no arrival check, so n stays at 3 and the object keeps turning
        // toward it.
        if (n == 3)
        {
            Vector3 difference = Waypoints[3].transform.position - transform.position;
            float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - rotationModifier;
            Quaternion rotation = Quaternion.AngleAxis(rotationZ, Vector3.forward);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * speedPovorot);
        }
    }
}
