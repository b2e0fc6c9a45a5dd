/*
 * Shows one achievement row: five progress balls, the next target's description, the gem reward
 * and a claim or empty button. Current_value picks the tracked statistic from STATIC_ATTR by
 * plate_index. gift_values holds five thresholds and gem_reward the gems paid for each.
 * STATIC_ATTR.nextGemRewardClaimIndex[plate_index] counts the rewards already claimed. Update
 * recomputes every part and raises the global ready-to-claim flag; claimReward pays out, advances
 * the claim index and clears that flag.
 */
using UnityEngine;

using UnityEngine.UI;

public class achievment_string : MonoBehaviour
{
    public int plate_index;
    /// <summary>
    /// Five thresholds, one per ball and per claimable reward, paired by index with gem_reward.
    /// </summary>
    public double[] gift_values = new double[5];
    public int[] gem_reward = new int[5];

    Text achieve_descr;//нужны чтобы менять их содержимое в зависимости от index и maxgraded_index
    Image[] balls = new Image[5];
    public Sprite empty_ball_sprite;
    public Sprite full_ball_sprite;
    Text claim_value_button;
    Text claim_value_empty;
    GameObject claim_button;
    GameObject empty_button;
    public double Current_value
    {
        get
        {
            switch (plate_index)
            {
                case 0: return STATIC_ATTR.total_monsters_killed;
                case 1: return STATIC_ATTR.total_coins_collected;
                case 2: return STATIC_ATTR.achvmnt_maxlevel;
                case 3: return STATIC_ATTR.achvmnt_sunstonesTotalCollected;
                case 4: return STATIC_ATTR.achvmnt_chestsOpen;
                case 5: return STATIC_ATTR.achvmnt_TapDamageMaxAtOnce;
                case 6: return STATIC_ATTR.achvmnt_BossesDefeated;
                case 7: return STATIC_ATTR.achvmnt_PplDPSMax;
                case 8: return STATIC_ATTR.achvmnt_BonusesCatched;
                case 9: return STATIC_ATTR.achvmnt_TapsTotal;
                case 10: return STATIC_ATTR.achvmnt_SoldiersUpgradesCount;
                case 11: return STATIC_ATTR.achvmnt_ResetWorldCount;
                // Divided by 3600 and truncated, so 7199 counts as 1.
                case 12: return (int)(STATIC_ATTR.achvmnt_SpendTimeInGame / 3600);
                case 13: return STATIC_ATTR.achvmnt_CriticalHitsCount;
                case 14: return STATIC_ATTR.achvmnt_CriticalHitsInSecond;
                case 15: return STATIC_ATTR.achvmnt_BoomsUsed;
                case 16: return STATIC_ATTR.achvmnt_FreeBoostUsed;
                case 17: return STATIC_ATTR.achvmnt_TasksComplete;
                default: return 0;

            }
        }
    }
    /// <summary>
    /// Mirrors Current_value so the value can be watched in the Inspector.
    /// </summary>
    public double TEST_current_value;//debug
    spawner spwnr;

    // Use this for initialization
    public void Awake()
    {
        // achieve_descr is assigned only in this method, so a non-null value means the references
        // are already set and a second call returns at once.
        if (achieve_descr != null) { return; }//уже выполнили

        spwnr = GameObject.FindGameObjectWithTag("spawnertag").GetComponent<spawner>();

        // Child layout: 1 is the claim button (text at child 1/child 0), 2 the description, 3 the
        // five balls, 4 the empty button (text at child 0/child 0).
        achieve_descr = transform.GetChild(2).GetComponent<Text>();
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i] = transform.GetChild(3).GetChild(i).GetComponent<Image>();
            // Balls start full; check_balls sets the correct sprite on the first Update.
            balls[i].sprite = full_ball_sprite;
        }
        claim_value_button = transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>();
        claim_value_empty = transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>();


        claim_button = transform.GetChild(1).gameObject;
        empty_button = transform.GetChild(4).gameObject;

    }

    // Update is called once per frame
    public void Update()
    {
        if (TEST_current_value != Current_value)
        {
            TEST_current_value = Current_value;
        }

        // Runs when Unity updates the active row, and also when achievement_icon calls it while
        // the list is hidden.
        check_balls();
        check_achieve_descr();
        check_gemrewardcount_text();
        check_claimButton();

    }




    void check_balls()
    {
        //check what to draw:
        for (int i = 0; i < balls.Length; i++)
        {
            // A ball is full once the value reaches its threshold; a value of 150 with thresholds
            // 10, 100, 1000… fills the first two.
            if (Current_value >= gift_values[i])
            { if (balls[i].sprite != full_ball_sprite) balls[i].sprite = full_ball_sprite; }
            else
            { if (balls[i].sprite != empty_ball_sprite) balls[i].sprite = empty_ball_sprite; }
        }
    }

    void check_achieve_descr()//чтобы текст был корректным и менялся при конечном обнолвении.
    {
        double gift_value = 0;
        // After all five rewards are claimed the index runs past the array, so the description
        // keeps showing the last threshold.
        if (STATIC_ATTR.nextGemRewardClaimIndex[plate_index] < gift_values.Length) { gift_value = gift_values[STATIC_ATTR.nextGemRewardClaimIndex[plate_index]]; }
        else { gift_value = gift_values[gift_values.Length - 1]; }
        // Counters that can grow large are formatted with double_to_string; small counts are
        // printed as whole numbers.
        switch (plate_index)
        {
            case 0://игровой мир - убить n монстров
                achieve_descr.text = "Kill " + STATIC_ATTR.double_to_string(gift_value) + " enemies";
                break;
            case 1://игровой мир - накопить n денег
                achieve_descr.text = "Collect " + STATIC_ATTR.double_to_string(gift_value) + " coins";
                break;
            case 2://игровой мир достч левелом n
                achieve_descr.text = "Reach level " + gift_value.ToString("0");
                break;
            case 3://игровой мир - Collect n sunstones
                achieve_descr.text = "Collect " + STATIC_ATTR.double_to_string(gift_value) + " sunstones";
                break;
            case 4://игровой мир - Откр. сундуки - тут просто открыть n сундуков
                achieve_descr.text = "Open " + gift_value.ToString("0") + " chests";
                break;
            case 5://игровой мир - макс урон за 1 тапок n
                achieve_descr.text = "Deal " + STATIC_ATTR.double_to_string(gift_value) + " damage in one tap";
                break;
            case 6://игровой мир - убить n боссов
                achieve_descr.text = "Defeat " + gift_value.ToString("0") + " bosses";
                break;
            case 7://наемники nДПС
                achieve_descr.text = "Reach " + STATIC_ATTR.double_to_string(gift_value) + " DPS of mercs";
                break;
            case 8://наемники - поймать n бонусных дроидов
                achieve_descr.text = "Catch " + gift_value.ToString("0") + " bonus droids";
                break;
            case 9://наемники - ткни n раз
                achieve_descr.text = "Tap " + STATIC_ATTR.double_to_string(gift_value) + " times total";
                break;
            case 10://наемники - прокачать наемников n раз
                achieve_descr.text = "Upgrade mercs " + STATIC_ATTR.double_to_string(gift_value) + " times";
                break;
            case 11://Мета - перезапустить игровой мир n раз
                // A threshold of 1 or less reads "first time"; larger ones read like "Restart
                // world 3 times".
                achieve_descr.text = "Restart world " + ((gift_value > 1) ? (gift_value.ToString("0") + " times") : ("first time"));
                break;
            case 12://время в игре
                achieve_descr.text = "Conduct " + gift_value.ToString("0") + " hours in game";
                break;
            case 13://кол-во критов всего
                achieve_descr.text = "Critical hits " + STATIC_ATTR.double_to_string(gift_value) + " times";
                break;
            case 14://кол-во критов в секунду
                achieve_descr.text = gift_value.ToString("0") + " Critical hits per second";
                break;
            case 15://Бум n раз
                achieve_descr.text = "Boom " + gift_value.ToString("0") + " times";
                break;
            case 16://бафф n раз
                achieve_descr.text = "Buff " + gift_value.ToString("0") + " times";
                break;
            case 17://выполнить n заданий
                achieve_descr.text = "Complete " + gift_value.ToString("0") + " tasks";
                break;
        }





    }

    void check_gemrewardcount_text()
    {
        // After the last reward is claimed, both reward texts are cleared.
        if (STATIC_ATTR.nextGemRewardClaimIndex[plate_index] < gem_reward.Length)
        {
            claim_value_button.text = gem_reward[STATIC_ATTR.nextGemRewardClaimIndex[plate_index]].ToString("0");
            claim_value_empty.text = gem_reward[STATIC_ATTR.nextGemRewardClaimIndex[plate_index]].ToString("0");
        }
        else
        {
            claim_value_button.text = string.Empty;
            claim_value_empty.text = string.Empty;
        }
    }

    public void claimReward()
    {
        // Relies on the claim index being below gem_reward.Length, which holds whenever
        // check_claimButton shows the claim button.
        spwnr.achievement_spawn_gems(gem_reward[STATIC_ATTR.nextGemRewardClaimIndex[plate_index]]);
        STATIC_ATTR.nextGemRewardClaimIndex[plate_index]++;
        // Clears the global flag; the next Update of any row that still has a claimable reward
        // sets it again.
        STATIC_ATTR.achievment_ready_to_claim_flag = 0;
        achievement_icon.AchievementReadyToClaimIndex = 0;
        STATIC_ATTR.TasksAchieves.Play_AchievemenCompleteSound();
        // Swapping the buttons now keeps the row from offering a second claim before its next
        // Update.
        claim_button.SetActive(false);
        empty_button.SetActive(true);
        plates_event_agregator.saveflag = 1;
        LeaderboardsAchievements.report_allachieves();
    }

    void check_claimButton()
    {
        int maxgraded_index = 0;
        // maxgraded_index is the last threshold reached before the first one missed: -1 when even
        // the first is missed, 4 when all are met; with thresholds 10, 100, 1000 and value 150 the
        // loop stops at i = 2 and gives 1.
        for (int i = 0; i < gift_values.Length; i++) { if (Current_value < gift_values[i]) { maxgraded_index = i - 1; break; } else { if (i == gift_values.Length - 1) maxgraded_index = i; } }
        // A reward is claimable while the claimed count is at most maxgraded_index. Every ready
        // row overwrites AchievementReadyToClaimIndex, so the last ready row in update order wins.
        if (STATIC_ATTR.nextGemRewardClaimIndex[plate_index] <= maxgraded_index)
        {
            STATIC_ATTR.achievment_ready_to_claim_flag = 1;
            achievement_icon.AchievementReadyToClaimIndex = plate_index;
            if (!claim_button.activeSelf)
            {
                empty_button.SetActive(false);
                claim_button.SetActive(true);
            }
        }
        else
        {
            // With rewards left but none reached, the empty button shows the next reward; once all
            // are claimed, both buttons are hidden.
            if (STATIC_ATTR.nextGemRewardClaimIndex[plate_index] < gem_reward.Length)
            {
                if (!empty_button.activeSelf)
                {
                    claim_button.SetActive(false);
                    empty_button.SetActive(true);
                }
            }
            else
            {
                if (empty_button.activeSelf || claim_button.activeSelf)
                {
                    claim_button.SetActive(false);
                    empty_button.SetActive(false);
                }
            }
            
        }
    }

    public void debug_test_log()
    {
        Debug.Log("Test");
    }
}
