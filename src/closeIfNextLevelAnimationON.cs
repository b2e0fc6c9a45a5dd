/*
 * Every frame, hides its own GameObject while the next-level animation object, found through
 * STATIC_ATTR on the main camera, is active.
 */
using UnityEngine;

public class closeIfNextLevelAnimationON : MonoBehaviour {
    GameObject nextlevelanimation;
    GameObject self;
    // Use this for initialization
    void Start () {
        self = gameObject;
        nextlevelanimation = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<STATIC_ATTR>().nextlevelanimtion_gameobject;
	}
	
	// Update is called once per frame
	void Update () {
        if (nextlevelanimation == null) Debug.Log("Next level object = null");
        if (self == null) Debug.Log("self = null");
	    if(nextlevelanimation.activeSelf && self.activeSelf)
        {
            self.SetActive(false);
        }
	}
}
