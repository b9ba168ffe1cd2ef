/*
 * A pickup that spins about its vertical axis while homing in on the Player's Helper/COM point.
 * When a collider tagged PlayerCol touches it, it plays its clip if SFX is on, adds one to three
 * coin totals on GameControl.control, and removes itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    public float speed;
    public Transform target;
    Vector3 velocity;

    private void Start()
    {
        Setup();
    }
    public void  Setup () {
        // Spin rate in degrees per second; Update scales it by Time.deltaTime.
        speed = 400;
        target = GameObject.FindWithTag("Player").transform.Find("Helper/COM");
        velocity = Vector3.zero;
    }

    private void Update () {
        transform.Rotate(Vector3.up * speed * Time.deltaTime);
        // iTween eases the coin toward the target's current position over 0.6 s, re-aimed every
        // frame.
        iTween.MoveUpdate(gameObject, target.position, 0.6f);
    }

    public void OnTriggerEnter (Collider other)
    {
        if (other.tag == "PlayerCol")
        {
            if (PlayerPrefs.GetInt("SFX", 1) == 1)
            {
                AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
            }
            GameControl.control.coins += 1;
            GameControl.control.trackCoins += 1;
            GameControl.control.totalCoins += 1;
            // The sound plays from its own object, so it goes on after the coin is destroyed.
            Destroy(gameObject);
        }
    }
}
