using UnityEngine;

/// <summary>
/// Start and Update are both empty, so this component holds no behaviour.
/// </summary>
public class TestEvents : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
