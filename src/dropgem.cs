using UnityEngine;

/// <summary>
/// A dropped gem: it lies a short time on screen, then is picked up as one gem.
/// </summary>
public class dropgem : MonoBehaviour
{
	public Transform trans;
	float time_on_screen = 1f;

	void Awake()
	{
		trans = transform;
	}

	void Update()
	{
		time_on_screen -= Time.deltaTime;
		if (time_on_screen > 0) return;
		STATIC_ATTR.gems++;
		Destroy(gameObject);
	}
}
