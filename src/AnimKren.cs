/*
 * Sets two Animator bools each frame from the period and comma keys, and forces isVpravo on while
 * MetkaBvs is within 10 units of either waypoint.
 */
using UnityEngine;

public class AnimKren : MonoBehaviour {
    public Animator Anim;
    public Transform[] Waypoints;
    public GameObject MetkaBvs;

    void Start()
    {
        Anim = GetComponent<Animator>();
    }

    void Update()
    {
        Anim.SetBool("isVpravo", Input.GetKey(KeyCode.Period));
        Anim.SetBool("isVlevo", Input.GetKey(KeyCode.Comma));

        // This runs after the key reads, so being near a waypoint overrides a released period key.
        // Waypoints needs at least two entries.
        if (Vector3.Distance(MetkaBvs.transform.position, Waypoints[0].position) < 10)
        {
            Anim.SetBool("isVpravo", true);
        }
        if (Vector3.Distance(MetkaBvs.transform.position, Waypoints[1].position) < 10)
        {
            Anim.SetBool("isVpravo", true);
        }
    }
}
