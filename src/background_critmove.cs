/*
 * Shakes this object on critical hits and eases it back. Start records the resting position, and
 * Update moves toward it at speed units per second. ShakeScreenFromCritHit offsets it only while
 * it is at rest and the monster is alive.
 */
using UnityEngine;

public class background_critmove : MonoBehaviour {
    Transform trans;
    Vector3 base_coords;
    public float speed = 1f;

	// Use this for initialization
	void Start () 
    {
        trans = transform;
        base_coords = trans.position;
	}
	
	// Update is called once per frame
	void Update () {

        float calcspeed = speed * Time.deltaTime;
        trans.position = Vector3.MoveTowards(trans.position, base_coords, calcspeed);
	}

    public void ShakeScreenFromCritHit()
    {
        if ((trans.position == base_coords) && (spawner.monster_hp > 0))
        {
            // The offset is up to ±0.43 on x and from 0 to 0.5 upward on y.
            trans.position = new Vector3(base_coords.x + UnityEngine.Random.Range(-0.43f, 0.43f), base_coords.y + UnityEngine.Random.Range(0, 0.5f), base_coords.z);
        }
    }
}
