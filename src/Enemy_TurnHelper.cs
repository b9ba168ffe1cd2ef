/*
 * A trigger that steers its grandparent's Rigidbody. While a collider stays inside, the object
 * named TurnHelper_Enemy_Left applies positive yaw impulse torque and the one named ..._Right
 * applies negative. Any other name does nothing.
 */
using UnityEngine;

public class Enemy_TurnHelper : MonoBehaviour {

    public Rigidbody rb;
    public float turnTorque;

	private void Start ()
    {
        rb = transform.parent.parent.GetComponent<Rigidbody>();
        turnTorque = 10f;
    }

    private void Update () {
	
	}

    private void OnTriggerStay (Collider col)
    {
        if (this.gameObject.name == "TurnHelper_Enemy_Left")
        {
            rb.AddRelativeTorque(Vector3.up * turnTorque, ForceMode.Impulse);
        }
        else if (this.gameObject.name == "TurnHelper_Enemy_Right")
        {
            rb.AddRelativeTorque(Vector3.up * -turnTorque, ForceMode.Impulse);
        }
    }
}
