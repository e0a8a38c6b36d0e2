/*
 * Shows the referenced object when a client connects and hides it when one disconnects, using
 * Unity's legacy network messages; ForMenuServer hides it directly.
 */
using UnityEngine;

[RequireComponent(typeof(NetworkView))]

public class PlayerConnectionToggle : MonoBehaviour {
    [SerializeField]
    GameObject gameObject;
    CharacterController Empt;

    void OnPlayerConnected(NetworkPlayer player)
    {
        gameObject.active = true;
    }

    void OnPlayerDisconnected(NetworkPlayer player)
    {
        gameObject.active = false;
    }

    public void ForMenuServer()
    {
        gameObject.active = false;
    }

    void Start () {
	
	}
	
	void Update () {
	
	}
}
