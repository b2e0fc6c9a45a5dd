using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives each new monster a name made of two or three random syllables.
/// </summary>
public class NameGenerator : MonoBehaviour
{
	public Text name_text;
	static string[] syllables = { "gor", "ba", "zul", "ka", "mor", "thi", "dra", "on", "xa", "rek", "vi", "lum", "tor", "sa", "gra", "nok" };

	public void set_new_name()
	{
		string generated = string.Empty;
		int count = Random.Range(2, 4);
		for (int i = 0; i < count; i++) generated += syllables[Random.Range(0, syllables.Length)];
		name_text.text = char.ToUpper(generated[0]) + generated.Substring(1);
	}
}
