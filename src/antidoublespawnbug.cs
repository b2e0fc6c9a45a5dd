using UnityEngine;

public class antidoublespawnbug : MonoBehaviour 
{

	Transform trans_self;
    public static int bug_catcher_counter = 0;//счетчик срабатываний при потере референса на trans
	// Use this for initialization
	void Start () 
	{
		trans_self = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
        // If the spawner refers to another transform, this object is a duplicate: count it and
        // destroy itself.
        if (STATIC_ATTR.spwnr != null)
        {
            if (STATIC_ATTR.spwnr.trans != trans_self) {
                bug_catcher_counter++;
                Destroy(gameObject);
            }
        }
	}
}
