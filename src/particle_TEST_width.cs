/*
 * Test harness that, on each frame and according to its flags, grows a particle system's box shape
 * by 0.01 on every axis and its cone radius by 0.01.
 */
using UnityEngine;

public class particle_TEST_width : MonoBehaviour 
{
	public ParticleSystem ps;
	public float boxX;
	public float boxY;
	public float boxZ;
	public float x_boxx;
	public float radius;
	public bool cone;
	public bool box;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (box) 
		{
			ParticleSystem.ShapeModule shape = ps.shape;
			shape.box = new Vector3 (ps.shape.box.x + 0.01f, ps.shape.box.y + 0.01f, ps.shape.box.z + 0.01f);

			boxX = ps.shape.box.x;
			boxY = ps.shape.box.y;
			boxZ = ps.shape.box.z;
			x_boxx = shape.box.x;

		}
		if (cone) 
		{
			ParticleSystem.ShapeModule shape = ps.shape;
			// The radius is read before the increase, so the field lags one step behind the
			// system.
			radius = ps.shape.radius;
			shape.radius = shape.radius + 0.01f;
		}
	}
}
