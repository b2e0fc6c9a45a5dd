using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows each tap's damage as a short-lived text that floats up, crits marked, and keeps the
/// largest damage shown.
/// </summary>
public class tap_dmg_shower : MonoBehaviour
{
	const float text_life = 0.8f;

	public void generate_damage_text(double damage)
	{
		show(STATIC_ATTR.double_to_string(damage), damage);
	}

	public void generate_crit_damage_text(double damage)
	{
		show("CRIT " + STATIC_ATTR.double_to_string(damage), damage);
	}

	void show(string text, double damage)
	{
		if (damage > STATIC_ATTR.achvmnt_TapDamageMaxAtOnce) STATIC_ATTR.achvmnt_TapDamageMaxAtOnce = damage;
		GameObject go = new GameObject("Damage");
		go.transform.parent = transform;
		go.AddComponent<Text>().text = text;
		StartCoroutine(float_up(go));
	}

	IEnumerator float_up(GameObject go)
	{
		for (float t = 0; t < text_life; t += Time.deltaTime)
		{
			go.transform.position = go.transform.position + new Vector3(0, Time.deltaTime, 0);
			yield return null;
		}
		Destroy(go);
	}
}
