/*
 * On Awake, fits a particle system's emission shape to the main orthographic camera's visible
 * width. Box flags set the chosen axes to that width, and cone sets the radius to half of it.
 */
using UnityEngine;

public class particle_width_changer : MonoBehaviour 
{
	public ParticleSystem psystem;
	public bool change_x, change_y, change_z;
	public bool cone, box;
	void Awake()
	{
		ParticleSystem.ShapeModule shape = psystem.shape;
		// Visible width = 2 × orthographicSize × aspect; a size of 5 at 1920×1080 gives about
		// 17.8.
		float screen_width = Camera.main.orthographicSize * Camera.main.pixelWidth / Camera.main.pixelHeight * 2f;
		if (box) 
		{
			if (change_x) 
			{
				shape.box = new Vector3(screen_width, psystem.shape.box.y, psystem.shape.box.z);
			}
			if (change_y) 
			{
				shape.box = new Vector3(psystem.shape.box.x, screen_width, psystem.shape.box.z);
			}
			if (change_z) 
			{
				shape.box = new Vector3(psystem.shape.box.x, psystem.shape.box.y, screen_width);
			}
		}
		if (cone) 
		{
			shape.radius = screen_width/2f;
		}
	}
}
