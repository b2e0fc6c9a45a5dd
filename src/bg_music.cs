/*
 * Plays one clip alternately on two audio sources. After the initial two-second timer it starts
 * BGM1, then every delay_timer seconds it starts the other source. When delay_timer is shorter
 * than the clip, a new start overlaps the tail of the previous one. Volume follows
 * STATIC_ATTR.music on every frame.
 */
using UnityEngine;

public class bg_music : MonoBehaviour {

    public AudioClip bgm_clip;
    public AudioSource BGM1;
    public AudioSource BGM2;
    public float delay_timer;
    public float timer = 2f;
    int current_bgm;
	// Use this for initialization
    void Awake()
    {
        BGM1.clip = bgm_clip;
        BGM2.clip = bgm_clip;
    }
	
	// Update is called once per frame
	void Update () {
        check_musicvolume();
        
        if(timer > 0)
            timer -= Time.deltaTime;
        if(timer < 0)
        {
            
            if(current_bgm == 0)
            {
                BGM1.Play();
                current_bgm = 1;
            }
            else if(current_bgm == 1)
            {
                BGM2.Play();
                current_bgm = 2;
            }
            else if(current_bgm == 2)
            {
                BGM1.Play();
                current_bgm = 1;
            }
            timer = delay_timer;
        }
	}

    void check_musicvolume()
    {
        // Music plays at a third of the setting normally, and at 0.15 of it while the boss-killed
        // flag is nonzero; a music setting of 1 gives 0.33 or 0.15.
        if (STATIC_ATTR.bosskiled_levelcomplete_flag == 0)
        {
            if (BGM1.volume != STATIC_ATTR.music * 0.33f) BGM1.volume = STATIC_ATTR.music * 0.33f;
            if (BGM2.volume != STATIC_ATTR.music * 0.33f) BGM2.volume = STATIC_ATTR.music * 0.33f;
        }
        else
        {
            if (BGM1.volume != STATIC_ATTR.music * 0.15f) BGM1.volume = STATIC_ATTR.music * 0.15f;
            if (BGM2.volume != STATIC_ATTR.music * 0.15f) BGM2.volume = STATIC_ATTR.music * 0.15f;
        }
    }
}
