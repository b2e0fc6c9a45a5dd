using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Both callbacks are empty, so this component never calls Advertisement.Initialize.
/// </summary>
public class adsInstantInitialization : MonoBehaviour 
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
