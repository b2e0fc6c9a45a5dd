/*
 * Grays the buff button's images while a buff is active or no rewarded ad is ready, and paints
 * them white otherwise. It reads static flags on STATIC_ATTR and spawner and uses the gray shared
 * through TapGunSkills.gray.
 */
using UnityEngine;
using UnityEngine.UI;

public class buff_colorchanger : MonoBehaviour {
    public Image frame;
    public Image icon;
    public Image round;
    public Image buy_button;
    public Image bg_white;
    float timer = 0.25f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
           // The timer is decremented only while non-negative, so after the first 0.25 seconds it
           // stays below zero and the colors are set on every frame.
           if(timer >= 0)
                 timer -= Time.deltaTime;
            if(timer < 0)
            {
                if (STATIC_ATTR.buff_activated_flag == 1 || !spawner.RewardedAdsIsReady)
                {
                    frame.color = TapGunSkills.gray;
                    icon.color = TapGunSkills.gray;
                    round.color = TapGunSkills.gray;
                    buy_button.color = TapGunSkills.gray;
                    bg_white.color = TapGunSkills.gray;
                }
                else
                {
                    frame.color = Color.white;
                    icon.color = Color.white;
                    round.color = Color.white;
                    buy_button.color = Color.white;
                    bg_white.color = Color.white;
                }
            }

	}
}
