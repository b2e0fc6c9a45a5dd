/*
 * Runs a tap-to-fight loop. It keeps one monster instance as a child of this transform, lowers the
 * shared static monster_hp on every tap or automatic hit, and when the value reaches zero it pays
 * coins and gems, advances task and achievement counters, and plays the kill effects. Level moves
 * change STATIC_ATTR.level within 1..max_level, destroy and re-spawn the monster, and set
 * check_or_change_counter, which check_or_change_level uses to count kills before raising
 * max_level. Move requests that arrive while STATIC_ATTR.change_block_flag is set are stored in
 * next_level_flag or prev_level_flag, and Update replays them once the block clears. The class
 * also handles gem purchases, timed power-ups ticked in FixedUpdate, and rewarded ads from two
 * providers whose callbacks set a pending reward that claim_reward_for_ad_watching pays out.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine.Advertisements;


public class spawner : MonoBehaviour
{	
	
	/// <summary>
	/// On boss levels its time counts down. Update treats Mathf.Ceil(time) == 0 as a lost fight.
	/// </summary>
	public timeline _timeline;
	public HP_line hpline;

	/// <summary>
	/// When this is 1, Update calls check_or_change_level and then new_monster, and sets it back to
	/// 0.
	/// </summary>
	public static int New_Enemy = 0;

	public Transform particle;
	public Transform particle_crit;

	/// <summary>
	/// Spawned particle instance for the current hit. temp_particle holds the prefab it is cloned
	/// from, either particle or particle_crit depending on the last crit roll.
	/// </summary>
	private Transform tmp_particle;
	private Transform temp_particle;

	public bg_change change_bg;

	public GameObject fightboss_button;
	private Image fightboss_current_sprite;
	public Sprite fightboss_green;
	public Sprite fightboss_red;

	/// <summary>
	/// Prefabs indexed by generate_monster_num. Index 16 is handled as the chest monster, which
	/// gets four times the hit points and extra coins.
	/// </summary>
	public Transform[] monsters;

	public Transform trans;
	public static Transform monster_public_link;

	/// <summary>
	/// Static and shared with other classes. A value of 0 means the monster has just died. Update
	/// then sets it to -1 so the kill is paid out only once.
	/// </summary>
	public static doubleX monster_hp;
	/// <summary>
	/// Hit points after the chest multiplier but before the boss reduction from
	/// sunstone_less_bosshp_mltpr.
	/// </summary>
	public static doubleX monster_hp_backup = (doubleX)0;

    /// <summary>
    /// Coin total for the current kill, computed by REWARD and split across the spawned coins.
    /// </summary>
    private double next_reward = 0;
    private double reward = 1e+102;

	private Vector3 temp_coord;

	private AtomizeOnClick script = null;


	/// <summary>
	/// Queued forward move: 0 means none, 1 means one step, and 10 or 100 mean a jump of that many
	/// levels. It is only set while prev_level_flag is 0, so at most one direction is queued.
	/// </summary>
	private int next_level_flag = 0;
	/// <summary>
	/// Queued backward move, using the same codes as next_level_flag.
	/// </summary>
	private int prev_level_flag = 0;

	/// <summary>
	/// Index into monsters for the monster currently spawned. set_monster_hp reads it to apply the
	/// chest multiplier.
	/// </summary>
	private int rndm = -1;

	/// <summary>
	/// State code for level progress. At the frontier (level == max_level) it counts kills toward
	/// 10. Otherwise -1 means a boss at the frontier, -2 a boss below the frontier, and -3 an
	/// ordinary level below the frontier. It is persisted as 10 minus this value.
	/// </summary>
	public static int check_or_change_counter = 0;

	System.Random rnd;

	private NameGenerator namegenerator;

	private Transform trans_form;

		/// <summary>
		/// Set when the boss timer runs out, so old_monster runs once per expiry instead of on
		/// every frame. Moves between levels and a heart purchase clear it.
		/// </summary>
		private int oldmonster_flag = 0;

		public GameObject WarningBG;
		public GameObject before_boss;
		public GameObject leaving_boss;
		public GameObject another_try;
		public GameObject noheartsleft;

		public coin CoinPrefab;
			public dropgem GemPrefab;
			private dropgem GemInstance;
		
		int coin_count = 0;
		private coin CoinInstance;

		/// <summary>
		/// Set by new_monster for horned monster indexes. A kill of such a monster advances task 4.
		/// </summary>
		private int horn_monster_flag;
		/// <summary>
		/// Set by new_monster for robot indexes. A kill of such a monster advances task 2 and also
		/// plays the appear sound on spawn.
		/// </summary>
		private int robot_monster_flag;

		/// <summary>
		/// Allowed monster indexes for each background, chosen by STATIC_ATTR.current_bg_index from
		/// 0 to 11 in generate_monster_num. An index may appear under several backgrounds.
		/// </summary>
		private int[] monster_indexes_bg0 = {2, 6, 11, 12, 13, 19, 20, 21, 38, 55};
		private int[] monster_indexes_bg1 = {0, 1, 11, 15, 22, 25, 27, 31, 35, 36};
		private int[] monster_indexes_bg2 = {9, 17, 20, 34, 39, 40, 41, 42, 43};
		private int[] monster_indexes_bg3 = {4, 7, 18, 22, 24, 26, 30, 32, 33};
		private int[] monster_indexes_bg4 = {5, 8, 18, 22, 24, 26, 30, 32, 33, 14};
		private int[] monster_indexes_bg5 = {2, 3, 10, 12, 15, 27, 38, 34, 36, 37, 46};
		private int[] monster_indexes_bg6 = {7, 10, 23, 25, 28, 29, 32, 35, 40, 47};
		private int[] monster_indexes_bg7 = {1, 4, 8, 23, 24, 26, 29, 33, 36};
		private int[] monster_indexes_bg8 = {41, 40, 38, 31, 22, 44, 45};
       private int[] monster_indexes_bg9 = {48, 49, 50, 51, 52, 53, 54, 55, 56};
		private int[] monster_indexes_bg10 = {57, 58, 59, 60, 61, 62, 63, 64, 65, 75};
		private int[] monster_indexes_bg11 = {66, 67, 68, 69, 70, 71, 72, 73, 74};
        /// <summary>
        /// The last four generated indexes, newest first. Any index in this list is rejected, so a
        /// monster does not repeat within four spawns. The -1 entries never match a real index.
        /// </summary>
        private int[] monster_indexes_prev = {-1, -1, -1, -1};

	/// <summary>
	/// Monster index groups that pick the death sound category: glass is 1, organic is 2, robots is
	/// 3, and any other index is 0. The others list is not read by SetMonsterDeathSoundCategory.
	/// </summary>
	private int[] monstercategory_glass = {24, 36, 60};
	private int[] monstercategory_organic = {1, 5, 9, 11, 12, 13, 14, 17, 20, 22, 23, 25, 27, 29, 30, 31, 35, 42, 43, 44, 45, 46, 48, 50, 51, 53, 54, 57, 59, 61, 62, 63, 64, 66, 67, 72, 74, 75};
	private int[] monstercategory_robots = {4, 7, 18, 26, 32, 33, 47, 56, 58, 65, 73};
	private int[] monstercategory_others = {0, 2, 3, 6, 8, 10, 15, 16, 19, 21, 28, 34, 37, 38, 39, 40, 41, 49, 52, 55, 68, 69, 70, 71};

	public tap_dmg_shower dmg_shower;

	/// <summary>
	/// World position used by the parameterless instant_spawn_coins.
	/// </summary>
	public static Vector2 powerups_coins_position;

	//TAPSKILLS
		public GameObject powerups_claim;
		public GameObject lookAtAd;
		public GameObject gem_reward_offer;
		public Text gem_reward_offer_text;
		public GameObject coins_reward_offer;
		public Text coins_reward_offer_text;
		public GameObject Thanks4AdLooking;
		public GameObject Thanks4BUFFAdLooking;

		private int adwatch_reward_type;  //0 - coins,  1 - gems
		/// <summary>
		/// Amount paid by claim_reward_for_ad_watching. It is reset to 0 together with
		/// adwatch_reward_type = -1 once the reward is claimed or the ad fails.
		/// </summary>
		private double adwatch_reward_amount;
		private Vector2 adwatch_reward_spawn_position;

	public GameObject want_to_buy_gems_object;
	public timer_for_tapskills Tap_skills_timer;

	public GameObject Boom_wrathofthesky;

	/// <summary>
	/// Set to 1 while a bought strike is waiting to land, so a second purchase cannot start before
	/// kill_monster_after clears it.
	/// </summary>
	private int boom_now_flag = 0;

    /// <summary>
    /// Set to 1 while the auto-hit power-up runs. FixedUpdate does nothing for it while the flag is
    /// 0.
    /// </summary>
    public int robofinger_flag = 0;
    public float robofinger_timer = 0.0f;

    /// <summary>
    /// Counts down from 1 second. Together with robofinger_hits_was_in_this_second it spaces the
    /// automatic hits at 25 per second.
    /// </summary>
    private float robofinger_hit_timer = 0.0f;
    private int robofinger_hits_was_in_this_second = 0;

    public Image robofinger_icon;

    public Text robofinger_timertext;

    public Image Buff_icon;

	public Text Buff_timertext;
    public float buff_timer = 0.0f;


    /// <summary>
    /// Start time of the damage buff. FixedUpdate measures its 7200-second span against
    /// DateTime.Now, not frame time.
    /// </summary>
    public DateTime buff_use_date;


    public AudioSource hitsource1;
    public AudioSource hitsource2;
    public AudioSource hitsource3;

    public AudioSource robofingersource1;
    public AudioSource robofingersource2;
    public AudioSource robofingersource3;

    /// <summary>
    /// Time of the last auto-hit sound, in OADate days times 10^7. The gap of more than 5 units
    /// used by the throttle is 5e-7 days, about 0.043 seconds.
    /// </summary>
    long lastrobofingersoundtime = 0;
    /// <summary>
    /// Round-robin position over the three robofinger sources, so overlapping hits play on
    /// different sources instead of cutting each other off.
    /// </summary>
    private int robofingersourcecounter = 0;
    private int hitsourcecounter = 0;
    public AudioClip[] taphits_clips;

    public AudioClip robotappear_clip;
    public AudioSource robotappear_source;
    long lasthitsoundtime = 0;

	public monster_growl MonsterGrowl;

		public sound_boss SoundBoss;

    public background_critmove BGCritMove;

	public GameObject NextLevelAnimation;

	/// <summary>
	/// Counts only the hits that take the monster from positive hit points to zero.
	/// </summary>
	public static long monsters_killed = 1;

	/// <summary>
	/// When it is 0 or more, new_monster spawns monsters[Spawn_Monster_ID - 1] instead of a random
	/// pick, so the value is one-based.
	/// </summary>
	public int Spawn_Monster_ID = -1;

	/// <summary>
	/// Last level seen by Update. A change of level disables the fight-boss button for FBB_timer
	/// seconds.
	/// </summary>
	private int FBB_prev_level;
	private float FBB_timer = 1;
	private Button FBB_button;

	/// <summary>
	/// Channel levels for boss tints. new_monster picks one entry per colour channel.
	/// </summary>
	public static float[] values_for_color = {0.0f, 0.7f, 0.85f, 1.0f};

	/// <summary>
	/// Refreshed every frame from either ad provider, so other code can read it without asking the
	/// providers.
	/// </summary>
	public static bool RewardedAdsIsReady = false;

	private int vungle_adtype_flag;  //0 - buff, 1 - loot

	public Button lookatad_yes_button;
	public Button x2damage_buff_button;
	/// <summary>
	/// Seconds left during which the x2 damage button stays disabled after an ad request. Update
	/// turns the button back on once this drops below 0.
	/// </summary>
	private float blockx2damage_buff_timer;

	/// <summary>
	/// Restores the progress counter, then creates the first monster with its hit points and name,
	/// and hooks up the fight-boss button and the Vungle ad callback.
	/// </summary>
	void Start () 
	{
		// The saved value is stored as 10 minus the counter. Below the frontier,
		// check_or_change_level replaces it with the code derived from the level, so the restored
		// count only survives at max_level.
		if (STATIC_ATTR.level != STATIC_ATTR.max_level)
		{
			check_or_change_counter = 10 - STATIC_ATTR.check_or_change_counter;
			check_or_change_level();
		}

		// Ad rewards drop 3 world units below the money counter.
		adwatch_reward_spawn_position = new Vector2(STATIC_ATTR.money_text_position.x, STATIC_ATTR.money_text_position.y - 3.0f);

		temp_particle = particle;

		rnd = new System.Random();
		
		trans_form = transform;

		
		// This local rndm shadows the field, so the field keeps its earlier value. set_monster_hp
		// therefore does not apply the chest multiplier for this first spawn, and the chest branch
		// below applies it here.
		int rndm = generate_monster_num();
		SetMonsterDeathSoundCategory(rndm);
		trans = (Transform) Instantiate(monsters[rndm], trans_form.position, trans_form.rotation);
		
		namegenerator = (NameGenerator) GetComponent(typeof(NameGenerator));

		trans.parent = trans_form;
		
		monster_public_link = trans;

		// The kill animation of this component is triggered from Update when the monster's hit
		// points reach zero.
		script = (AtomizeOnClick) trans.gameObject.AddComponent(typeof(AtomizeOnClick));

		trans.gameObject.AddComponent(typeof(antidoublespawnbug));

		set_monster_hp();

		
		if (rndm == 16) //SUNDUK
		{
			monster_hp *= 4;
			STATIC_ATTR.chest_monster_flag = 1;
		}
		
        namegenerator.set_new_name();
		

		hpline.gameObject.SetActive(true);

		fightboss_current_sprite = fightboss_button.GetComponent<Image>();
		FBB_button = fightboss_button.transform.GetChild(0).GetComponent<Button>();

		// One handler serves both Vungle ad types. vungle_adtype_flag tells it whether the buff or
		// the loot reward was requested.
		Vungle.init( "YOUR_VUNGLE_APP_ID", "Test_iOS", "" );
		Vungle.onAdFinishedEvent += HandleShowResultBUFFVungle;

	}	
	
	
	
	/// <summary>
	/// Each frame it refreshes ad readiness and button states, persists the counter, replays queued
	/// level moves, pays out a kill at most once, spawns the next monster on request, and checks
	/// the boss timer.
	/// </summary>
	void Update () {
		if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo") || Vungle.isAdvertAvailable())
		{
			RewardedAdsIsReady = true;
		}
		else
		{
			RewardedAdsIsReady = false;
		}


		// Keeps the x2 damage button disabled until the 5-second block set by ShowRewardedAdBUFF
		// runs out.
		if(blockx2damage_buff_timer >= 0) 
		{
			blockx2damage_buff_timer -= Time.deltaTime;
			if(x2damage_buff_button.enabled == true) {x2damage_buff_button.enabled = false;}
		}
		if(blockx2damage_buff_timer < 0 && x2damage_buff_button.enabled == false) 
		{
			x2damage_buff_button.enabled = true;
		}



		// The fight-boss button shows only while the frontier is a boss level and the player
		// stands on it or one level below. For example, with max_level 15 it shows on levels 14
		// and 15.
		if (STATIC_ATTR.max_level % 5 == 0 && STATIC_ATTR.level >= STATIC_ATTR.max_level - 1)
		{
			if (!fightboss_button.activeSelf)
			{fightboss_button.SetActive(true); if(STATIC_ATTR.DEBUGDEBUGSOOKA == 1) {next_or_prev_level();}}
		}
		else if (STATIC_ATTR.max_level % 5 != 0 || (STATIC_ATTR.max_level % 5 == 0 && STATIC_ATTR.level < STATIC_ATTR.max_level - 1))
		{
			if (fightboss_button.activeSelf)
			fightboss_button.SetActive(false);
		}


		// After every level change the fight-boss button stays disabled for 1 second, and is
		// turned back on only if the level has not changed again in that time.
		if (FBB_timer >= 0) {FBB_timer-=Time.deltaTime;}
		else {if (STATIC_ATTR.level == FBB_prev_level) {FBB_button.enabled = true;}}

		if (STATIC_ATTR.level != FBB_prev_level)
		{
			FBB_prev_level = STATIC_ATTR.level;
			FBB_button.enabled = false;
			FBB_timer = 1.0f;
		}



		// Red sprite while standing on the boss frontier, green one level before it.
		if (STATIC_ATTR.level == STATIC_ATTR.max_level && (fightboss_current_sprite.sprite != fightboss_red))
		{
			fightboss_current_sprite.sprite = fightboss_red;
		}
		if (STATIC_ATTR.level == STATIC_ATTR.max_level - 1 && (fightboss_current_sprite.sprite != fightboss_green))
		{
			fightboss_current_sprite.sprite = fightboss_green;
		}

		// Example: a counter of 3 is stored as 7, and a counter of -1 is stored as 11.
		if (10 - check_or_change_counter != STATIC_ATTR.check_or_change_counter)
			STATIC_ATTR.check_or_change_counter = 10 - check_or_change_counter;

		
        
		

		// A queued single step onto a boss frontier is replayed even while level changes are
		// blocked, matching the exception in next_level.
		if (STATIC_ATTR.level + 1 == STATIC_ATTR.max_level && STATIC_ATTR.max_level % 5 == 0 && next_level_flag == 1)
		{
			next_level_flag = 0;
			next_level();
		}

		// Queued moves run only after new_monster has cleared change_block_flag. Each flag is
		// cleared before the move, so a move runs once.
		if (STATIC_ATTR.change_block_flag == 0)
		{
			if (next_level_flag == 10 || next_level_flag == 100 || next_level_flag == 1)
			{
				if (next_level_flag == 1)
				{
					next_level_flag = 0;
					next_level();
				}
				else
				if (next_level_flag == 10)
				{
					next_level_flag = 0;
						right_DO(10);}
				else
				if (next_level_flag == 100)
				{
					next_level_flag = 0;
						right_DO(100);}
				}
		}

		if (STATIC_ATTR.change_block_flag == 0 & prev_level_flag != 0)
		{
			if (prev_level_flag == 1)
			{
				prev_level_flag = 0;
					prev_level();
				}
			else
			if (prev_level_flag == 10)
			{
				prev_level_flag = 0;
					left_DO(10);
				}
			else
			if (prev_level_flag == 100)
			{
				prev_level_flag = 0;
					left_DO(100);
				}
				else
				{
					Debug.Log("Strannaya huinya: Prev level flag = " + prev_level_flag);
				}
		}

		// Kill payout. Setting -1 stops this block from running on the next frame, and
		// change_block_flag holds back level moves until new_monster clears it.
		if ((double) monster_hp == 0)
		{
			monster_hp = -1;    //костыль!
			STATIC_ATTR.change_block_flag = 1;
			
			next_reward = REWARD();
				
			// Small rewards drop one coin per unit. For example, a reward of 3 gives 3 coins of 1
			// each. Larger rewards drop 1 to 3 coins, since Next's upper bound is exclusive. A
			// reward of 0 spawns no coins.
			if (next_reward <= 5)
			{
				coin_count = (int) next_reward;
			}	
			else {
				coin_count = rnd.Next(1, 4);}
	
			// Bosses and chests drop 8 extra coins when at most 10 coins are on screen. A chest on
			// a boss level adds 8 more if the count is still 14 or less. For example, 2 coins with
			// 5 on screen become 10 and then 18.
			if ((STATIC_ATTR.chest_monster_flag == 1) || (STATIC_ATTR.level % 5 == 0))
			{
				if (coin.coins_on_screen <= 10)
				{
					coin_count += 8;
				}

				if (coin_count <= 14)
				{
					if (STATIC_ATTR.chest_monster_flag == 1 && STATIC_ATTR.level % 5 == 0)
					{
						coin_count += 8;
					}
				}
			}
			
			for (int i = 0; i < coin_count; i++)
			{
				CoinInstance = CoinPrefab.Spawn(new Vector2 (trans_form.position.x + UnityEngine.Random.Range(-0.5f, 0.5f),trans_form.position.y + UnityEngine.Random.Range(1.0f, 2.0f)), trans.rotation);
			
				CoinInstance.trans.parent = trans_form;
				// Each coin gets the floor of the share, and the last coin also gets the
				// remainder. For example, 100 over 3 coins gives 33, 33 and 34.
				CoinInstance.money_on_coin = Math.Floor((next_reward / coin_count));
				if (i == coin_count-1) {	
					CoinInstance.money_on_coin += (next_reward % coin_count);
				}
			}
			// Beating a frontier boss drops 2 to 5 gems. The level 5 boss always drops them, and
			// later bosses drop them on a 210 in 1000 roll. The integer Range excludes 6.
			if(STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.max_level == STATIC_ATTR.level)
			{
				if (STATIC_ATTR.level == 5)
				{
					instant_spawn_gems(UnityEngine.Random.Range(2, 6));
				}
				else if (UnityEngine.Random.Range(0f, 1000f) < 210f)
				{
					instant_spawn_gems(UnityEngine.Random.Range(2, 6));
				}
				
                    StartCoroutine(show_nextlevelanim_after(0.5f));
			}
			if(STATIC_ATTR.chest_monster_flag == 1)
			{
				STATIC_ATTR.achvmnt_chestsOpen++;
				tasks.task_increase_value(9, 1);
			}
			if(horn_monster_flag == 1)
			{
				tasks.task_increase_value(4, 1);
			}
			if(robot_monster_flag == 1)
			{
				tasks.task_increase_value(2, 1);
			}
				if (STATIC_ATTR.level % 5 == 0)
				{
					STATIC_ATTR.achvmnt_BossesDefeated ++;
					tasks.task_increase_value(5, 1);
				}
				
			STATIC_ATTR.total_monsters_killed ++;
			tasks.task_increase_value(3, 1);

			script.kill_animation();

			// Ceil(-1) is not 0, so the boss time-out check below cannot fire for a monster that
			// is already dead.
			this._timeline.time = -1;

			namegenerator.name_text.text = "";

            if (STATIC_ATTR.level % 5 != 0 || STATIC_ATTR.level < STATIC_ATTR.max_level)
            {
                SoundBoss.play_NotBossKilled();
            };

			if(STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
			{
				SoundBoss.play_WinBossNextLvl();
				STATIC_ATTR.bosskiled_levelcomplete_flag = 1;
			}
		}
		
		// check_or_change_level must run before new_monster because it may change the level, which
		// the new monster's hit points and scale depend on.
		if (New_Enemy == 1)
		{
			check_or_change_level();
			New_Enemy = 0;
			new_monster();
		}

		// The timer is only shown on boss levels, that is on every fifth level.
		if (STATIC_ATTR.level % 5 != 0)
		{
			if (_timeline.gameObject.activeSelf)
			{
				_timeline.gameObject.SetActive(false);
			}
		}
		else
		{	

			if (!_timeline.gameObject.activeSelf)
			{
				_timeline.gameObject.SetActive(true);
			}
			
			// Hearts are lost only when the boss at the frontier beats the timer. Losing to a boss
			// below the frontier just triggers old_monster.
			if(Mathf.Ceil(this._timeline.time) == 0 && oldmonster_flag == 0)
			{
				
				SoundBoss.play_LoseBoss(); //ЗВУК ПОРАЖЕНИЯ
				

				oldmonster_flag = 1;
				if (STATIC_ATTR.level == STATIC_ATTR.max_level)
				{
					STATIC_ATTR.hearts_current --;
				}
				old_monster();
			}
		}
	}

	/// <summary>
	/// Runs the auto-hit power-up and the countdown display for the 2-hour damage buff.
	/// </summary>
	void FixedUpdate()
	{
        if (robofinger_flag == 1)
        {
            // Shown as mm:ss. For example, 299.5 seconds shows "04:59".
            robofinger_timertext.text = ((int)robofinger_timer / 60).ToString("00") + ":" + ((int)(robofinger_timer - ((int)robofinger_timer / 60) * 60)).ToString("00");
                
            robofinger_timer -= Time.deltaTime;
            robofinger_hit_timer -= Time.deltaTime;

            // The hits due so far in this second are (1 - hit_timer) / 0.04, that is 25 per
            // second. The +0.1 absorbs float error so that 24.998 counts as 25. Every missed hit
            // fires in the same step, so a long frame catches up.
            if (robofinger_hits_was_in_this_second < (int)(((1.0f - robofinger_hit_timer) / 0.04f) + 0.1f))
            {
                int roboiter = (int)(((1.0f - robofinger_hit_timer) / 0.04f) - robofinger_hits_was_in_this_second + 0.1);
                for (int i = 0; i < roboiter; i++)
                {
                    robofinger_attack();
                    // Each automatic hit also counts as a click for
                    // tap_skills.rain_of_gold_clicks.
                    tap_skills.rain_of_gold_clicks();
                    robofinger_hits_was_in_this_second++;
                }
            }
            if (robofinger_hit_timer <= 0)
            {
                robofinger_hit_timer = 1.0f;
                robofinger_hits_was_in_this_second = 0;
            }

            if (robofinger_timer <= 0)
            {
                // Restores the white icon tint that robofinger_activator greyed out.
                robofinger_icon.color = new Color(1.0f, 1.0f, 1.0f);
                robofinger_timertext.text = "";
                robofinger_flag = 0;
            }
        }


        if (STATIC_ATTR.buff_activated_flag == 1)
        {
            TimeSpan usedfor = DateTime.Now.Subtract(buff_use_date);
            // The remaining time comes from wall-clock time since buff_use_date. For example, 1830
            // seconds used leaves 5370 seconds, shown as 01:29:30.
            float bufftimereserve = 7200 - (float)usedfor.TotalSeconds;
			
            int hrs;
            int mins;
			int secs;
            
            hrs = (int)bufftimereserve / 3600;
            mins = (int)(bufftimereserve - hrs * 3600) / 60;
            secs = (int)(bufftimereserve - hrs * 3600 - mins * 60);

            Buff_timertext.text = hrs.ToString("00") + ":" + mins.ToString("00") + ":" + secs.ToString("00");

            if (usedfor.TotalSeconds > 7200)
            {
                STATIC_ATTR.buff_activated_flag = 0;
                Buff_timertext.text = "";
            }
        }
    }

	/// <summary>
	/// Handles a tap. The click counter goes up even when the tap lands on a blocked area.
	/// </summary>
	public void attack_check()
	{
		STATIC_ATTR.click_counter_count++;

		temp_coord = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		
		// Taps below y = -1.775 and taps in the top central band (y > 7.25 and |x| < 1.9) do not
		// attack.
		if (temp_coord.y > -1.775f) //условия не нажимать по скилл-шару
		{
			if (!(temp_coord.y > 7.25f && temp_coord.x > -1.9f && temp_coord.x < 1.9f))
			{
				click_attack();
			
				// z = -5 puts the hit particle in front of the monster.
				temp_coord.Set(temp_coord.x, temp_coord.y, -5);
				tmp_particle = (Transform) temp_particle.Spawn (temp_coord, trans_form.rotation);
				
                play_taphitsound();
                
				tmp_particle.parent = trans_form;
			}
		}
	}

    /// <summary>
    /// Computes one hit's damage and subtracts it from monster_hp. Both taps and automatic hits
    /// call it. It also picks the particle prefab that the caller spawns next.
    /// </summary>
    private void click_attack()
    {
        int iscrit = 0;
        // Example: click_damage 100 with the buff doubles to 200, tapgun bonus 10 gives 210, and a
        // sword multiplier of 1.5 gives 315 after Ceiling.
        double tempdamage = Math.Ceiling((STATIC_ATTR.click_damage * (STATIC_ATTR.buff_activated_flag == 1 ? 2 : 1) + STATIC_ATTR.tapgun_bonus_total) * STATIC_ATTR.vorpal_sword_multiplier);
        // The roll from 0 to 10000, divided by 100, becomes a percent from 0 to 100. It is
        // compared with smash_multiplier when that is non-zero, and with Mercenaries.crit_chance
        // otherwise.
        if ((System.Math.Max(0.0f, System.Math.Min(10000.0f, rnd.Next(0, 10001))) / 100.0f) <= ((STATIC_ATTR.smash_multiplier == 0) ? Mercenaries.crit_chance : STATIC_ATTR.smash_multiplier))
        {
            tempdamage = Math.Round(tempdamage * (Mercenaries.crit_mltpr * STATIC_ATTR.sunstone_crit_damage_mltpr));

            temp_particle = particle_crit;
			BGCritMove.ShakeScreenFromCritHit();
            iscrit = 1;

    		STATIC_ATTR.achvmnt_CriticalHitsCount++;
    		tasks.task_increase_value(13, 1);
            // Crit times go into a ring buffer. The write position wraps at the array length, so
            // the oldest entry is overwritten.
            STATIC_ATTR.crit_hits_time[STATIC_ATTR.crits_write_pos] = DateTime.Now.ToOADate();
            STATIC_ATTR.crits_write_pos = (STATIC_ATTR.crits_write_pos + 1) % STATIC_ATTR.crit_hits_time.Length;
        }
        else
        {
            temp_particle = particle;
        }

        // Applies only when both thresholds are non-zero. A roll from 0 to 10000 below
        // fury_x3_value doubles the damage, below fury_x4_value triples it, and otherwise
        // quadruples it.
        if (STATIC_ATTR.fury_x3_value != 0 && STATIC_ATTR.fury_x4_value != 0)
        {
            int iscritx3 = rnd.Next(0, 10001);
            if (iscritx3 < STATIC_ATTR.fury_x3_value)
            {
                tempdamage *= 2;
            }
            else
                if (iscritx3 < STATIC_ATTR.fury_x4_value)
                {
                    tempdamage *= 3;
                }
                else
                {
                    tempdamage *= 4;
                }
        }




        if (STATIC_ATTR.level % 5 == 0)
        {
            tempdamage *= Mercenaries.totaldamageONBOSSESmltpr;
        }

		tempdamage *= STATIC_ATTR.sunstone_tap_damage_mltpr;
        
		// Damage text is shown only while the monster is alive. Hits after death still count
		// toward the totals below.
		if ((double) monster_hp > 0)
		{
			
			if (iscrit == 0)
			{
	            dmg_shower.generate_damage_text(tempdamage);
			}
			else
			{
				dmg_shower.generate_crit_damage_text(tempdamage);

			}
		}
		STATIC_ATTR.total_dps_count += tempdamage;
		tasks.task_increase_value(11, tempdamage);

        // Hit points never go below 0. Only the hit that crosses from positive to zero sets 0 and
        // counts a kill. Later hits on 0 or -1 change nothing.
        if ((double) monster_hp - tempdamage > 0)
        {
            monster_hp = (doubleX)((double) monster_hp - tempdamage);
        }
        else if ((double) monster_hp > 0)
        {

            monster_hp = (doubleX)0;
            monsters_killed ++;
        }
    }
	
	/// <summary>
	/// Sets the hit points for the current level and the monster in rndm. Normal levels take a
	/// tenth of the table value, chests four times as much, and bosses are then reduced by the
	/// sunstone multiplier.
	/// </summary>
	void set_monster_hp()
	{
		{
		monster_hp = AllPossibleStaticShit.get_monsterhp_value(STATIC_ATTR.level);
			
		if (STATIC_ATTR.level % 5 != 0)
			monster_hp = (double)monster_hp / 10;
		

        if (STATIC_ATTR.level != 5000)
        {
            if (rndm == 16)
            {
                monster_hp *= 4;
            }
        };
		// The backup is taken before the boss reduction, so it holds the unreduced value.
		monster_hp_backup = monster_hp;

		if (STATIC_ATTR.level % 5 == 0)
		{
			monster_hp *= STATIC_ATTR.sunstone_less_bosshp_mltpr;
		}
		}
	}

	/// <summary>
	/// Closed-form hit points for a level, independent of the table used by set_monster_hp.
	/// </summary>
	public static double count_monster_hp(int lvl)
	{
		double tempres = 0;
		if (lvl != 4720)
		{
		// Growth is 1.6 per level up to level 140 (exponent capped at 139), plus 10 per level,
		// then 1.15 per level beyond 140. Level 1 gives 10. Level 5 gives about 65.5 + 40 = 105.5
		// before the boss factor.
		double tempresult = (10 * System.Math.Pow(1.6f, Mathf.Min(lvl - 1, 139)) + Mathf.Min(lvl - 1, 139) * 10) * System.Math.Pow(1.15f, Mathf.Max(0, lvl - 140));
		int bossFlag;
				if (lvl % 5 == 0) {
					bossFlag = 1;
				} else {bossFlag = 0;}
				// Bosses get ten times the value, so level 5 becomes Ceiling(1055.36) = 1056
				// before the sunstone multiplier.
				tempres = Math.Ceiling(tempresult * (bossFlag * 9 + 1));

			if (lvl % 5 == 0)
				tempres *= STATIC_ATTR.sunstone_less_bosshp_mltpr;
		}
		else if (lvl == 4720) {
			// Level 4720 returns the fixed value 1.7976E307 instead of the formula.
			tempres = 1.7976E307;
		}

		return tempres;
	}


    /// <summary>
    /// Coin reward for the current kill. It takes the table value, a tenth on normal levels, times
    /// the mercenary, sunstone and cash-magnet multipliers, with the boss/chest multiplier and a
    /// further ×8 for chests, rounded up.
    /// </summary>
    private double REWARD()
    {
		double reward = 0;
		float bossORchestmltpr = 1;
		if (STATIC_ATTR.level % 5 == 0 || STATIC_ATTR.chest_monster_flag == 1) {
            bossORchestmltpr = Mercenaries.coins_FromBossesAndChestsmltpr;
		}
        reward = AllPossibleStaticShit.new_get_rewardonlevel_value(STATIC_ATTR.level) / (STATIC_ATTR.level % 5 == 0 ? 1 : 10) 
        * Mercenaries.coins_FromAllmltpr * bossORchestmltpr * STATIC_ATTR.sunstone_coin_drop_mltpr * STATIC_ATTR.cash_magnet_multiplier;
		if (STATIC_ATTR.chest_monster_flag == 1)
		{	
            reward *= 8;
		}
        return Math.Ceiling(reward);
	}

	/// <summary>
	/// Base coin value for ad and shop rewards. It uses the last ordinary level, so a boss frontier
	/// counts as the level before it, and always takes the non-boss tenth.
	/// </summary>
	public static double count_x1_reward_for_ads()
	{
		int templvl = 0;
		if (STATIC_ATTR.max_level % 5 == 0) templvl = STATIC_ATTR.max_level - 1;
		else templvl = STATIC_ATTR.max_level;
		double reward = 0; 

		// Levels above 5000 are read as 4999.
		if (templvl > 5000) templvl = 4999;

		reward = AllPossibleStaticShit.new_get_rewardonlevel_value(templvl) / 10 * Mercenaries.coins_FromAllmltpr * STATIC_ATTR.sunstone_coin_drop_mltpr;
		
        // Results at or above 1.7976E307 are returned as that value.
        if (reward < 1.7976E307) {
            return Math.Ceiling(reward);
		} else {return 1.7976E307;}
	}

	/// <summary>
	/// Same formula as REWARD without the boss/chest, chest and cash-magnet factors, for an
	/// arbitrary level.
	/// </summary>
	public static double count_reward_for_passive_kills(int lvl)
	{
		double reward = AllPossibleStaticShit.new_get_rewardonlevel_value(lvl) / ((lvl % 5 == 0 ? 1 : 10)) * Mercenaries.coins_FromAllmltpr * STATIC_ATTR.sunstone_coin_drop_mltpr;
		return Math.Ceiling(reward);
	}
	
	/// <summary>
	/// Called per kill through New_Enemy, and from Start. At the frontier it counts kills and may
	/// raise level and max_level. Below the frontier it resets the counter code.
	/// </summary>
	void check_or_change_level()
	{
		if (STATIC_ATTR.level == STATIC_ATTR.max_level)
		{
			check_or_change_counter ++;
			
			// Parsed as (ten kills and the next level is not a boss) or (this level is a boss). A
			// frontier boss therefore advances on one kill. For example, level 7 with max_level 7
			// reaches 10 kills and becomes 8 of 8, with the counter set to 0.
			if (check_or_change_counter == 10 && (STATIC_ATTR.level + 1) % 5 != 0 || STATIC_ATTR.level % 5 == 0)
			{
				if (STATIC_ATTR.level < 5000)
				{
					STATIC_ATTR.max_level++;
					STATIC_ATTR.level++;
					if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
						check_or_change_counter = -1;
					else if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level < STATIC_ATTR.max_level)
						check_or_change_counter = -2;
					else
    						check_or_change_counter = 0;

						change_bg.RandomBG();
				} 
				else if (STATIC_ATTR.level == 5000) {
					// At level 5000 only max_level moves to 5001. The level stays, so later kills
					// come back here with level below max_level.
					STATIC_ATTR.max_level = 5001;
				}
			}
			else {
				// Before a boss, ten kills raise only max_level and set -3, so the player stays on
				// level 9 with max_level 10 and has to enter the boss fight through the button.
				if (check_or_change_counter == 10 && ((STATIC_ATTR.level + 1) % 5 == 0)) {
						if (STATIC_ATTR.level < 5000) {
							STATIC_ATTR.max_level++;
						}
					check_or_change_counter = -3;
				}
			}
		}
		else
		{
			check_or_change_counter = 0;
			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
				check_or_change_counter = -1;
			else if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level < STATIC_ATTR.max_level)
				check_or_change_counter = -2;
			else if (STATIC_ATTR.level < STATIC_ATTR.max_level)
					check_or_change_counter = -3;
    				else 
				check_or_change_counter = 0;
				
		}
	}

	/// <summary>
	/// Requests one step forward. It sets a 4-second display for changelevelcontroller with
	/// direction 1 (forward).
	/// </summary>
	public void next_level ()
	{
		changelevelcontroller.showtimer = 4.0f;
		changelevelcontroller.left_or_right = 1;
		if (STATIC_ATTR.change_block_flag == 0)
		{
			next_level_DO();
		}
		else if (STATIC_ATTR.level + 1 == STATIC_ATTR.max_level && STATIC_ATTR.max_level % 5 == 0)
		{
			next_level_DO();
		}
		else if (prev_level_flag == 0)
		{
			next_level_flag = 1;
		}
	}

	/// <summary>
	/// Jump forward by COUNT. While blocked, COUNT is queued, and Update replays only the values 1,
	/// 10 and 100.
	/// </summary>
	public void next_level (int COUNT)
	{
		changelevelcontroller.showtimer = 4.0f;
		changelevelcontroller.left_or_right = 1;
		if (STATIC_ATTR.change_block_flag == 0)
		{
			right_DO(COUNT);
		}
		else if (prev_level_flag == 0)
		{
			 next_level_flag = COUNT;
		}
	}

	/// <summary>
	/// Requests one step back. When warnings are off, leaving a boss frontier costs a heart, unless
	/// just_ucheck_show_warnings_flag is set, in which case the flag is cleared instead.
	/// </summary>
	public void prev_level ()
	{
		changelevelcontroller.showtimer = 4.0f;
		changelevelcontroller.left_or_right = 0;
		if (STATIC_ATTR.change_block_flag == 0)
		{
			if ( STATIC_ATTR.level == STATIC_ATTR.max_level && STATIC_ATTR.max_level % 5 == 0 && STATIC_ATTR.show_warnings_flag == 0)
			{
				if (STATIC_ATTR.just_ucheck_show_warnings_flag == 1) {STATIC_ATTR.just_ucheck_show_warnings_flag = 0;}
				else {
				hearts_minusone();
				}
			}
			prev_level_DO();
		}
		else if (next_level_flag == 0) 
		{
			prev_level_flag = 1;
		}
	}

	public void prev_level (int COUNT) 
	{	
		changelevelcontroller.showtimer = 4.0f;
		changelevelcontroller.left_or_right = 0;
		if (STATIC_ATTR.change_block_flag == 0)
		{
			left_DO(COUNT);
		}
		else if (next_level_flag == 0) 
		{
			prev_level_flag = COUNT;
		}
	}

	/// <summary>
	/// Moves one level back, never below 1. When warnings are on, leaving a boss frontier opens the
	/// leaving_boss dialog and returns without moving.
	/// </summary>
	public void prev_level_DO ()
	{
		if (STATIC_ATTR.level - 1 >= 1)
		{
			oldmonster_flag = 0;
		
			if (STATIC_ATTR.level == STATIC_ATTR.max_level && STATIC_ATTR.max_level % 5 == 0)
			if (STATIC_ATTR.show_warnings_flag == 1)
			if (!WarningBG.activeSelf)
			{
				
					WarningBG.SetActive(true);
					leaving_boss.SetActive(true);
				return;
				
			}
		
			// The counter code is recomputed after the move. The old monster is destroyed before
			// new_monster replaces the trans reference.
			STATIC_ATTR.level --;
			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
	    		check_or_change_counter = -1;
	    		else 
	    			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level < STATIC_ATTR.max_level)
	    			check_or_change_counter = -2;
	    			else
	    			if (STATIC_ATTR.level < STATIC_ATTR.max_level)
						check_or_change_counter = -3;
    				else check_or_change_counter = 0;
    				Destroy(trans.gameObject);
					change_bg.RandomBG();
		    	new_monster();
		    		plates_event_agregator.saveflag = 1;
		}
	}

	/// <summary>
	/// Jumps back COUNT levels only if the result stays at least 1. Otherwise nothing happens. For
	/// example, level 15 with COUNT 10 goes to 5, which is a boss below the frontier (-2) when
	/// max_level is above 5.
	/// </summary>
	public void left_DO (int COUNT)
	{
		
		if (STATIC_ATTR.level - COUNT >= 1)
		{
			oldmonster_flag = 0;

			STATIC_ATTR.level -= COUNT;

			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
	    		check_or_change_counter = -1;
	    		else 
	    			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level < STATIC_ATTR.max_level)
	    			check_or_change_counter = -2;
	    			else
	    			if (STATIC_ATTR.level < STATIC_ATTR.max_level)
						check_or_change_counter = -3;
    				else check_or_change_counter = 0;;
    				Destroy(trans.gameObject);
					change_bg.RandomBG();
		    	new_monster();
		    		plates_event_agregator.saveflag = 1;
		}
	}

	/// <summary>
	/// Unconditional one-step retreat with counter -3. It skips the level-1 bound and the warning
	/// checks of the overload without a parameter. Here new_monster runs before RandomBG, unlike
	/// the other move methods.
	/// </summary>
	public void prev_level_DO (int bossfail_flag)
	{
		{
			oldmonster_flag = 0;
			STATIC_ATTR.level --;
			check_or_change_counter = -3;
			Destroy(trans.gameObject);
		    new_monster();
		    	change_bg.RandomBG();
		    plates_event_agregator.saveflag = 1;
		}
	}
	
	/// <summary>
	/// Moves one level forward, up to max_level, while below 5000. Entering a boss frontier first
	/// shows a warning dialog: before_boss when hearts remain and warnings are on, or noheartsleft
	/// when hearts are 0 (regardless of the warnings setting). Either dialog returns without
	/// moving.
	/// </summary>
	public void next_level_DO ()
	{

		if (STATIC_ATTR.level < 5000)
		{
			if (STATIC_ATTR.show_warnings_flag == 1)
			if (!WarningBG.activeSelf)
				if ((STATIC_ATTR.level + 1) % 5 == 0 && STATIC_ATTR.level + 1 == STATIC_ATTR.max_level && STATIC_ATTR.hearts_current > 0)
				{
					
					WarningBG.SetActive(true);
					before_boss.SetActive(true);
					return;
					
				}

			if (!WarningBG.activeSelf)
					if ((STATIC_ATTR.level + 1) % 5 == 0 && STATIC_ATTR.level + 1 == STATIC_ATTR.max_level && STATIC_ATTR.hearts_current == 0)
					{
						
						WarningBG.SetActive(true);
						noheartsleft.SetActive(true);
						return;
						
					}
			
			
			
			
				if (STATIC_ATTR.level + 1 <= STATIC_ATTR.max_level)
				{
					int check_for_boss_defeat_flag = 1;

					// With no hearts left, the step onto the boss frontier is refused.
					if (STATIC_ATTR.max_level % 5 == 0)
					if (STATIC_ATTR.level + 1 == STATIC_ATTR.max_level)
					if (STATIC_ATTR.hearts_current < 1)
						check_for_boss_defeat_flag = 0;
					
					if (check_for_boss_defeat_flag == 1)
					{
					STATIC_ATTR.level++;
					if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
						SoundBoss.play_StartBossFight();

					if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
		    			check_or_change_counter = -1;
		    			else 
		    			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level < STATIC_ATTR.max_level)
		    			check_or_change_counter = -2;
		    			else
		    			if (STATIC_ATTR.level < STATIC_ATTR.max_level)
						check_or_change_counter = -3;
	    				else check_or_change_counter = 0;;
	    				Destroy(trans.gameObject);
	    				change_bg.RandomBG();
		    			new_monster();
		    			plates_event_agregator.saveflag = 1;
					}
				}
				
		}
		
	}

	/// <summary>
	/// Jumps forward only if the target is strictly below max_level, so a jump never lands on the
	/// frontier. For example, level 3 with max_level 20 and COUNT 10 goes to 13, while level 12
	/// with the same values does not move.
	/// </summary>
	public void right_DO (int COUNT)
	{
		
		if (STATIC_ATTR.level + COUNT < STATIC_ATTR.max_level)
		{
			STATIC_ATTR.level += COUNT;
			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
	    		check_or_change_counter = -1;
	    		else 
	    			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level < STATIC_ATTR.max_level)
	    			check_or_change_counter = -2;
	    			else
	    			if (STATIC_ATTR.level < STATIC_ATTR.max_level)
						check_or_change_counter = -3;
    				else check_or_change_counter = 0;;
    			Destroy(trans.gameObject);
    			change_bg.RandomBG();
	    			new_monster();
	    			plates_event_agregator.saveflag = 1;
		}
	}


	/// <summary>
	/// Leaves a frontier boss fight through the normal retreat, which may show the warning or take
	/// a heart, and turns mercenary damage back on.
	/// </summary>
	public void noheartsleft_wait ()
	{
		if (STATIC_ATTR.max_level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
			{
				prev_level_DO();
				Mercenaries.merc_damageOFF_flag = 0;
			}
	}


	/// <summary>
	/// Toggles between the frontier and the level before it: a step back when on max_level,
	/// otherwise a step forward.
	/// </summary>
	public void next_or_prev_level()
	{
		if (STATIC_ATTR.level ==STATIC_ATTR.max_level)
		{
			prev_level();
		}
		else
			{
				next_level();
			}
	}

	public void hearts_minusone ()
	{
		STATIC_ATTR.hearts_current --;
	}

	public void just_ucheck_show_warnings_flag_off ()
	{
		STATIC_ATTR.just_ucheck_show_warnings_flag = 0;
	}
	
	/// <summary>
	/// Resets the hit points, boss timer and HP bar for the monster already spawned, without
	/// creating a new one.
	/// </summary>
	public void monster_after_loading ()
	{
		set_monster_hp();
		
		_timeline.new_timeline();
		this.hpline.set_allhp();
	}

	/// <summary>
	/// Spawns the next monster. It clears the level-change block, picks an index, then sets sounds,
	/// scale, boss tint, category flags and hit points in that order.
	/// </summary>
	public void new_monster ()
	{
		this.namegenerator.set_new_name();

		STATIC_ATTR.change_block_flag = 0;

		rndm = generate_monster_num();
		
		if (Spawn_Monster_ID < 0)
			trans = (Transform) Instantiate(monsters[rndm], trans_form.position, trans_form.rotation);
		else
		{
			trans = (Transform) Instantiate(monsters[Spawn_Monster_ID - 1], trans_form.position, trans_form.rotation);
			rndm = Spawn_Monster_ID - 1;
		}

		SetMonsterDeathSoundCategory(rndm);

		// Growl category from 0 to 2.
		STATIC_ATTR.monstergrowl_sound_category = UnityEngine.Random.Range(0, 1000002) % 3;
		
		trans.parent = trans_form;

		monster_public_link = trans;

		script = (AtomizeOnClick) trans.gameObject.AddComponent(typeof(AtomizeOnClick));

        trans.gameObject.AddComponent(typeof(antidoublespawnbug));

		float scal = 0f;

		// Normal monsters are scaled 0.5 to 0.85, and bosses 0.75 to 1.1.
		if (STATIC_ATTR.level % 5 != 0)
			scal = (rnd.Next(0, 351) + 500) / 1000.0f;
		else
			scal = (rnd.Next(0, 351) + 750) / 1000.0f;

		if (STATIC_ATTR.level % 5 == 0)
		{
			SpriteRenderer[] temp_render = trans.GetComponentsInChildren<SpriteRenderer>();

			// rnd_num from 1 to 62 selects the red, green and blue levels by its base-4 digits.
			// For example, 6 gives values_for_color[2], [1] and [0], that is (0.85, 0.7, 0.0).
			// Excluding 0 and 63 avoids the black and the all-1.0 tint.
			int rnd_num = rnd.Next(0, 62) + 1;

			Color temp_col = new Color(values_for_color[rnd_num % 4], values_for_color[rnd_num / 4 % 4], values_for_color[rnd_num / 16 % 4]);
			
			for (int i = 0; i < temp_render.Length; i++)
			{
				temp_render[i].color = temp_col;
			}
		}

		// A 50/50 roll mirrors the monster horizontally through a negative x scale.
		trans.localScale = new Vector3(((UnityEngine.Random.Range(0f, 50f) >= 25f) ? scal : -scal), scal, trans.localScale.z);

		if (rndm == 16) //СУНДУК
		STATIC_ATTR.chest_monster_flag = 1;
		else
		STATIC_ATTR.chest_monster_flag = 0;

		if (rndm == 3 || rndm == 5 || rndm == 11 || rndm == 12 || rndm == 23 || rndm == 25 || rndm == 35 || rndm == 28 || 
		    rndm == 30 || rndm == 42 || rndm == 48 || rndm == 49 || rndm == 50 || rndm == 51 || rndm == 52 || rndm == 53 || rndm == 56 || rndm == 75)
		{horn_monster_flag = 1;}
		else {horn_monster_flag = 0;}
		
		if (rndm == 18 || rndm == 26 || rndm == 32 || rndm == 33 || rndm == 4 || rndm == 7 || rndm == 47 || rndm == 56 || rndm == 58 || rndm == 65 || rndm == 73) 
		{
			robot_monster_flag = 1;
			play_robotappearsound();
		}
		else {robot_monster_flag = 0;}

		// Hit points are set after rndm is final, so set_monster_hp sees the chest index and
		// applies its multiplier.
		set_monster_hp();
		
		_timeline.new_timeline();
		this.hpline.set_allhp();
	}

	/// <summary>
	/// Runs when the boss timer runs out. At the frontier it opens the retry dialog when hearts
	/// remain and auto-continue is off, or the no-hearts dialog when hearts are 0, and mercenary
	/// damage stops while either is open. Otherwise it restarts the timer. Below the frontier it
	/// also restores full hit points.
	/// </summary>
	public void old_monster ()
	{
		if (another_try.activeSelf == false && STATIC_ATTR.hearts_current > 0 && STATIC_ATTR.always_continue_flag == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
		{
			STATIC_ATTR.just_ucheck_show_warnings_flag = 0;

			WarningBG.GetComponent<warning_bgexit>().exit();
			WarningBG.SetActive(true);

			Mercenaries.merc_damageOFF_flag = 1;
			another_try.SetActive(true);
		}
		else if (noheartsleft.activeSelf == false && STATIC_ATTR.hearts_current == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level)
		{
			STATIC_ATTR.just_ucheck_show_warnings_flag = 0;

			WarningBG.GetComponent<warning_bgexit>().exit();
			WarningBG.SetActive(true);

			Mercenaries.merc_damageOFF_flag = 1;
			noheartsleft.SetActive(true);
		}
		else
		{
			oldmonster_flag = 0;
			Mercenaries.merc_damageOFF_flag = 0;
			
		_timeline.new_timeline();
		if (STATIC_ATTR.level != STATIC_ATTR.max_level)
		{
			set_monster_hp();
			this.hpline.set_allhp();
		}
		}
	}
	
    /// <summary>
    /// Drops 16 coins at powerups_coins_position, worth six times the base ad reward in total. For
    /// example, 100 gives 6 per coin and 6 + 4 = 10 on the last coin.
    /// </summary>
    public void instant_spawn_coins()
    {
        int itercount = 16;
        for (int i = 0; i < itercount; ++i)
        {
            CoinInstance = CoinPrefab.Spawn(new Vector2(powerups_coins_position.x + UnityEngine.Random.Range(-0.5f, 0.5f), powerups_coins_position.y + UnityEngine.Random.Range(-0.5f, 0.5f)), trans.rotation);

            CoinInstance.trans.parent = trans_form;
            CoinInstance.money_on_coin = Math.Floor(count_x1_reward_for_ads() * 6 / itercount);

            // A coin worth less than 2 is set to 1.
            if (CoinInstance.money_on_coin < 2) {CoinInstance.money_on_coin = 1;}

            if (i == itercount - 1)
            {
                CoinInstance.money_on_coin += (count_x1_reward_for_ads() * 6 % itercount);
            }
        }

    }

	/// <summary>
	/// Drops 16 coins at the ad reward spawn point, splitting amount the same way as the
	/// parameterless overload. A spawn that returns null is skipped.
	/// </summary>
	public void instant_spawn_coins(double amount)
	{
		int itercount = 16;
		for (int i = 0; i < itercount; ++i)
		{
			CoinInstance = CoinPrefab.Spawn(new Vector2(adwatch_reward_spawn_position.x + UnityEngine.Random.Range(-0.5f, 0.5f), adwatch_reward_spawn_position.y + UnityEngine.Random.Range(-0.5f, 0.5f)), trans.rotation);

			if (CoinInstance != null)
			{
				CoinInstance.trans.parent = trans_form;
				CoinInstance.money_on_coin = Math.Floor(amount / itercount);

				if (CoinInstance.money_on_coin < 2) {CoinInstance.money_on_coin = 1;}

				if (i == itercount - 1)
				{
					CoinInstance.money_on_coin += (amount % itercount);
				}
			}
		}
		
	}

	/// <summary>
	/// Drops amount gem objects at the ad reward spawn point.
	/// </summary>
	public void instant_spawn_gems(int amount)
	{
		for (int i = 0; i < amount; i++)
			{
				GemInstance = GemPrefab.Spawn(new Vector2 (adwatch_reward_spawn_position.x + UnityEngine.Random.Range(-0.5f,0.5f),adwatch_reward_spawn_position.y + UnityEngine.Random.Range(-0.5f,0.5f)), trans.rotation);
			
				GemInstance.trans.parent = trans_form;
			}
	}

		/// <summary>
		/// Credits part of the gems directly and drops 5 to 10 as objects. For example, amount 20
		/// with a roll of 7 credits 13 and drops 7.
		/// </summary>
		public void achievement_spawn_gems(int amount)
		{
			int givenrandom = UnityEngine.Random.Range(5, 11);
			STATIC_ATTR.gems += amount - givenrandom;
			for (int i = 0; i < givenrandom; i++)
				{
					GemInstance = GemPrefab.Spawn(new Vector2 (adwatch_reward_spawn_position.x + UnityEngine.Random.Range(-0.5f,0.5f),adwatch_reward_spawn_position.y + UnityEngine.Random.Range(-0.5f,0.5f)), trans.rotation);
				
					GemInstance.trans.parent = trans_form;
				}
		}

		/// <summary>
		/// Opens the ad offer. Code 0 offers 75 times the base coin reward. Any other code offers 5
		/// to 10 gems. The offer is stored for claim_reward_for_ad_watching.
		/// </summary>
		public void offer_to_watch_video(int coins_or_gem)//0 - money
		{	
			powerups_claim.SetActive(true);
			lookAtAd.SetActive(true);

			if (coins_or_gem == 0)
			{
				gem_reward_offer.SetActive(false);
				coins_reward_offer.SetActive(true);

				int multiplier;

				multiplier = 75;

				// Amounts from 100000 up use STATIC_ATTR.double_to_string. Smaller amounts are
				// shown as whole numbers.
				if (count_x1_reward_for_ads() * multiplier >= 100000)
					coins_reward_offer_text.text = STATIC_ATTR.double_to_string(count_x1_reward_for_ads() * multiplier);
				else
					coins_reward_offer_text.text = (count_x1_reward_for_ads() * multiplier).ToString("0");

				adwatch_reward_type = 0;
				adwatch_reward_amount = count_x1_reward_for_ads() * multiplier;
			}
			else
			{
				gem_reward_offer.SetActive(true);
				coins_reward_offer.SetActive(false);
				adwatch_reward_type = 1;

				adwatch_reward_amount = UnityEngine.Random.Range(5, 11);
				gem_reward_offer_text.text = adwatch_reward_amount.ToString();
			}
		}
		
		/// <summary>
		/// Starts an ad for the damage buff, but only when the buff is inactive. Unity Ads is used
		/// when ready, with Vungle as the fallback. The buff button is locked for 5 seconds.
		/// </summary>
		public void ShowRewardedAdBUFF()
		{	
            
			if (STATIC_ATTR.buff_activated_flag == 0)
		        if (!UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
				{
					if (Vungle.isAdvertAvailable()) {
						vungle_adtype_flag = 0;
						Dictionary<string, object> options = new Dictionary<string, object>();
						options["incentivized"] = true;
						x2damage_buff_button.enabled = false;
						blockx2damage_buff_timer = 5; 
						Vungle.playAdWithOptions(options);
						STATIC_ATTR.BuySound.Play_BuySound();
					} else {
						Debug.Log(System.String.Format("Ads not ready for zone '{0}'", "rewardedVideo"));
						STATIC_ATTR.SoundButtons.play_AnyButtonClick();
					}
				} else
				{
			            var options = new ShowOptions {resultCallback = HandleShowResultBUFF};
			            x2damage_buff_button.enabled = false;
			            blockx2damage_buff_timer = 5;
			            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
			            STATIC_ATTR.BuySound.Play_BuySound();
					}
				else
				{
				STATIC_ATTR.SoundButtons.play_AnyButtonClick();
				}
		}

		/// <summary>
		/// Vungle completion handler. On a completed buff ad it starts the 2-hour buff. On a failed
		/// loot ad it clears the pending reward and closes the offer panels.
		/// </summary>
		void HandleShowResultBUFFVungle (AdFinishedEventArgs args){
            bool completed = args.IsCompletedView;
        
            if (!completed) {
                if (vungle_adtype_flag == 0) {
			UnityEngine.Debug.Log("The BUFFVungle ad was skipped or failed");
		} else if (vungle_adtype_flag == 1) {
			UnityEngine.Debug.Log("The ad was skipped or failed.");
				adwatch_reward_type = -1;
				adwatch_reward_amount = 0;
				lookAtAd.SetActive(false);
				Thanks4AdLooking.SetActive(false);
				powerups_claim.SetActive(false);
		}
            }
            if (completed) {
                if (vungle_adtype_flag == 0) {
			UnityEngine.Debug.Log("The BUFFVungle ad was successfully shown.");

				tasks.task_increase_value(8, 1);
				STATIC_ATTR.achvmnt_FreeBoostUsed ++;
				Thanks4BUFFAdLooking.SetActive(true);

				powerups_claim.SetActive(true);
				buff_use_date = DateTime.Now;
				STATIC_ATTR.buff_activated_flag = 1;
				buff_timer = 60.0f * 120;
		} else if (vungle_adtype_flag == 1) {
			UnityEngine.Debug.Log("The ad was successfully shown.");
			lookAtAd.SetActive(false);
				Thanks4AdLooking.SetActive(true);
		}
            }
        }

		/// <summary>
		/// On Finished the damage buff starts for 7200 seconds from now. Skips and failures only
		/// log.
		/// </summary>
		void HandleShowResultBUFF (UnityEngine.Advertisements.ShowResult result)
		{
			switch (result)
			{
			case UnityEngine.Advertisements.ShowResult.Finished:
				UnityEngine.Debug.Log("The BUFF ad was successfully shown.");

				tasks.task_increase_value(8, 1);
				STATIC_ATTR.achvmnt_FreeBoostUsed ++;
				Thanks4BUFFAdLooking.SetActive(true);

				powerups_claim.SetActive(true);
				buff_use_date = DateTime.Now;
				STATIC_ATTR.buff_activated_flag = 1;
				buff_timer = 60.0f * 120;
				break;
			case UnityEngine.Advertisements.ShowResult.Skipped:
				UnityEngine.Debug.Log("The BUFF ad was skipped before reaching the end.");
				break;
			case UnityEngine.Advertisements.ShowResult.Failed:
				UnityEngine.Debug.LogError("The BUFF ad failed to be shown.");
				break;
			}
		}

		/// <summary>
		/// Plays the loot ad, preferring Unity Ads and falling back to Vungle with
		/// vungle_adtype_flag = 1. The yes button is disabled before the ad starts.
		/// </summary>
		public void ShowRewardedAd()
		{
			if (!UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
			{
				if (Vungle.isAdvertAvailable()) {
					vungle_adtype_flag = 1;
					Dictionary<string, object> options = new Dictionary<string, object>();
					options["incentivized"] = true;
					lookatad_yes_button.enabled = false;
					Vungle.playAdWithOptions(options);
					STATIC_ATTR.BuySound.Play_BuySound();
				} else {
					Debug.Log(System.String.Format("Ads not ready for zone '{0}'", "rewardedVideo"));
				}
			} else
			{
				
	            var options = new ShowOptions {resultCallback = HandleShowResult};
	            lookatad_yes_button.enabled = false;
	            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
				}
		}

		

		/// <summary>
		/// On Finished the pending reward set by offer_to_watch_video stays for claiming. A skip or
		/// failure clears it and closes the offer panels.
		/// </summary>
		void HandleShowResult (UnityEngine.Advertisements.ShowResult result)
		{
			switch (result)
			{
			case UnityEngine.Advertisements.ShowResult.Finished:
				UnityEngine.Debug.Log("The ad was successfully shown.");
				lookAtAd.SetActive(false);
				Thanks4AdLooking.SetActive(true);
				break;
			case UnityEngine.Advertisements.ShowResult.Skipped:
				UnityEngine.Debug.Log("The ad was skipped before reaching the end.");
				adwatch_reward_type = -1;
				adwatch_reward_amount = 0;
				lookAtAd.SetActive(false);
				Thanks4AdLooking.SetActive(false);
				powerups_claim.SetActive(false);
				break;
			case UnityEngine.Advertisements.ShowResult.Failed:
				UnityEngine.Debug.LogError("The ad failed to be shown.");

				adwatch_reward_type = -1;
				adwatch_reward_amount = 0;
				lookAtAd.SetActive(false);
				Thanks4AdLooking.SetActive(false);
				powerups_claim.SetActive(false);
				break;
			}
		}

        /// <summary>
        /// Pays the pending ad reward once. Resetting the type to -1 makes a second call do
        /// nothing.
        /// </summary>
        public void claim_reward_for_ad_watching()
        {
            if (adwatch_reward_type == 0)
            {
                instant_spawn_coins(adwatch_reward_amount);
            }
            else if (adwatch_reward_type == 1)
            {
                // Adding 0.1 before the int cast keeps a whole amount such as 7.0 from truncating
                // to 6.
                instant_spawn_gems((int)(adwatch_reward_amount + 0.1f));
            }

            adwatch_reward_type = -1;
            adwatch_reward_amount = 0;
        }

    /// <summary>
    /// Spends gems on 50 times the base coin reward. With fewer than 20 coins on screen the reward
    /// is split into 16 coins. Otherwise a single coin carries the whole amount, to limit the
    /// number of coin objects.
    /// </summary>
    public void i_found_a_penny ()
	{

        if (STATIC_ATTR.gems - (long)STATIC_ATTR.i_found_a_penny_cost >= 0)
        {
            STATIC_ATTR.gems -= (long)STATIC_ATTR.i_found_a_penny_cost;

            STATIC_ATTR.BuySound.Play_BuySound();

            if (coin.coins_on_screen < 20)
			{instant_spawn_coins(count_x1_reward_for_ads() * 50);}
			else
			{
				CoinInstance = CoinPrefab.Spawn(new Vector2 (adwatch_reward_spawn_position.x + UnityEngine.Random.Range(-0.5f,0.5f),adwatch_reward_spawn_position.y + UnityEngine.Random.Range(-0.5f,0.5f)), trans.rotation);
			
				CoinInstance.trans.parent = trans_form;
				
					CoinInstance.money_on_coin = count_x1_reward_for_ads() * 50;
				}
		}
        else {STATIC_ATTR.SoundButtons.play_AnyButtonClick(); if (STATIC_ATTR.max_level != STATIC_ATTR.level || STATIC_ATTR.level % 5 != 0) {this.want_to_buy_gems();}}
    }

	/// <summary>
	/// Refills hearts for gems, but only when hearts are below the maximum. The first else belongs
	/// to the gem check; the last one handles full hearts.
	/// </summary>
	public void restore_all_hearts()
	{
		
		if (STATIC_ATTR.hearts_current < STATIC_ATTR.hearts_maximum)
		if (STATIC_ATTR.gems - (long)STATIC_ATTR.restore_all_hearts_cost >= 0)	
		{
			STATIC_ATTR.gems -= (long)STATIC_ATTR.restore_all_hearts_cost;
			STATIC_ATTR.hearts_current = STATIC_ATTR.hearts_maximum;
			STATIC_ATTR.BuySound.Play_BuySound();
		} else
		{	
			STATIC_ATTR.SoundButtons.play_AnyButtonClick(); 
			 if (STATIC_ATTR.max_level != STATIC_ATTR.level || STATIC_ATTR.level % 5 != 0) {this.want_to_buy_gems();}
			 }
		else {STATIC_ATTR.SoundButtons.play_AnyButtonClick();}
	}

	/// <summary>
	/// Buys one heart. During a frontier boss fight this also restarts the timer and resumes
	/// mercenary damage, which lets the fight continue after the retry dialog. The else belongs to
	/// the gem check, so full hearts do nothing.
	/// </summary>
	public void restore_1_heart()
	{
		if (STATIC_ATTR.hearts_current < STATIC_ATTR.hearts_maximum)
		if (STATIC_ATTR.gems - (long)STATIC_ATTR.restore_one_heart_cost >= 0)
		{
			STATIC_ATTR.gems -= (long)STATIC_ATTR.restore_one_heart_cost;
			STATIC_ATTR.hearts_current ++;
			if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.max_level == STATIC_ATTR.level)
			{
				_timeline.new_timeline();
				oldmonster_flag = 0;
				Mercenaries.merc_damageOFF_flag = 0;
			}
		}
		else this.want_to_buy_gems();
	}

	public void want_to_buy_gems()
	{
		want_to_buy_gems_object.SetActive(true);
	}

	/// <summary>
	/// Spends gems on a strike that zeroes the hit points 1.6 seconds later. It is refused when the
	/// monster is already dead or a strike is pending.
	/// </summary>
	public void boom_anihilate_monster ()
	{
		if ((double) monster_hp > 0)
		{
			if (boom_now_flag == 0)
			if (STATIC_ATTR.gems - STATIC_ATTR.boom_cost >= 0)
			{
			    STATIC_ATTR.gems -= STATIC_ATTR.boom_cost;

			    STATIC_ATTR.BuySound.Play_BOOMSound();

			    STATIC_ATTR.BuySound.Play_BuySound();

			    Boom_wrathofthesky.SetActive(true);
				STATIC_ATTR.achvmnt_BoomsUsed ++;
			    boom_now_flag = 1;
				StartCoroutine(kill_monster_after(1.6f));
			} else {
				STATIC_ATTR.SoundButtons.play_AnyButtonClick();
				
                if (STATIC_ATTR.max_level != STATIC_ATTR.level || STATIC_ATTR.level % 5 != 0) {this.want_to_buy_gems();}}
			else {STATIC_ATTR.SoundButtons.play_AnyButtonClick();}
		} else {STATIC_ATTR.SoundButtons.play_AnyButtonClick();}
		
	}

    /// <summary>
    /// Charges gems only when check_skill_need_for_cd reports that a skill needs its cooldown
    /// cleared.
    /// </summary>
    public void Zero_hour_reload_skills ()
    {
        if (STATIC_ATTR.gems - STATIC_ATTR.zero_hour_cost >= 0)
        {
            if(Tap_skills_timer.check_skill_need_for_cd())
            {
            STATIC_ATTR.gems -= STATIC_ATTR.zero_hour_cost;
            Tap_skills_timer.zero_hour();
            
            STATIC_ATTR.BuySound.Play_BuySound();
            } else 
            STATIC_ATTR.SoundButtons.play_AnyButtonClick(); 
        } else 
        {
            STATIC_ATTR.SoundButtons.play_AnyButtonClick();
            if (STATIC_ATTR.max_level != STATIC_ATTR.level || STATIC_ATTR.level % 5 != 0) {this.want_to_buy_gems();}
        }
    }

        /// <summary>
        /// Starts the auto-hit power-up for 5 minutes, or 30 when STATIC_ATTR.DEBUGDEBUGSOOKA is
        /// non-zero. Buying again while it runs only plays the click sound.
        /// </summary>
        public void robofinger_activator()
        {
            if (STATIC_ATTR.gems - STATIC_ATTR.robofinger_cost >= 0)
            {
                if (robofinger_flag == 0)
                {
                    STATIC_ATTR.gems -= STATIC_ATTR.robofinger_cost;
                    STATIC_ATTR.BuySound.Play_BuySound();
                    robofinger_flag = 1;
                    robofinger_icon.color = new Color(0.36078432f, 0.36078432f, 0.36078432f);
                    if (STATIC_ATTR.DEBUGDEBUGSOOKA == 0)
                    {
                    robofinger_timer = 60.0f * 5;
                    } else {

                    robofinger_timer = 60.0f * 30;
                    }
                }
                else { STATIC_ATTR.SoundButtons.play_AnyButtonClick(); }
            }
            else {
                STATIC_ATTR.SoundButtons.play_AnyButtonClick();
                if (STATIC_ATTR.max_level != STATIC_ATTR.level || STATIC_ATTR.level % 5 != 0) {this.want_to_buy_gems();}
            }
        }

    /// <summary>
    /// One automatic hit. Same damage path as a tap, with the particle placed at random up to 4
    /// left, 5 right and 0.5 to 7 below the money counter position.
    /// </summary>
    public void robofinger_attack()
    {
        click_attack();
        temp_coord.Set(STATIC_ATTR.money_text_position.x + UnityEngine.Random.Range(-4f, 5f), STATIC_ATTR.money_text_position.y + UnityEngine.Random.Range(-7.0f, -0.5f), -5);
        tmp_particle = (Transform)temp_particle.Spawn(temp_coord, trans_form.rotation);

        play_robofingerhitsound();
        tmp_particle.parent = trans_form;
    }

	/// <summary>
	/// Setting 0 lets the normal kill payout in Update run. If taps killed the monster during the
	/// delay, nothing changes.
	/// </summary>
	IEnumerator kill_monster_after(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		if ((double) monster_hp > 0) 
		{
			monster_hp = (doubleX) 0;
		}
		boom_now_flag = 0;
	}

    IEnumerator show_nextlevelanim_after(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (STATIC_ATTR.DEBUGDEBUGSOOKA == 0)
        {
            NextLevelAnimation.SetActive(true);
        }
    }

    /// <summary>
    /// Zeroing the timer makes the next FixedUpdate end the power-up through its timer check.
    /// </summary>
    public void robofinger_off()
    {
        robofinger_timer = 0;
        robofinger_hit_timer = 0;
        robofinger_hits_was_in_this_second = 0;
    }


    /// <summary>
    /// Plays a tap sound at most once per 5 units of OADate × 10^7 (about 43 ms). It rotates
    /// through three sources at a third of the sound volume and stays silent after a frontier boss
    /// is beaten. The growl plays on every call.
    /// </summary>
    public void play_taphitsound()
    {

        if (Math.Abs(DateTime.Now.ToOADate() * 10000000 - lasthitsoundtime) > 5 && STATIC_ATTR.bosskiled_levelcomplete_flag == 0)
        {
            lasthitsoundtime = (long)(DateTime.Now.ToOADate() * 10000000);

            if (hitsourcecounter == 0)
            {
                hitsource1.clip = taphits_clips[UnityEngine.Random.Range(0, taphits_clips.Length)];
                hitsource1.volume = STATIC_ATTR.sound * 0.33f;
                hitsource1.Play();
                hitsourcecounter = 1;
            }
            else if (hitsourcecounter == 1)
            {
                hitsource2.clip = taphits_clips[UnityEngine.Random.Range(0, taphits_clips.Length)];
                hitsource2.volume = STATIC_ATTR.sound * 0.33f;
                hitsource2.Play();
                hitsourcecounter = 2;
            }
            else if (hitsourcecounter == 2)
            {
                hitsource3.clip = taphits_clips[UnityEngine.Random.Range(0, taphits_clips.Length)];
                hitsource3.volume = STATIC_ATTR.sound * 0.33f;
                hitsource3.Play();
                hitsourcecounter = 0;
            }
        }
        

		MonsterGrowl.playmonstergrowlsound();
    }

    /// <summary>
    /// Same throttle and rotation as play_taphitsound, with separate sources and 0.1 of the sound
    /// volume, so automatic hits stay quieter than taps.
    /// </summary>
    public void play_robofingerhitsound()
    {
        if (Math.Abs(DateTime.Now.ToOADate() * 10000000 - lastrobofingersoundtime) > 5 && STATIC_ATTR.bosskiled_levelcomplete_flag == 0)
        {
            lastrobofingersoundtime = (long)(DateTime.Now.ToOADate() * 10000000);

            if (robofingersourcecounter == 0)
            {
                robofingersource1.clip = taphits_clips[UnityEngine.Random.Range(0, taphits_clips.Length)];
                robofingersource1.volume = STATIC_ATTR.sound * 0.1f;
                robofingersource1.Play();
                robofingersourcecounter = 1;
            }
            else if (robofingersourcecounter == 1)
            {
                robofingersource2.clip = taphits_clips[UnityEngine.Random.Range(0, taphits_clips.Length)];
                robofingersource2.volume = STATIC_ATTR.sound * 0.1f;
                robofingersource2.Play();
                robofingersourcecounter = 2;
            }
            else if (robofingersourcecounter == 2)
            {
                robofingersource3.clip = taphits_clips[UnityEngine.Random.Range(0, taphits_clips.Length)];
                robofingersource3.volume = STATIC_ATTR.sound * 0.1f;
                robofingersource3.Play();
                robofingersourcecounter = 0;
            }
        }
        MonsterGrowl.playmonstergrowlsound();
    }



    public void play_robotappearsound()
    {
        robotappear_source.clip = robotappear_clip;
        robotappear_source.volume = STATIC_ATTR.sound * 0.15f;
        robotappear_source.Play();

    }

    /// <summary>
    /// Picks the next monster index. The chest comes up on a roll of (100 +
    /// sunstone_chest_chance_level) in 10000, so a bonus of 50 gives 1.5%. Otherwise indexes are
    /// drawn over all prefabs until one is allowed for the current background and not among the
    /// last four.
    /// </summary>
    private int generate_monster_num()
    {
        int generated_index = 0;

		if (UnityEngine.Random.Range(0, 10000) < 100 + STATIC_ATTR.sunstone_chest_chance_level)
		{
			generated_index = 16;
			
		}
		else
        switch (STATIC_ATTR.current_bg_index) {
            case 0: 
                do
                {
                    generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg0, ref monster_indexes_prev, generated_index));
                break;
           case 1:
                do {
                    generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg1, ref monster_indexes_prev, generated_index));
                break;
             case 2:
             do {
                 generated_index = UnityEngine.Random.Range(0, monsters.Length);
             }
             while (check_index(ref monster_indexes_bg2, ref monster_indexes_prev, generated_index));
                break;
            case 3:
                do {
                    generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg3, ref monster_indexes_prev, generated_index));
                 break;
             case 4:
                do {
                    generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg4, ref monster_indexes_prev, generated_index));
                break;
            case 5:
            do {
                    generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg5, ref monster_indexes_prev, generated_index));
                break;
            case 6:
                do {
                       generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg6, ref monster_indexes_prev, generated_index));
                break;
            case 7:
                do {
                      generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg7, ref monster_indexes_prev, generated_index));
                break;
            case 8:
                do {
                       generated_index = UnityEngine.Random.Range(0, monsters.Length);
               }
                while (check_index(ref monster_indexes_bg8, ref monster_indexes_prev, generated_index));		
               break;
            case 9:
                do {
                       generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg9, ref monster_indexes_prev, generated_index));
                break;
            case 10:
                do {
                       generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg10, ref monster_indexes_prev, generated_index));
                break;
            case 11:
                do {
                    generated_index = UnityEngine.Random.Range(0, monsters.Length);
                }
                while (check_index(ref monster_indexes_bg11, ref monster_indexes_prev, generated_index));
                break;
       }

		// Shifts the history one slot and puts the new pick in front, chests included.
		for(int i = monster_indexes_prev.Length - 1; i > 0; i--)
		{
			monster_indexes_prev[i] = monster_indexes_prev[i - 1];
		}

		monster_indexes_prev[0] = generated_index;
	
		return generated_index;
	}

	/// <summary>
	/// Returns true when check must be rejected: it matches a recent pick or is missing from
	/// possible_indexes. Every list has more distinct entries than the four-slot history, so an
	/// acceptable index remains.
	/// </summary>
	private bool check_index (ref int[] possible_indexes, ref int[] prev_indexes, int check)
	{
		for (int i = 0; i < prev_indexes.Length; i ++)
		{
			if (check == prev_indexes[i])
			{
				return true;
			}
		}

		for (int i = 0; i < possible_indexes.Length; i++)
		{
			if (check == possible_indexes[i])
			{
				return false;
			}
		}
		return true;
	}



	/// <summary>
	/// Sets the death sound category from the first matching group in the order glass, organic,
	/// robots. An index in none of them gets 0.
	/// </summary>
	private void SetMonsterDeathSoundCategory (int index) 
	{
		foreach(int check in monstercategory_glass)
		{
			if (check == index) {STATIC_ATTR.monsterdeath_sound_category = 1; return;}
		}
		foreach(int check in monstercategory_organic)
		{
			if (check == index) {STATIC_ATTR.monsterdeath_sound_category = 2; return;}
		}
		foreach(int check in monstercategory_robots)
		{
			if (check == index) {STATIC_ATTR.monsterdeath_sound_category = 3; return;}
		}
		STATIC_ATTR.monsterdeath_sound_category = 0; return;
	} 
}
