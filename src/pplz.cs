using UnityEngine;
using System.Collections;
/// <summary>
/// The mercenaries' models: child n of this object is mercenary n's model (shown once hired), and
/// the model's child 0 is its lightning. Once a second the shown models attack, and the monster
/// loses the damage of all the mercenaries.
/// </summary>
public class pplz : MonoBehaviour
{
	/// <summary>
	/// Seconds left to the next attack. Setting it to 0 makes them attack in the next frame.
	/// </summary>
	public float animate_timer = 1f;

	void Update()
	{
		if (animate_timer > 0)
			animate_timer -= Time.deltaTime;
		if (animate_timer <= 0)
		{
			attack();
			animate_timer = 1f;
		}
	}

	/// <summary>
	/// The damage clamps HP to exactly 0 and counts the kill, as spawner.click_attack does, so
	/// that the spawner pays for it. Nothing is dealt while the damage is switched off or the
	/// monster is already dead.
	/// </summary>
	void attack()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).gameObject.activeSelf)
				transform.GetChild(i).GetComponent<Animator>().SetTrigger("attack");
		}
		if (Mercenaries.merc_damageOFF_flag == 0 && (double) spawner.monster_hp > 0)
		{
			if ((double) spawner.monster_hp - Mercenaries.allmercs_damage > 0)
			{
				spawner.monster_hp = (doubleX)((double) spawner.monster_hp - Mercenaries.allmercs_damage);
			}
			else
			{
				spawner.monster_hp = (doubleX)0;
				spawner.monsters_killed ++;
			}
		}
	}

	/// <summary>
	/// The lightning is lit even on a model that is still hidden, so a first hire shows it as soon
	/// as the model appears.
	/// </summary>
	public void ligthning_on_soldier_with_number(int soldier_number)
	{
		StartCoroutine(lightning(transform.GetChild(soldier_number).GetChild(0).gameObject));
	}

	IEnumerator lightning(GameObject flash)
	{
		flash.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		flash.SetActive(false);
	}
}
