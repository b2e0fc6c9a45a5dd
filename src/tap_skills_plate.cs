using UnityEngine;
using UnityEngine.UI;

public class tap_skills_plate : MonoBehaviour
{
	public int skill_level = 1;
	public double baseprice = 10;
	public Text current_skillbonus_text;
}
