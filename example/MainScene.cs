/*
 * Builds the main game screen in code: it creates each object, attaches its components, and fills
 * the public fields and button listeners that the game scripts read. The main camera comes first
 * with the game state and its sound players. The spawner follows, and its fields collect most of
 * the HUD, dialogs and prefabs made after it. Helper methods fill the mercenary, tap-gun and
 * achievement panels, and button lambdas capture local objects or copied loop indices so that each
 * press acts on its own target. Object names and sibling order form the paths that Host commands
 * use, and some later code reads children by index.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The order sets each side button's sibling index and its panel: index 0 opens first,
	/// contents[0] to contents[5] map to the named fields below, and the Stars button at index 3
	/// carries the achievement notice, so reordering breaks those references.
	/// </summary>
	static readonly string[] SidePanels = { "Swords", "Skillz", "Finger", "Stars", "Statistics", "Bag" };

	/// <summary>The achievement rows' five ascending tiers, by plate_index; each tier pays AchievementGems.</summary>
	static readonly double[][] AchievementTiers =
	{
		new double[] { 10, 100, 1000, 10000, 100000 }, new double[] { 1e3, 1e5, 1e7, 1e9, 1e11 },
		new double[] { 10, 25, 50, 100, 200 }, new double[] { 10, 100, 1000, 1e4, 1e5 },
		new double[] { 1, 5, 25, 100, 500 }, new double[] { 100, 1e4, 1e6, 1e8, 1e10 },
		new double[] { 1, 10, 50, 100, 500 }, new double[] { 100, 1e4, 1e6, 1e8, 1e10 },
		new double[] { 1, 10, 50, 100, 500 }, new double[] { 100, 1000, 1e4, 1e5, 1e6 },
		new double[] { 1, 10, 50, 100, 500 }, new double[] { 1, 5, 10, 25, 50 },
		new double[] { 1, 5, 24, 100, 500 }, new double[] { 10, 100, 1000, 1e4, 1e5 },
		new double[] { 3, 5, 10, 15, 20 }, new double[] { 1, 10, 50, 100, 500 },
		new double[] { 1, 10, 50, 100, 500 }, new double[] { 1, 10, 50, 100, 500 },
	};
	/// <summary>
	/// Holds one gem amount per tier, and every row shares this same array. It and each
	/// AchievementTiers row need five entries to match the five balls per row, and AchievementTiers
	/// needs eighteen rows, one per achievement row.
	/// </summary>
	static readonly int[] AchievementGems = { 5, 10, 20, 40, 80 };

	/// <summary>main: the game screen, where the program starts.</summary>
	static void MainScene()
	{
		// Registers a blank material named timeline with Resources before any component is added.
		Resources.Register("timeline", Blank<Material>("timeline"));

		// The main camera carries the game state and its sound players; it wakes first.
		Camera camera = MainCamera();
		GameObject cam = camera.gameObject;
		// The camera's STATIC_ATTR later also receives the next-level animation and the merc
		// upgrade dialog.
		STATIC_ATTR stat = cam.AddComponent<STATIC_ATTR>();
		sound_buy buy = cam.AddComponent<sound_buy>();
		// Source adds a fresh AudioSource on each call, so every sound player on the camera gets
		// its own source.
		buy.source = Source(cam);
		buy.buy_clip = Blank<AudioClip>("buy");
		buy.boom_clip = Blank<AudioClip>("boom");
		sound_skillused skillused = cam.AddComponent<sound_skillused>();
		skillused.source = Source(cam);
		skillused.clip = Blank<AudioClip>("skill used");
		sound_buttons buttons = cam.AddComponent<sound_buttons>();
		buttons.source = Source(cam);
		buttons.clip = Blank<AudioClip>("button");
		sound_tasksachieves achieves = cam.AddComponent<sound_tasksachieves>();
		achieves.source = Source(cam);
		achieves.clip = Blank<AudioClip>("achievement");

		bg_music music = Obj<bg_music>("Music");
		music.bgm_clip = Blank<AudioClip>("music");
		// The music gets two separate sources on its own object.
		music.BGM1 = Source(music.gameObject);
		music.BGM2 = Source(music.gameObject);
		music.delay_timer = 120f;

		GameObject background = Obj("Background");
		background.AddComponent<SpriteRenderer>();
		bg_change bg = background.AddComponent<bg_change>();
		bg.bg = new Sprite[12];
		// Fills the array with twelve sprites named background0 to background11.
		for (int i = 0; i < bg.bg.Length; i++) bg.bg[i] = Blank<Sprite>("background" + i);
		background_critmove critmove = background.AddComponent<background_critmove>();
		Obj<plates_event_agregator>("Events");

		GameObject canvas = Obj("Canvas");
		canvas.AddComponent<scale_gui>();
		// Its path, Canvas/TapArea, is Scenes.TapArea, the target of Host's tap command; its
		// listener is added once the spawner exists.
		Button tapArea = Btn("TapArea", canvas);

		// The spawner and what it spawns.
		GameObject spawnerObject = Obj("Spawner");
		spawnerObject.tag = "spawnertag";
		spawnerObject.transform.position = new Vector3(0, 1, 0);
		spawner sp = spawnerObject.AddComponent<spawner>();
		// The monster name label sits under Canvas, while NameGenerator lives on the spawner.
		spawnerObject.AddComponent<NameGenerator>().name_text = Label("MonsterName", canvas);
		// A tap therefore ends in spawner.attack_check.
		tapArea.onClick.AddListener(sp.attack_check);
		sp.monsters = Monsters();
		// Prefabs are ordinary root objects flagged isPrefab, and the particle prefabs are stored
		// by their Transform.
		sp.particle = Prefab<ParticleSystem>("HitParticle").transform;
		sp.particle_crit = Prefab<ParticleSystem>("CritParticle").transform;
		sp.CoinPrefab = Prefab<coin>("Coin");
		sp.CoinPrefab.gameObject.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("coin");
		sp.GemPrefab = Prefab<dropgem>("Gem");
		sp.GemPrefab.gameObject.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("gem");
		sp.change_bg = bg;
		sp.BGCritMove = critmove;
		// Each hit, robofinger and robot-appear sound gets its own source on the spawner, seven in
		// all, plus one each for the growl and boss players.
		sp.hitsource1 = Source(spawnerObject);
		sp.hitsource2 = Source(spawnerObject);
		sp.hitsource3 = Source(spawnerObject);
		sp.robofingersource1 = Source(spawnerObject);
		sp.robofingersource2 = Source(spawnerObject);
		sp.robofingersource3 = Source(spawnerObject);
		sp.robotappear_source = Source(spawnerObject);
		sp.robotappear_clip = Blank<AudioClip>("robot appears");
		sp.taphits_clips = new[] { Blank<AudioClip>("hit 1"), Blank<AudioClip>("hit 2"), Blank<AudioClip>("hit 3") };
		sp.MonsterGrowl = spawnerObject.AddComponent<monster_growl>();
		sp.MonsterGrowl.source = Source(spawnerObject);
		sp.MonsterGrowl.growl_clips = new[] { Blank<AudioClip>("growl 0"), Blank<AudioClip>("growl 1"), Blank<AudioClip>("growl 2") };
		sp.SoundBoss = spawnerObject.AddComponent<sound_boss>();
		sp.SoundBoss.source = Source(spawnerObject);
		sp.SoundBoss.lose_clip = Blank<AudioClip>("boss lost");
		sp.SoundBoss.startfight_clip = Blank<AudioClip>("boss fight");
		sp.SoundBoss.win_clip = Blank<AudioClip>("boss won");
		sp.SoundBoss.death_clips = new[] { Blank<AudioClip>("death other"), Blank<AudioClip>("death glass"), Blank<AudioClip>("death organic"), Blank<AudioClip>("death robot") };

		HP_line hp = Obj<HP_line>("HP", canvas);
		hp.bar = Obj<Image>("Bar", hp.gameObject);
		hp.hp_text = Label("Text", hp.gameObject);
		// The HP bar and the boss timer are built under Canvas and then handed to the spawner.
		sp.hpline = hp;
		timeline bossTimer = Obj<timeline>("BossTimer", canvas);
		bossTimer.time_text = Label("Text", bossTimer.gameObject);
		sp._timeline = bossTimer;
		sp.dmg_shower = Obj<tap_dmg_shower>("DamageTexts", canvas);

		// Level moves: previous and next, the jump buttons, fight boss and the warnings.
		GameObject level = Obj("Level", canvas);
		Btn("Prev", level, sp.prev_level);
		Btn("Next", level, sp.next_level);
		changelevelcontroller jumps = Obj<changelevelcontroller>("Jumps", level);
		// Jump hides each button, and the lambdas pass a step of 10 or 100 to the spawner's level
		// methods.
		jumps.left_10 = Jump("Left10", jumps.gameObject, () => sp.prev_level(10));
		jumps.left_100 = Jump("Left100", jumps.gameObject, () => sp.prev_level(100));
		jumps.right_10 = Jump("Right10", jumps.gameObject, () => sp.next_level(10));
		jumps.right_100 = Jump("Right100", jumps.gameObject, () => sp.next_level(100));
		// FightBoss starts hidden and carries the Image, while its Button is the child named
		// Button, so a press uses the path Canvas/FightBoss/Button.
		sp.fightboss_button = Obj("FightBoss", canvas, false);
		sp.fightboss_button.AddComponent<Image>();
		Btn("Button", sp.fightboss_button, sp.next_or_prev_level);
		sp.fightboss_green = Blank<Sprite>("fight boss");
		sp.fightboss_red = Blank<Sprite>("leave boss");

		// Every warning dialog is a hidden child of the hidden WarningBG.
		sp.WarningBG = Obj("WarningBG", canvas, false);
		warning_bgexit warning = sp.WarningBG.AddComponent<warning_bgexit>();
		sp.before_boss = Obj("BeforeBoss", sp.WarningBG, false);
		// Listeners run in the order given, so Fight calls next_level_DO before warning.exit.
		Btn("Fight", sp.before_boss, sp.next_level_DO, warning.exit);
		Btn("Cancel", sp.before_boss, warning.exit);
		sp.leaving_boss = Obj("LeavingBoss", sp.WarningBG, false);
		// Leave takes a heart, goes back a level, then closes the warning. Two other dialogs also
		// have a Leave button, told apart only by their parent in the path.
		Btn("Leave", sp.leaving_boss, sp.hearts_minusone, sp.prev_level_DO, warning.exit);
		Btn("Stay", sp.leaving_boss, warning.exit);
		sp.another_try = Obj("AnotherTry", sp.WarningBG, false);
		Btn("TryAgain", sp.another_try, sp.old_monster, warning.exit);
		Btn("Leave", sp.another_try, sp.noheartsleft_wait, warning.exit);
		sp.noheartsleft = Obj("NoHeartsLeft", sp.WarningBG, false);
		Btn("BuyHeart", sp.noheartsleft, sp.restore_1_heart, warning.exit);
		Btn("Leave", sp.noheartsleft, sp.noheartsleft_wait, warning.exit);

		sp.NextLevelAnimation = Obj("NextLevel", canvas, false);
		sp.NextLevelAnimation.AddComponent<Animator>();
		Label("Text", sp.NextLevelAnimation, "Next level!");
		// The same NextLevel object is referenced by both the spawner and STATIC_ATTR.
		stat.nextlevelanimtion_gameobject = sp.NextLevelAnimation;

		// The x2 damage buff, robofinger and the ad offers.
		sp.x2damage_buff_button = Btn("Buff", canvas, sp.ShowRewardedAdBUFF);
		buff_colorchanger buffColors = sp.x2damage_buff_button.gameObject.AddComponent<buff_colorchanger>();
		// The buff's frame, icon, round and back images are children of the buff button, and the
		// button's own Image is the buy_button image.
		buffColors.buy_button = sp.x2damage_buff_button.gameObject.AddComponent<Image>();
		buffColors.frame = Obj<Image>("Frame", buffColors.gameObject);
		// The chained assignment gives the colour changer and the spawner the same Icon image.
		buffColors.icon = sp.Buff_icon = Obj<Image>("Icon", buffColors.gameObject);
		buffColors.round = Obj<Image>("Round", buffColors.gameObject);
		buffColors.bg_white = Obj<Image>("Back", buffColors.gameObject);
		sp.Buff_timertext = Label("Timer", buffColors.gameObject);
		Button robofinger = Btn("Robofinger", canvas, sp.robofinger_activator);
		sp.robofinger_icon = robofinger.gameObject.AddComponent<Image>();
		sp.robofinger_timertext = Label("Timer", robofinger.gameObject);

		// Powerups starts hidden, and so does each offer inside it. No, Claim and OK hide their
		// dialog and then the Powerups container, so nothing is left open.
		sp.powerups_claim = Obj("Powerups", canvas, false);
		GameObject powerups = sp.powerups_claim;
		sp.lookAtAd = Obj("LookAtAd", powerups, false);
		sp.lookatad_yes_button = Btn("Yes", sp.lookAtAd, sp.ShowRewardedAd);
		Btn("No", sp.lookAtAd, () => sp.lookAtAd.SetActive(false), () => powerups.SetActive(false));
		sp.coins_reward_offer = Obj("CoinsOffer", powerups, false);
		sp.coins_reward_offer_text = Label("Amount", sp.coins_reward_offer);
		sp.gem_reward_offer = Obj("GemOffer", powerups, false);
		sp.gem_reward_offer_text = Label("Amount", sp.gem_reward_offer);
		sp.Thanks4AdLooking = Obj("Thanks", powerups, false);
		Btn("Claim", sp.Thanks4AdLooking, sp.claim_reward_for_ad_watching, () => sp.Thanks4AdLooking.SetActive(false), () => powerups.SetActive(false));
		sp.Thanks4BUFFAdLooking = Obj("ThanksBuff", powerups, false);
		Btn("OK", sp.Thanks4BUFFAdLooking, () => sp.Thanks4BUFFAdLooking.SetActive(false), () => powerups.SetActive(false));

		sp.want_to_buy_gems_object = Obj("WantGems", canvas, false);
		sp.want_to_buy_gems_object.AddComponent<closeIfNextLevelAnimationON>();
		Btn("Close", sp.want_to_buy_gems_object, () => sp.want_to_buy_gems_object.SetActive(false));

		sp.Boom_wrathofthesky = Obj("Boom", canvas, false);
		// The Boom object holds the sprite, particles, an Animator and a Rain child, and
		// wrathofsky_deactive receives the Boom object itself as parentobject.
		sp.Boom_wrathofthesky.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("wrath of the sky");
		wrathofsky_deactive wrath = sp.Boom_wrathofthesky.AddComponent<wrathofsky_deactive>();
		wrath.parentobject = sp.Boom_wrathofthesky;
		wrath.psystem = sp.Boom_wrathofthesky.AddComponent<ParticleSystem>();
		sp.Boom_wrathofthesky.AddComponent<Animator>().events.Add(new System.Collections.Generic.KeyValuePair<float, string>(2f, "deactive"));
		particle_width_changer width = Obj<particle_width_changer>("Rain", sp.Boom_wrathofthesky);
		width.psystem = width.gameObject.AddComponent<ParticleSystem>();
		// The chained assignment sets both box and change_x to true.
		width.box = width.change_x = true;

		// The mercenaries: their models under pplz, and Mercenaries beside it.
		GameObject pplzObject = Obj("Pplz");
		pplzObject.tag = "pplz";
		pplzObject.AddComponent<pplz>();
		Mercenaries mercs = pplzObject.AddComponent<Mercenaries>();
		// Seventeen mercenaries, matching the seventeen rows that MercenariesPanel builds.
		mercs.mercs_models = new GameObject[17];
		mercs.mercs_skillicons = new Sprite[17];
		for (int i = 0; i < 17; i++)
		{
			// Each model starts hidden, with a sprite, an Animator and a hidden Lightning child.
			mercs.mercs_models[i] = Obj("Merc" + i, pplzObject, false);
			mercs.mercs_models[i].AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("merc" + i);
			mercs.mercs_models[i].AddComponent<Animator>();
			Obj("Lightning", mercs.mercs_models[i], false).AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("lightning");
			mercs.mercs_skillicons[i] = Blank<Sprite>("merc skill " + i);
		}

		// The ten tap skills: the first ten children of check_skills_icons, then the question icons.
		GameObject skills = Obj("Skills", canvas);
		// SkillTimers is a root object outside Canvas, tagged tapskillstimer and also set on the
		// spawner.
		timer_for_tapskills timers = Obj<timer_for_tapskills>("SkillTimers");
		timers.gameObject.tag = "tapskillstimer";
		sp.Tap_skills_timer = timers;
		GameObject[] questions = new GameObject[10];
		// The skills are created before the question icons, so Skill0 to Skill9 are the first ten
		// children of Skills.
		for (int i = 0; i < 10; i++)
		{
			GameObject skill = Obj("Skill" + i, skills);
			tapskills_button_test skillButton = skill.AddComponent<tapskills_button_test>();
			// The Button is added after tapskills_button_test, and a press calls its button_test.
			skill.AddComponent<Button>().onClick.AddListener(skillButton.button_test);
			Obj<Image>("Icon", skill).sprite = Blank<Sprite>("skill " + i);
			circle_line_test circle = Obj<circle_line_test>("Circle", skill);
			circle.skill_index = i;
			// The radius that circle_line_test gives each skill index, as its inspector value.
			circle.radius = i == 2 || i == 7 ? 0.9333333f : i % 5 == 0 || i % 5 == 4 ? 0.6f : 0.7333333f;
			circle.lineRenderer = circle.gameObject.AddComponent<LineRenderer>();
			Obj<Image>("Frame", skill);
			circle.timer_text = Label("Timer", skill);
			// Timers is written here without being allocated, so timer_for_tapskills must already
			// hold at least ten slots.
			timers.Timers[i] = circle;
		}
		for (int i = 0; i < 10; i++)
		{
			questions[i] = Obj("Question" + i, skills, false);
			questions[i].AddComponent<Image>().sprite = Blank<Sprite>("question");
		}
		skills.AddComponent<check_skills_icons>().question_icons = questions;

		// The side buttons and their panels; the first panel is open.
		GameObject side = Obj("SideButtons", canvas);
		GameObject panels = Obj("Panels", canvas);
		change_side_button_activity_status sideStatus = side.AddComponent<change_side_button_activity_status>();
		sideStatus.side_buttons = new side_buttons_imgchng[SidePanels.Length];
		GameObject[] contents = new GameObject[SidePanels.Length];
		// All panels exist before any button is made, so each closure below sees the full array;
		// only Swords starts open.
		for (int i = 0; i < SidePanels.Length; i++) contents[i] = Obj(SidePanels[i], panels, i == 0);
		for (int i = 0; i < SidePanels.Length; i++)
		{
			// The for variable i would be shared by every closure, so this per-iteration copy ties
			// each button to its own panel. Pressing Canvas/SideButtons/Stars activates Stars and
			// deactivates the other five panels.
			GameObject open = contents[i];
			Button sideButton = Btn(SidePanels[i], side, () => { foreach (GameObject panel in contents) panel.SetActive(panel == open); });
			sideButton.gameObject.AddComponent<Image>();
			side_buttons_imgchng look = sideButton.gameObject.AddComponent<side_buttons_imgchng>();
			// Sprite names are lower-cased, giving swords and swords lit.
			look.normal_sprite = Blank<Sprite>(SidePanels[i].ToLower());
			look.active_sprite = Blank<Sprite>(SidePanels[i].ToLower() + " lit");
			sideStatus.side_buttons[i] = look;
		}
		sideStatus.swords_content = contents[0];
		sideStatus.skillz_content = contents[1];
		sideStatus.finger_content = contents[2];
		sideStatus.stars_content = contents[3];
		sideStatus.statistics_content = contents[4];
		sideStatus.bag_content = contents[5];

		MercenariesPanel(contents[0], mercs);
		Btn("ZeroHour", contents[1], sp.Zero_hour_reload_skills);
		TapGunPanels(contents[2], canvas);
		// Child 3 of SideButtons is the Stars button, because the buttons were added in SidePanels
		// order.
		AchievementsPanel(contents[3], side.transform.GetChild(3).gameObject);

		GameObject stats = contents[4];
		Label("AdsInit", stats).gameObject.AddComponent<adsinitstatuschecker>();
		// Child 0 of Statistics is the AdsInit label added just above, so this button calls that
		// label's AdsInit; adding a child before that label would change the lookup.
		Btn("AdsInitButton", stats, stats.transform.GetChild(0).GetComponent<adsinitstatuschecker>().AdsInit);
		Label("AdsReady", stats).gameObject.AddComponent<adsreadystatus>();
		Label("Bugs", stats).gameObject.AddComponent<bug_catcher_counter>();
		stats.AddComponent<adsInstantInitialization>();

		GameObject shop = contents[5];
		Btn("Penny", shop, sp.i_found_a_penny);
		Btn("RestoreHearts", shop, sp.restore_all_hearts);
		Btn("RestoreHeart", shop, sp.restore_1_heart);
		Btn("Boom", shop, sp.boom_anihilate_monster);
		// ShowRewardedAd disables Yes while its ad runs; each new offer enables it again.
		Btn("CoinsVideo", shop, () => sp.offer_to_watch_video(0), () => sp.lookatad_yes_button.enabled = true);
		Btn("GemsVideo", shop, () => sp.offer_to_watch_video(1), () => sp.lookatad_yes_button.enabled = true);

		// Offline earnings, the daily reward and the debug menu.
		PASSIVE_MONEY passive = Obj<PASSIVE_MONEY>("PassiveMoney", canvas);
		passive.earncount_here = Label("Count", passive.gameObject);
		Btn("X", passive.gameObject, passive.Xit);
		// DailyReward starts hidden and is reached through PASSIVE_MONEY.dailyreward; its Close
		// button only hides it.
		passive.dailyreward = Obj<DailyReward>("DailyReward", canvas, false);
		passive.dailyreward.amount_text = Label("Amount", passive.dailyreward.gameObject);
		Btn("Close", passive.dailyreward.gameObject, () => passive.dailyreward.gameObject.SetActive(false));

		fps fpsCounter = Obj<fps>("FPS", canvas);
		GameObject debugPanel = Obj("DebugMenu", canvas, false);
		// The debug menu starts hidden; DebugMenuButton on Canvas opens it, and its own Close
		// button hides it.
		Btn("DebugMenuButton", canvas, () => debugPanel.SetActive(true));
		// The debug panel's AudioSource gets a cheater clip, and no field here refers to that
		// source.
		Source(debugPanel).clip = Blank<AudioClip>("cheater");
		debug_menu debug = debugPanel.AddComponent<debug_menu>();
		debug.addcoins_inputvalue = Obj<InputField>("Coins", debugPanel);
		debug.addgems_inputvalue = Obj<InputField>("Gems", debugPanel);
		debug.addsunstones_inputvalue = Obj<InputField>("Sunstones", debugPanel);
		debug.addlevel_inputvalue = Obj<InputField>("Level", debugPanel);
		Btn("AddCoins", debugPanel, debug.AddCoins);
		Btn("AddGems", debugPanel, debug.AddGems);
		Btn("AddSunstones", debugPanel, debug.AddSunstones);
		Btn("AddLevel", debugPanel, debug.AddLevel);
		Btn("FPS", debugPanel, fpsCounter.fps_turnOn);
		Btn("NextBG", debugPanel, bg.NextBG);
		Btn("PrevBG", debugPanel, bg.PrevBG);
		Btn("DeleteSaves", debugPanel, debug.OpenSceneDeleteSaves);
		Btn("Close", debugPanel, () => debugPanel.SetActive(false));

		// The confirmation of a first mercenary upgrade.
		stat.mercupgradeinfo = Obj<MercUpgradeInfo>("MercUpgradeInfo", canvas, false);
		Btn("Buy", stat.mercupgradeinfo.gameObject, stat.mercupgradeinfo.BuyMercUpgrade);
		Btn("Close", stat.mercupgradeinfo.gameObject, stat.mercupgradeinfo.CloseMercUpgradeInfo);
	}

	/// <summary>
	/// Prefab objects have no parent, so each becomes a scene root flagged isPrefab.
	/// </summary>
	static T Prefab<T>(string name) where T : Component
	{
		T component = Obj<T>(name);
		component.gameObject.isPrefab = true;
		return component;
	}

	/// <summary>A jump button of changelevelcontroller: child 0 shows its target level.</summary>
	static GameObject Jump(string name, GameObject parent, UnityEngine.Events.UnityAction call)
	{
		// The Text label becomes the button's child 0, and the whole button starts hidden.
		Button button = Btn(name, parent, call);
		Label("Text", button.gameObject);
		button.gameObject.SetActive(false);
		return button.gameObject;
	}

	/// <summary>Per mercenary: the hire buttons and the upgrade plate.</summary>
	static void MercenariesPanel(GameObject panel, Mercenaries mercs)
	{
		panel.tag = "whitefromskills";
		panel.AddComponent<pplz_bonus_funcs>();
		for (int i = 0; i < 17; i++)
		{
			// soldier and hire are per-iteration copies for the closures, so
			// Canvas/Panels/Swords/Merc3/Hire10 calls BuyXsoldiers(3, 10).
			int soldier = i;
			GameObject row = Obj("Merc" + i, panel);
			foreach (int count in new[] { 1, 10, 100, 1000 })
			{
				int hire = count;
				Btn("Hire" + count, row, () => mercs.BuyXsoldiers(soldier, hire));
			}
			MercSkillPlateMercUpgrade plate = Obj<MercSkillPlateMercUpgrade>("Upgrade", row);
			plate.soldier_number = i;
			plate.merc_controller = mercs;
			plate.skillplate_frame = plate.gameObject.AddComponent<Image>();
			plate.skill_description = Label("Description", plate.gameObject);
			plate.bottom_text = Label("DPS", plate.gameObject);
			// The plate's buy button carries its own Image and a Price label, and a press calls
			// BuySoldierReborn on the plate.
			plate.buy_button = Btn("Buy", plate.gameObject, plate.BuySoldierReborn);
			plate.buybutton_image = plate.buy_button.gameObject.AddComponent<Image>();
			plate.skill_price = Label("Price", plate.buy_button.gameObject);
		}
	}

	/// <summary>The tap-gun plate with the shop's open button, and the shop panel with its ten rows.</summary>
	static void TapGunPanels(GameObject panel, GameObject canvas)
	{
		// The plate keeps the tap damage of its level, so it stays on screen while the panel is closed.
		tap_skills_plate plate = Obj<tap_skills_plate>("TapGun", canvas);
		plate.current_skillbonus_text = Label("Bonus", plate.gameObject);
		// The shop starts hidden, beside the plate under Canvas rather than inside the Finger
		// panel.
		TapGunSkills shop = Obj<TapGunSkills>("TapGunShop", canvas, false);
		// The shop opens scrolled to the first row that can be bought.
		Btn("OpenShop", panel, () => shop.can_buy_any_tapgun_skill_upgrade(), shop.ShowMe);
		shop.TapGunPlate = plate;
		shop.lvlText = Label("Level", shop.gameObject);
		shop.dpsText = Label("DPS", shop.gameObject);
		// The rows go under a Content object whose RectTransform the shop stores as its scroll
		// view content.
		GameObject content = Obj("Content", shop.gameObject);
		shop.TapGunSkillScrollViewContent = content.AddComponent<RectTransform>() as RectTransform;
		content.AddComponent<TutorialToStartPosY>();
		shop.full_strings = new GameObject[10];
		// The rows' fixed texts: the bonus of each row and the tap-gun level that unlocks it.
		int[] percents = { 1, 1, 1, 1, 1, 1, 2, 2, 2, 3 }, levels = { 10, 25, 50, 75, 100, 125, 150, 200, 500, 1000 };
		for (int i = 0; i < 10; i++)
		{
			// index is a per-iteration copy, so row i's Buy button calls buy_skill_with_index(i).
			int index = i;
			GameObject row = Obj("Row" + i, content);
			row.AddComponent<Image>();
			Label("Description", row, "+" + percents[i] + "% of the mercenaries' DPS to a tap, from level " + levels[i]);
			Button buy = Btn("Buy", row, () => shop.buy_skill_with_index(index));
			buy.gameObject.AddComponent<Image>();
			Label("Cost", buy.gameObject);
			shop.full_strings[i] = row;
		}
		Btn("Close", shop.gameObject, shop.Xit);
	}

	/// <summary>The 18 achievement rows, in the child layout that achievment_string reads, and the notice icon.</summary>
	static void AchievementsPanel(GameObject panel, GameObject starsButton)
	{
		// The notice icon is a child of the Stars side button rather than of the panel.
		achievement_icon icon = Obj<achievement_icon>("Notice", starsButton);
		icon.gameObject.AddComponent<Image>();
		icon.simple_icon = Blank<Sprite>("achievements");
		icon.notice_icon = Blank<Sprite>("achievements notice");
		GameObject content = Obj("Content", panel);
		icon.Content = content;
		icon.AchievementScrollViewContent = content.AddComponent<RectTransform>() as RectTransform;
		// The two ball sprites are shared by every row.
		Sprite empty = Blank<Sprite>("ball"), full = Blank<Sprite>("ball full");
		for (int i = 0; i < 18; i++)
		{
			GameObject row = Obj("Row" + i, content);
			achievment_string achievement = row.AddComponent<achievment_string>();
			achievement.plate_index = i;
			// Row i takes tier row i, and all rows share the one AchievementGems array.
			achievement.gift_values = AchievementTiers[i];
			achievement.gem_reward = AchievementGems;
			achievement.empty_ball_sprite = empty;
			achievement.full_ball_sprite = full;
			Obj<Image>("Icon", row);
			// Hidden until a tier is reached; check_claimButton shows it.
			Button claim = Btn("Claim", row, achievement.claimReward);
			claim.gameObject.SetActive(false);
			Obj<Image>("Gem", claim.gameObject);
			Label("Text", Obj("Value", claim.gameObject));
			Label("Description", row);
			GameObject balls = Obj("Balls", row);
			// Five balls, one per tier.
			for (int b = 0; b < 5; b++) Obj<Image>("Ball" + b, balls);
			// Empty is a button with no listeners, carrying only a Value label.
			Button emptyButton = Btn("Empty", row);
			Label("Text", Obj("Value", emptyButton.gameObject));
		}
	}
}
