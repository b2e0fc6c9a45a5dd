using System.Collections;
using UnityEngine;

/// <summary>
/// Added to each monster: its death shrinks it away, then it is destroyed and the spawner brings
/// the next one.
/// </summary>
public class AtomizeOnClick : MonoBehaviour
{
	const float death_length = 0.3f;

	public void kill_animation()
	{
		StartCoroutine(die());
	}

	IEnumerator die()
	{
		Vector3 scale = transform.localScale;
		for (float t = 0; t < death_length; t += Time.deltaTime)
		{
			float left = 1f - t / death_length;
			transform.localScale = new Vector3(scale.x * left, scale.y * left, scale.z);
			yield return null;
		}
		Destroy(gameObject);
		spawner.New_Enemy = 1;
	}
}
