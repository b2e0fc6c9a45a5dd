/*
 * On Awake, sets the particle cone radius to half the camera's visible width; deactive hides the
 * assigned parent object.
 */
using UnityEngine;

public class wrathofsky_deactive : MonoBehaviour 
{
	public GameObject parentobject;
	public ParticleSystem psystem;
	void Awake()
	{
		ParticleSystem.ShapeModule shape = psystem.shape;
		shape.radius = Camera.main.orthographicSize * Camera.main.pixelWidth / Camera.main.pixelHeight;
	}
	void Update () 
	{
		
	}
	public void deactive()
	{

		parentobject.SetActive(false);
	}
}
