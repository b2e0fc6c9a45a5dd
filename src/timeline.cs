using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The boss timer: time counts down to 0 and stops there; a negative time (set on a kill) stays.
/// </summary>
public class timeline : MonoBehaviour
{
	public float time;
	public Text time_text;
	/// <summary>
	/// Seconds of a boss fight.
	/// </summary>
	const float fight_length = 30f;

	void Awake()
	{
		new_timeline();
	}

	public void new_timeline()
	{
		time = fight_length;
	}

	void Update()
	{
		if (time > 0)
		{
			time -= Time.deltaTime;
			if (time < 0) time = 0;
		}
		time_text.text = time > 0 ? Mathf.Ceil(time).ToString("0") : "0";
	}
}
