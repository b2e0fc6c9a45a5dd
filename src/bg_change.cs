/*
 * Swaps this object's sprite from the bg array. Next and previous step cyclically through bg_num.
 * The random pick, which also runs at Start, never repeats its previous choice and records the
 * index in STATIC_ATTR.
 */
using UnityEngine;

public class bg_change : MonoBehaviour 
{
	public Sprite[] bg;
	public int bg_num;
	SpriteRenderer rend;

	int newbg;
	int prevbg = -1;
	// Use this for initialization
	void Start () 
	{
		rend = GetComponent<SpriteRenderer>();
		RandomBG ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void NextBG()
	{
	if(bg_num == bg.Length-1)
	{
		bg_num = 0;
	}else bg_num++;
	rend.sprite = bg[bg_num];
	}
	public void PrevBG()
	{
		if(bg_num == 0)
		{
			bg_num = bg.Length-1;
		}else bg_num--;
		rend.sprite = bg[bg_num];
	}

	public void RandomBG()
	{
		do
		{
			// The integer overload of Range excludes the upper bound, so picks run from 0 to
			// Length-1.
			newbg = Random.Range (0, bg.Length);
		} while (newbg == prevbg);
		prevbg = newbg;
		rend.sprite = bg[newbg];
		STATIC_ATTR.current_bg_index = newbg;
	}
}
