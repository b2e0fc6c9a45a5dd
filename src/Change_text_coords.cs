using UnityEngine;
using UnityEngine.UI;

public class CHANGE_TEXT_COORDS : MonoBehaviour 
{
	private Transform text_rect;
	public float timer = 1f;
	System.Random rnd = new System.Random();
	// Use this for initialization
	void Start () 
	{
		text_rect = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (timer > 0f) 
		{
			timer -= Time.deltaTime;
		}
		else
		{
			// Random.Range with ints excludes the maximum, so x is -2..1 and y is -1..8. The first
			// jump comes after the initial timer, and every later one after 10 s.
			text_rect.position = new Vector3 (Random.Range (-2, 2), Random.Range (-1, 9), text_rect.position.z);
		
			timer = 10f;
		}
	}
}
