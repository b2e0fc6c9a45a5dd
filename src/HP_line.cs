using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The monster's HP against its full HP: a bar, and the number in double_to_string form.
/// </summary>
public class HP_line : MonoBehaviour
{
	public Image bar;
	public Text hp_text;
	double all_hp = 1;

	void Start()
	{
		set_allhp();
	}

	/// <summary>
	/// Takes the new monster's HP as its full HP.
	/// </summary>
	public void set_allhp()
	{
		all_hp = (double)spawner.monster_hp;
	}

	void Update()
	{
		double hp = System.Math.Max(0, (double)spawner.monster_hp);
		bar.transform.localScale = new Vector3(all_hp > 0 ? (float)(hp / all_hp) : 0f, 1f, 1f);
		hp_text.text = STATIC_ATTR.double_to_string(hp);
	}
}
