/*
 * Switches this icon between a plain and a notice sprite every half second, following
 * STATIC_ATTR.achievment_ready_to_claim_flag. When the notice appears, it scrolls the achievement
 * list toward the claimable row. Awake collects the achievment_string rows under Content and runs
 * their Awake early. While Content is hidden Unity does not update those rows, so this script
 * updates them itself to keep the flag current.
 */
using UnityEngine;

using UnityEngine.UI;

public class achievement_icon : MonoBehaviour {
    /// <summary>
    /// Written by achievment_string when a reward is claimable, and reset to 0 on claim.
    /// </summary>
    public static int AchievementReadyToClaimIndex = 0;
    public Sprite simple_icon;
    public Sprite notice_icon;
    Image img;
    public GameObject Content;
    achievment_string[] strings;
    public RectTransform AchievementScrollViewContent;
    void Awake () {
        img = GetComponent<Image>();
        strings = new achievment_string[Content.transform.childCount];
        for(int i=0; i<strings.Length; i++) 
        {
            strings[i] = Content.transform.GetChild(i).GetComponent<achievment_string>(); 
            strings[i].Awake();
        }
    }
    float timer = 0.5f;
    void Update () {
        if (timer > 0) { timer -= Time.deltaTime; }
        else
        {
            timer = 0.5f;
            if (!Content.activeInHierarchy)
            {
                foreach (achievment_string a in strings) { a.Update(); }
            }
            if (STATIC_ATTR.achievment_ready_to_claim_flag == 1 && img.sprite != notice_icon)
            {
                SetAchievementContentPosition();
                img.sprite = notice_icon;
            }
            else if (STATIC_ATTR.achievment_ready_to_claim_flag == 0 && img.sprite != simple_icon)
            {
                img.sprite = simple_icon;
            }
        }
    }

    public void SetAchievementContentPosition()
    {
        foreach (achievment_string a in strings) { a.Update(); }
        // The rows are refreshed first so the index is current. Rows 0–4 use offset -20, 5–9 use
        // 280, 10–14 use 568 and later rows 650; index 7 gives 280.
        if(AchievementReadyToClaimIndex<=4) AchievementScrollViewContent.localPosition = new Vector2(AchievementScrollViewContent.localPosition.x, -20);
        else if(AchievementReadyToClaimIndex <= 9) AchievementScrollViewContent.localPosition = new Vector2(AchievementScrollViewContent.localPosition.x, 280);
        else if (AchievementReadyToClaimIndex <= 14) AchievementScrollViewContent.localPosition = new Vector2(AchievementScrollViewContent.localPosition.x, 568);
        else AchievementScrollViewContent.localPosition = new Vector2(AchievementScrollViewContent.localPosition.x, 650);
    }

}
