/*
 * An AI car that drives a loop of waypoints and explodes when it hits the player. Start rolls a
 * random speed, steering and one of four body models, gathers the waypoints and aims at the
 * nearest one. Each frame Update smooths the heading toward COM's facing, moves the car, turns COM
 * toward the current waypoint and spins the wheels. Entering a waypoint trigger moves the target
 * back one index. A hit from PlayerCol counts a wasted car, plays the effects, asks the Scene
 * script for a new enemy, scatters five coins and destroys the car two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour {

    public Rigidbody rb;
    public float amount;
    public float turnTorque;
    public GameObject explosion;
    public GameObject sparks;
    public List<GameObject> wayPointObj;
    public List<Transform> wayPoint;
    public Transform currWayPoint;
    public float turnTime;
    public float currTurnTime;
    public float turnSpeed;
    public Scene sceneScript;
    public GameObject body;
    Vector3 vel;
    public int randBody;
    public float moveSpeed;
    public Transform COM;
    public Vector3 dir;
    public float tempSpeed;
    public GameObject parts;
    public List<Transform> wheels;
    public float rotSpeed;
    public AudioSource audio;
    public GameObject coin;
    public Transform player;
    public int w;

    private void Start()
    {
        player = GameObject.FindWithTag("Player").transform;

        // The float Range includes both ends, so the speed is 30 to 50 units per second.
        moveSpeed = UnityEngine.Random.Range(30f, 50f);

        sceneScript = GameObject.Find("Scene").GetComponent<Scene>();

        rb = GetComponent<Rigidbody>();
        explosion = transform.Find("Helper_Enemy/Explosion_Enemy").gameObject;
        sparks = transform.Find("Helper_Enemy/Sparks_Enemy").gameObject;
        explosion.SetActive(false);
        sparks.SetActive(false);
        amount = UnityEngine.Random.Range(80f, 150f);
        turnTorque = 100f;

        COM = transform.Find("Helper_Enemy/COM_Enemy");
        // Runs for i = 1 to 199, so the list holds 199 entries; D3 pads the number to three
        // digits, so 7 gives Waypoint_007.
        for (int i = 1; i < 200; i++)
        {
            wayPointObj.Add(GameObject.Find("Waypoint_" + i.ToString("D3")));
        }
        foreach (GameObject obj in wayPointObj)
        {
            wayPoint.Add(obj.transform);
        }
        currWayPoint = GetClosestWayPoint(wayPoint.ToArray());
        currWayPoint = wayPointObj[wayPointObj.IndexOf(currWayPoint.gameObject)].transform;

        // Integer Range leaves out its upper bound: 1 to 5 times 0.1 gives a SmoothDamp time of
        // 0.1 to 0.5 s.
        turnTime = UnityEngine.Random.Range(1,6) * 0.1f;
        // Integers 10 to 19 give a Slerp fraction of 0.10 to 0.19 per frame.
        turnSpeed = UnityEngine.Random.Range(10,20) * 0.01f;
        // Integer Range 1 to 4, one for each of the Car_1 to Car_4 children.
        randBody = UnityEngine.Random.Range(1, 5);
        body = transform.Find("Helper_Enemy/COM_Enemy/Car_" + randBody).gameObject;
        // All four bodies are switched off first, so only the chosen one stays active.
        for (int i = 1; i < 5; i++)
        {
            transform.Find("Helper_Enemy/COM_Enemy/Car_" + i).gameObject.SetActive(false);
        }
        body.SetActive(true);

        parts = body.transform.Find("Parts_Enemy").gameObject;
        // Moving the debris under Helper_Enemy keeps it alive when COM_Enemy is switched off in
        // the crash.
        parts.transform.SetParent(COM.parent);
        parts.GetComponent<ParticleSystem>().Stop();
        parts.SetActive(false);

        wheels.Add(transform.Find("Helper_Enemy/COM_Enemy/Car_" + randBody + "/Wheel_Front_Left"));
        wheels.Add(transform.Find("Helper_Enemy/COM_Enemy/Car_" + randBody + "/Wheel_Front_Right"));
        wheels.Add(transform.Find("Helper_Enemy/COM_Enemy/Car_" + randBody + "/Wheel_Rear_Left"));
        wheels.Add(transform.Find("Helper_Enemy/COM_Enemy/Car_" + randBody + "/Wheel_Rear_Right"));
        rotSpeed = 5000f;

        // audio is assigned only here, under the same SFX check that guards its use in
        // OnCollisionEnter.
        if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            audio = GetComponentInChildren<AudioSource>();
            audio.loop = true;
            audio.Play();
        }
    }

    private void Update()
    {
        // SmoothDamp eases dir toward COM's forward axis, reaching it in about turnTime seconds.
        dir = Vector3.SmoothDamp(dir, COM.forward, ref vel, turnTime);
        // Translate works in local space by default, and the negative speed moves the car against
        // dir.
        transform.Translate(dir * -moveSpeed * Time.deltaTime);
        LookAtWayPoint();
        RotateWheels();

    }

    public void RotateWheels()
    { 
        // Only the first wheel is spun; the other three copy its world rotation, so all four turn
        // together.
        wheels[0].Rotate(Vector3.right * Time.deltaTime * -rotSpeed);
        wheels[1].rotation = wheels[0].rotation;
        wheels[2].rotation = wheels[0].rotation;
        wheels[3].rotation = wheels[0].rotation;
    }

    public void LookAtWayPoint()
    {
        // The waypoint's height is replaced with the car's own, so the rotation only yaws and
        // never pitches.
        Quaternion LookWay = Quaternion.LookRotation(new Vector3(currWayPoint.position.x, transform.position.y,currWayPoint.position.z) -  transform.position);
        // Each frame COM turns a fixed fraction, turnSpeed, of the angle left to the target.
        COM.rotation = Quaternion.Slerp(COM.rotation, LookWay, turnSpeed);
    }

    void FixedUpdate()
    {
        
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.collider.tag == "PlayerCol")
        {
            if (PlayerPrefs.GetInt("SFX", 1) == 1)
            {
                audio.clip = Resources.Load("SFX/SFX_Explosion", typeof(AudioClip)) as AudioClip;
                audio.spatialBlend = 0.6f;
                audio.Play();
            }
            GameControl.control.carsWasted += 1;
            // Hides the car body; the effects and debris under Helper_Enemy keep playing.
            transform.Find("Helper_Enemy/COM_Enemy").gameObject.SetActive(false);
            explosion.SetActive(true);
            sparks.SetActive(true);
            parts.SetActive(true);
            explosion.GetComponent<ParticleSystem>().Play();
            sparks.GetComponent<ParticleSystem>().Play();
            parts.GetComponent<ParticleSystem>().Play();
            sceneScript.SpawnEnemy();
            SpawnCoins();
            // The two-second delay leaves time for the explosion and coins before the car is
            // removed.
            Destroy(gameObject, 2f);
        }
        else if (col.collider.tag == "EnemyCol")
        {
        }
    }

    public void SpawnCoins()
    {
        // All five coroutines start in the same frame and each waits 0.2 s, so the five coins
        // appear together.
        for (int i = 1; i <= 5; i++)
        {
            StartCoroutine(SpawnCoinsWithGap());
        }
    }

    public IEnumerator SpawnCoinsWithGap()
    {
        yield return new WaitForSeconds(0.2f);
        coin = Instantiate(Resources.Load("Prefabs/Prefab_Coin", typeof(GameObject))) as GameObject;
        // Each coin lands within 10 units horizontally and 1 to 10 units above the car.
        coin.transform.position = this.transform.position + new Vector3(UnityEngine.Random.Range(-10f, 10f), UnityEngine.Random.Range(1f, 10f), UnityEngine.Random.Range(-10f, 10f));
        // The integer Range adds a yaw of 0 to 359 degrees to the car's own angles.
        coin.transform.localEulerAngles = this.transform.localEulerAngles + new Vector3(0f, UnityEngine.Random.Range(0, 360), 0f);

    }

    private void OnCollisionExit()
    {
    }


    /// <summary>
    /// On entering a waypoint the car aims at the previous waypoint, wrapping from index 0 to index
    /// 198, the last of the 199. Other triggers leave the target alone.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (!wayPointObj.Contains(col.gameObject)) return;
        currWayPoint = col.transform;
        if (wayPointObj.IndexOf(currWayPoint.gameObject) == 0)
        {
            currWayPoint = wayPointObj[198].transform;
        }
        else
        {
            currWayPoint = wayPointObj[wayPointObj.IndexOf(currWayPoint.gameObject) - 1].transform;
        }
    }

    /// <summary>
    /// This function returns the nearest point of all the current points in the 
    /// sent array of Transforms
    /// </summary>
    /// <param name="wayPoints">the array of Transforms</param>
    /// <returns>returns tranforms</returns>
    private Transform GetClosestWayPoint(Transform[] wayPoints)
    {
        Transform tMin = null;
        float minDist = Mathf.Infinity;
        Vector3 currentPos = transform.position;
        foreach (Transform t in wayPoints)
        {
            // Squared distances rank the same as true distances and avoid a square root; an empty
            // array returns null.
            Vector3 dist = t.position - currentPos;
            float distSqr = dist.sqrMagnitude;
            if (distSqr < minDist)
            {
                minDist = distSqr;
                tMin = t;
            }
        }
        return tMin;
    }
}
