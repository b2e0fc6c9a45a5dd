/*
 * Drives a group of defender animators. Start caches the Animator on each defender's first child.
 * While attack mode is on, Update fires the attack trigger on every defender once per second.
 * DefendersOFF deactivates the object only while the defenders are idle.
 */
using UnityEngine;
using System.Collections;

public class pplz_atack : MonoBehaviour 
{
	public Transform[] pplz;
	Animator[] anim;
	private int attack;
	// Use this for initialization
	void Start () 
	{
		anim = new Animator[pplz.Length];
		for (int i = 0; i < anim.Length; i++) 
		{
			// Each pplz entry must have a child at index 0 carrying an Animator.
			anim [i] = pplz [i].GetChild (0).GetComponent<Animator>();
		}
	}
	private float timer = 1f;
	// Update is called once per frame
	void Update () 
	{
		if (attack == 1) 
		{
		if (timer > 0f) 
		{
			timer -= Time.deltaTime;
		} 
		else 
		{
				for (int i = 0; i < anim.Length; i++) 
			{
			anim[i].SetTrigger ("attack");
			}
			timer = 1f;
		}
		}
	}
	public void DefendersOFF()
	{
		if (attack == 0) 
		{
			gameObject.SetActive (false);
		}
	}
	public void DefendersON()
	{
		gameObject.SetActive (true);
	}
	public void DefendersAttack()
	{
		attack = 1;
	}
	public void DefendersIdle()
	{
		attack = 0;
	}

	IEnumerator waithalfsec()
	{
		yield return new WaitForSeconds (1f);
		gameObject.SetActive (false);
	}
}
