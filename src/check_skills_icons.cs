/*
 * Shows the icon of each of ten skills whose level is above 0, and a question-mark placeholder for
 * the rest. It refreshes whenever the object is enabled. The icons are the first ten children, and
 * question_icons must line up with them by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class check_skills_icons : MonoBehaviour {

    public GameObject[] question_icons;
    GameObject[] icons = new GameObject[10];
	// Use this for initialization
	void Awake () {
        for (int i = 0; i < icons.Length; i++)
            icons[i] = gameObject.transform.GetChild(i).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnEnable()
    {
        check_tapskill_icons();
    }

    void check_tapskill_icons()
    {
        // If the icons have not been gathered yet, Awake is run here first.
        if (icons[0] == null) Awake();
        int level = 0;
        for (int i = 0; i < icons.Length;i++ )
        {
            // The index order fixes which STATIC_ATTR skill level each child reflects.
            switch(i)
            {
                case 0:{level = STATIC_ATTR.rain_of_blades_level;break;}
                case 1:{level = STATIC_ATTR.vorpal_sword_level;break;}
                case 2:{level = STATIC_ATTR.smash_level;break;}
                case 3:{level = STATIC_ATTR.call_to_arms_level;break;}
                case 4:{level = STATIC_ATTR.wrath_of_sky_level;break;}
                case 5:{level = STATIC_ATTR.cash_magnet_level;break;}
                case 6:{level = STATIC_ATTR.timetravel_level;break;}
                case 7:{level = STATIC_ATTR.fury_level;break;}
                case 8:{level = STATIC_ATTR.banner_of_light_level;break;}
                case 9:{level = STATIC_ATTR.rain_of_gold_level;break;}
                default:break;
            }
            if (level > 0)
            {
                // Toggles only when the icon's state differs, and then sets its question icon the
                // opposite way.
                if (!icons[i].activeSelf) { icons[i].SetActive(true); question_icons[i].SetActive(false); }
            }
            else
            {
                if (icons[i].activeSelf) { icons[i].SetActive(false); question_icons[i].SetActive(true); }
            }
        }
    }
}
