/*
 * Previewer that keeps one monster prefab instance parented under this object. Start spawns the
 * instance at monster_num. Next and previous wrap cyclically, destroy the current instance and
 * spawn the new one at this object's position and rotation. QUIT exits the application.
 */
using UnityEngine;

public class monster_change : MonoBehaviour 
{
	public int monster_num;
	public Transform[] monsters;
	Transform trans;
	// Use this for initialization
	void Start () 
	{
		 trans = Instantiate (monsters [monster_num], transform.position, transform.rotation) as Transform;
		 trans.parent = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void ShowNextMonster()
	{
		if (monster_num == monsters.Length - 1) 
		{
			monster_num = 0;
		} else 
		{
			monster_num++;
		}
		// Destroy takes effect at the end of the frame, so the old and new instances briefly exist
		// together.
		Destroy (trans.gameObject);
		trans = Instantiate (monsters [monster_num], transform.position, transform.rotation) as Transform;
		trans.parent = transform;
	}

	public void ShowPrevMonster()
	{
		if (monster_num == 0) 
		{
			monster_num = monsters.Length - 1;
		} else 
		{
			monster_num--;
		}
		Destroy (trans.gameObject);
		trans = Instantiate (monsters [monster_num], transform.position, transform.rotation) as Transform;
		trans.parent = transform;
	}

	public void QUIT()
	{
		Application.Quit ();
	}
}
