/*
 * Keeps six side buttons' active_flag in step with whether their content panels are shown,
 * checking once in Start and again on every frame. Indices are fixed: 0 swords, 1 skills, 2
 * finger, 3 stars, 4 statistics, 5 bag, so side_buttons needs at least six entries.
 */
using UnityEngine;

public class change_side_button_activity_status : MonoBehaviour 
{
    public side_buttons_imgchng[] side_buttons;
    public GameObject swords_content;
    public GameObject skillz_content;
    public GameObject finger_content;
    public GameObject stars_content;
    public GameObject statistics_content;
    public GameObject bag_content;
	
	void Start () 
    {
        check_or_change_flags();
	}
	
	void Update () 
    {
        check_or_change_flags();
	}

    void check_or_change_flags()
    {
        // activeInHierarchy is used, so a panel counts as open only when its parents are active
        // too. Each flag is written only when it disagrees with the panel, and a flag holding any
        // value other than 0 or 1 is left unchanged.
        if (swords_content.activeInHierarchy && side_buttons[0].active_flag == 0) side_buttons[0].active_flag = 1;
        else if(!swords_content.activeInHierarchy && side_buttons[0].active_flag == 1) side_buttons[0].active_flag = 0;

        if (skillz_content.activeInHierarchy && side_buttons[1].active_flag == 0) side_buttons[1].active_flag = 1;
        else if (!skillz_content.activeInHierarchy && side_buttons[1].active_flag == 1) side_buttons[1].active_flag = 0;

        if (finger_content.activeInHierarchy && side_buttons[2].active_flag == 0) side_buttons[2].active_flag = 1;
        else if (!finger_content.activeInHierarchy && side_buttons[2].active_flag == 1) side_buttons[2].active_flag = 0;

        if (stars_content.activeInHierarchy && side_buttons[3].active_flag == 0) side_buttons[3].active_flag = 1;
        else if (!stars_content.activeInHierarchy && side_buttons[3].active_flag == 1) side_buttons[3].active_flag = 0;

        if (statistics_content.activeInHierarchy && side_buttons[4].active_flag == 0) side_buttons[4].active_flag = 1;
        else if (!statistics_content.activeInHierarchy && side_buttons[4].active_flag == 1) side_buttons[4].active_flag = 0;
        if (bag_content.activeInHierarchy && side_buttons[5].active_flag == 0) side_buttons[5].active_flag = 1;
        else if (!bag_content.activeInHierarchy && side_buttons[5].active_flag == 1) side_buttons[5].active_flag = 0;
    }
}
