/*
 * Holds the static state of 17 mercenaries (owned count, form from 0 to 4, bought passive skills)
 * and derives their prices, per-mercenary damage and the global multipliers their passive skills
 * give. Start fills the base tables, shows the models of owned mercenaries, and computes skill
 * values, prices and damage in dependency order. Update then recomputes all damage and multipliers
 * every half second. BuyXsoldiers and RebornUpgradeSoldier spend STATIC_ATTR.money, change a
 * mercenary's count or form, and refresh that mercenary's prices and damage.
 */
using UnityEngine;
using System;
public class Mercenaries : MonoBehaviour {
	pplz pplz_controller;

	public GameObject[] mercs_models;
	public Sprite[] mercs_skillicons;
	/// <summary>
	/// Number of each mercenary owned; 0 means not bought, and a form upgrade resets it to 1.
	/// </summary>
	public static int[] mercs_count = new int[17];

	/// <summary>
	/// Current form of each mercenary, 0 to 4. It selects the base price and damage column and the
	/// price growth factor.
	/// </summary>
	public static int[] mercs_incarnation = new int[17];

	/// <summary>
	/// Columns hold the cost of the next 1, 10, 100 and 1000 mercenaries, filled by PricesUpdate.
	/// </summary>
	public static double[,] mercs_prices = new double[17, 4];
	/// <summary>
	/// fill_mercbaseprices overwrites every entry of these literals in Start; column j is the base
	/// price in form j.
	/// </summary>
	public static double[,] mercs_baseprices = new double[,] {
		{10, 180, 30, 40, 50},
		{20, 190, 30, 40, 50},
		{30, 200, 30, 40, 50}, 
		{40, 210, 30, 40, 50}, 
		{50, 220, 30, 40, 50}, 
		
		{60, 230, 30, 40, 50}, 
		{70, 240, 30, 40, 50}, 
		{80, 250, 30, 40, 50}, 
		{90, 260, 30, 40, 50}, 
		{100, 270, 30, 40, 50},
		
		{110, 280, 30, 40, 50}, 
		{120, 290, 30, 40, 50}, 
		{130, 300, 30, 40, 50}, 
		{140, 310, 30, 40, 50}, 
		{150, 320, 30, 40, 50},
		
		{160, 330, 30, 40, 50}, 
		{170, 340, 30, 40, 50}
	};

	public static double[,] mercs_basedamage = new double[,] {
		{10, 180, 30, 40, 50},
		{20, 190, 30, 40, 50},
		{30, 200, 30, 40, 50}, 
		{40, 210, 30, 40, 50}, 
		{50, 220, 30, 40, 50}, 
		
		{60, 230, 30, 40, 50},
		{70, 240, 30, 40, 50}, 
		{80, 250, 30, 40, 50}, 
		{90, 260, 30, 40, 50}, 
		{100, 270, 30, 40, 50}, 
		
		{110, 280, 30, 40, 50},
		{120, 290, 30, 40, 50}, 
		{130, 300, 30, 40, 50}, 
		{140, 310, 30, 40, 50}, 
		{150, 320, 30, 40, 50},
		
		{160, 330, 30, 40, 50}, 
		{170, 340, 30, 40, 50}
	};

	public static string[] mercs_names = new string[]{"Awnedcen", "Thoshife", "Osciti", "Muradac", "Fetutlas", "Homnir", "Lasadiri", "Datavirehi", "Seilago", "Meidpe", "Edshekta", "Owurreuga", "Retasefon", "Saimsilef", "Sofu Teditro", "Barelat Ochafin", "Taopscefi"};

	/// <summary>
	/// Per-form growth factor: one more mercenary in form f costs the base price times factor[f]
	/// raised to the count already owned.
	/// </summary>
	public static float[] base_for_price_growing = new float[]{1.07f, 1.14f, 1.21f, 1.28f, 1.35f};

	public static int merc_damageOFF_flag = 0;

	public static double[] mercs_damage = new double[17];
	public static double[] mercs_nextdamage = new double[17];

	/// <summary>
	/// 1 marks a bought passive skill, indexed by mercenary and skill slot 0 to 7.
	/// </summary>
	public static int[,] mercs_passiveskillsboughtflags = new int[17, 8];
	public static double[,] mercs_passiveskillsprices = new double[17, 8];
	public static float[] mercs_owndamagemltpr = new float[]{1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f};
	public static float mercs_totaldamagemltpr = 1;
	public static float totaldamageONBOSSESmltpr = 1;
	public static float crit_chance = 1;
	public static float crit_mltpr = 2;
	public static float coins_FromAllmltpr = 1;
	public static float coins_FromBossesAndChestsmltpr = 1;
	public static double allmercs_damage = 0;

	/// <summary>
	/// Base prices and damages must be filled before the price and damage passes that read them.
	/// Skill values must exist before SummaryMercsDamageUpdate sums them into multipliers.
	/// </summary>
	void Start () {
		ActiveSkillPrices.fill_skillbaseprices();
		fill_mercbaseprices();
		fill_mercbasedamages();
		ActivateAllBoughtMercsModels();
		MercsSkillsBase.fill_mercs_skillvalues();
		PassiveSkillPricesUpdate();
		PriceUpdateAll();
		SummaryMercsDamageUpdate();
		pplz_controller = GameObject.FindGameObjectWithTag("pplz").GetComponent<pplz>();
	}
	float timer = 1f;
	void Update()
	{
		// The first recompute comes about one second after start, then every 0.5 seconds.
		if (timer >0)
			timer-=Time.deltaTime;
		if (timer <= 0)
		{
			SummaryMercsDamageUpdate();
			timer =0.5f;
		}
	}
	public static void fill_mercbaseprices()
	{
		// value_index runs through the form first and then the mercenary, so entry [i,j] takes value
		// number j*17+i. For example, mercenary 2 in form 1 takes value 19.
		int value_index = 0;
		for (int j=0; j<5; j++)
		{
			for (int i=0; i<17; i++)
			{
				mercs_baseprices[i,j] = AllPossibleStaticShit.get_mercbaseprice_value(value_index);
				value_index++;
			}
		}
	}
		public static void fill_mercbasedamages()
	{
		// Same index order as fill_mercbaseprices.
		int value_index = 0;
		for (int j=0; j<5; j++)
		{
			for (int i=0; i<17; i++)
			{
				mercs_basedamage[i,j] = AllPossibleStaticShit.get_mercbasedamage_value(value_index);
				value_index++;
			}
		}
	}
// count owndamagemltpr
	public void count_owndamagemltpr(int soldier_number)
	{
		// Bought kind-0 skills of this mercenary add their percentages, taken for its current
		// form, onto 100. For mercenary 0 in form 0 with slots 0 and 1 bought, values 50 and 100
		// give 250, so the multiplier is 2.5.
		float summ_skillpercents = 100;
		for (int i=0; i<8; i++)
		{
			if (mercs_passiveskillsboughtflags[soldier_number,i]==1)
				if (MercsSkillsBase.mercs_kindofskill[soldier_number, i]==0)
				{
					summ_skillpercents+=MercsSkillsBase.mercs_skillvalues[soldier_number, mercs_incarnation[soldier_number], i];
				}
		}
		mercs_owndamagemltpr[soldier_number] = summ_skillpercents/100;
	}
// count totaldamagemltpr
	public void count_totaldamagemltpr()
	{
		// Sums the bought kind-1 skills of every mercenary; for example, skills of 10 and 25
		// percent give 135, a multiplier of 1.35.
		float summ_skillpercents = 100;
		for (int j=0; j<17; j++)
		{
			for (int i=0; i<8; i++)
			{
				if (mercs_passiveskillsboughtflags[j,i]==1)
					if (MercsSkillsBase.mercs_kindofskill[j, i]==1)
						summ_skillpercents+=MercsSkillsBase.mercs_skillvalues[j, mercs_incarnation[j], i];
			}
		}
		mercs_totaldamagemltpr = summ_skillpercents/100;
	}
	//count totaldamageONBOSSESmltpr
	public void count_totaldamageONBOSSESmltpr()
	{
		// Same sum for kind-2 skills; DamageUpdate applies the result only on levels divisible by
		// 5.
		float summ_skillpercents = 100;
		for (int j=0; j<17; j++)
		{
			for (int i=0; i<8; i++)
			{
				if (mercs_passiveskillsboughtflags[j,i]==1)
					if (MercsSkillsBase.mercs_kindofskill[j, i]==2)
						summ_skillpercents+=MercsSkillsBase.mercs_skillvalues[j, mercs_incarnation[j], i];
			}
		}
		totaldamageONBOSSESmltpr = summ_skillpercents/100;
	}
	//count count_critchance
	public void count_critchance()
	{
		// Crit chance starts at 1 and stays in percent points without dividing by 100, so one
		// bought 5 percent skill gives 6.
		float summ_skillpercents = 1;
		for (int j=0; j<17; j++)
		{
			for (int i=0; i<8; i++)
			{
				if (mercs_passiveskillsboughtflags[j,i]==1)
					if (MercsSkillsBase.mercs_kindofskill[j, i]==3)
						summ_skillpercents+=MercsSkillsBase.mercs_skillvalues[j, mercs_incarnation[j], i];
			}
		}
		crit_chance = summ_skillpercents;
	}
	//count count_critmltpr
	public void count_critmltpr()
	{
		// Starting from 200 gives a base crit multiplier of 2 before the sunstone factor; one
		// bought 50 percent skill makes it 2.5 times that factor.
		float summ_skillpercents = 200;
		for (int j=0; j<17; j++)
		{
			for (int i=0; i<8; i++)
			{
				if (mercs_passiveskillsboughtflags[j,i]==1)
					if (MercsSkillsBase.mercs_kindofskill[j, i]==4)
						summ_skillpercents+=MercsSkillsBase.mercs_skillvalues[j, mercs_incarnation[j], i];
			}
		}
		crit_mltpr = summ_skillpercents/100*STATIC_ATTR.sunstone_crit_damage_mltpr;
	}
	//coins_FromAllmltpr
	public void count_coinsFromAllmltpr()
	{
		float summ_skillpercents = 100;
		for (int j=0; j<17; j++)
		{
			for (int i=0; i<8; i++)
			{
				if (mercs_passiveskillsboughtflags[j,i]==1)
					if (MercsSkillsBase.mercs_kindofskill[j, i]==5)
						summ_skillpercents+=MercsSkillsBase.mercs_skillvalues[j, mercs_incarnation[j], i];
			}
		}
		coins_FromAllmltpr = summ_skillpercents/100;
	}
	// count coins_FromBossesAndChestsmltpr
	public void count_coinsFromBossesAndChestsmltpr()
	{
		float summ_skillpercents = 100;
		for (int j=0; j<17; j++)
		{
			for (int i=0; i<8; i++)
			{
				if (mercs_passiveskillsboughtflags[j,i]==1)
					if (MercsSkillsBase.mercs_kindofskill[j, i]==6)
						summ_skillpercents+=MercsSkillsBase.mercs_skillvalues[j, mercs_incarnation[j], i];
			}
		}
		coins_FromBossesAndChestsmltpr = summ_skillpercents/100;
	}


	public void SummaryMercsDamageUpdate()
	{
		// Global multipliers are computed first because DamageUpdate reads them. When
		// merc_damageOFF_flag is nonzero, per-mercenary damage keeps its old values and
		// allmercs_damage becomes 0.
		double total_mercs_damage = 0;
		count_totaldamagemltpr();
		count_totaldamageONBOSSESmltpr();
		count_critchance();
		count_critmltpr();
		count_coinsFromAllmltpr();
		count_coinsFromBossesAndChestsmltpr();
		if (Mercenaries.merc_damageOFF_flag==0)
		{
			for (int i=0; i<17; i++)
			{
				count_owndamagemltpr(i);
				DamageUpdate(i);
				total_mercs_damage+=mercs_damage[i];
			}
		}
		allmercs_damage = total_mercs_damage;
	}

	public static void DamageUpdate(int soldier_number)
	{
		// Damage is count times the form's base damage times the own, total, banner and sunstone
		// multipliers. It is doubled while the buff flag is 1, scaled by the boss multiplier on
		// levels divisible by 5, and scaled by call_to_arms_multiplier unless that is 0. For
		// example, 3 mercenaries of base damage 10 with every factor at 1 give 30;
		// mercs_nextdamage repeats the formula for one more mercenary, giving 40.
		mercs_damage[soldier_number] = mercs_count[soldier_number] * mercs_basedamage[soldier_number, mercs_incarnation[soldier_number]] * mercs_owndamagemltpr[soldier_number] * mercs_totaldamagemltpr * (STATIC_ATTR.buff_activated_flag==1? 2 : 1) * (STATIC_ATTR.level%5==0? totaldamageONBOSSESmltpr : 1) * (STATIC_ATTR.call_to_arms_multiplier!=0? STATIC_ATTR.call_to_arms_multiplier : 1 ) * STATIC_ATTR.banner_of_light_multiplier * STATIC_ATTR.sunstone_ppl_damage_mltpr;
		mercs_nextdamage[soldier_number] = (mercs_count[soldier_number] + 1) * mercs_basedamage[soldier_number, mercs_incarnation[soldier_number]] * mercs_owndamagemltpr[soldier_number] * mercs_totaldamagemltpr * (STATIC_ATTR.buff_activated_flag==1? 2 : 1) * (STATIC_ATTR.level%5==0? totaldamageONBOSSESmltpr : 1) * (STATIC_ATTR.call_to_arms_multiplier!=0? STATIC_ATTR.call_to_arms_multiplier : 1) * STATIC_ATTR.banner_of_light_multiplier * STATIC_ATTR.sunstone_ppl_damage_mltpr;
	}

	public void PriceUpdateAll ()
	{
		for (int i=0; i<17; i++)
			PricesUpdate(i);
	}
	public static void PricesUpdate (int soldier_number)
	{
		// The next single mercenary costs ceil(base * factor^count); for base 10 in form 0 with 2
		// owned this is ceil(11.449) = 12.
		double newprice = PriceOfOneMercWithLevel(mercs_baseprices[soldier_number,mercs_incarnation[soldier_number]], mercs_count[soldier_number], mercs_incarnation[soldier_number]);

		// The bulk sums are rebuilt only when this single price changes, since all of them come
		// from the same base, count and form.
		if (mercs_prices[soldier_number, 0] != newprice)
		{
			mercs_prices[soldier_number, 0] = newprice;

			double summprice = 0;
			int j = mercs_count[soldier_number];
			// Adds the prices of levels count through count+999, storing the running total after
			// 10, 100 and 1000 terms.
			while (j < mercs_count[soldier_number]+1000)
			{
				summprice += PriceOfOneMercWithLevel(mercs_baseprices[soldier_number,mercs_incarnation[soldier_number]], j, mercs_incarnation[soldier_number]);
				if (j==mercs_count[soldier_number]+9)
				{
					mercs_prices[soldier_number, 1] = summprice;
				}
				if (j==mercs_count[soldier_number]+99)
				{
					mercs_prices[soldier_number, 2] = summprice;
				}
				if (j==mercs_count[soldier_number]+999)
				{
					mercs_prices[soldier_number, 3] = summprice;
				}
				j++;
			}
		}
	}
	public static double PriceOfOneMercWithLevel (double baseprice, int level, int current_incarnation)
	{
		return Math.Ceiling(baseprice*Math.Pow(base_for_price_growing[current_incarnation],level));
	}
// ПОКУПКА СОЛДАТА, ТОЧНЕЕ ХР
	public void BuyXsoldiers (int soldier_number, int buy_count)
	{
		// Only counts of 1, 10, 100 and 1000 are handled; any other value changes nothing here,
		// but the buy sound, damage refresh and save flag below still run.
		switch (buy_count)
		{
		case 1:
			if (STATIC_ATTR.money - mercs_prices[soldier_number, 0] >= 0)
			{
				STATIC_ATTR.money -= mercs_prices[soldier_number, 0];
				// The count rises before PricesUpdate so the new prices start from the new count;
				// the first purchase also shows the model.
				mercs_count[soldier_number]++;
				PricesUpdate(soldier_number);
				tasks.task_increase_value(1, 1);
				pplz_controller.ligthning_on_soldier_with_number(soldier_number);
				if (!mercs_models[soldier_number].activeSelf)
					mercs_models[soldier_number].SetActive(true);
			}
			break;
		case 10:
			if (STATIC_ATTR.money - mercs_prices[soldier_number, 1] >= 0)
			{
				STATIC_ATTR.money -= mercs_prices[soldier_number, 1];
				mercs_count[soldier_number]+=10;
				pplz_controller.ligthning_on_soldier_with_number(soldier_number);
				PricesUpdate(soldier_number);
				tasks.task_increase_value(1, 10);
				if (!mercs_models[soldier_number].activeSelf)
					mercs_models[soldier_number].SetActive(true);
			}
			break;
		case 100:
			if (STATIC_ATTR.money - mercs_prices[soldier_number, 2] >= 0)
			{
				STATIC_ATTR.money -= mercs_prices[soldier_number, 2];
				mercs_count[soldier_number]+=100;
				pplz_controller.ligthning_on_soldier_with_number(soldier_number);
				PricesUpdate(soldier_number);
				tasks.task_increase_value(1, 100);
				if (!mercs_models[soldier_number].activeSelf)
					mercs_models[soldier_number].SetActive(true);
			}
			break;
		case 1000:
			if (STATIC_ATTR.money - mercs_prices[soldier_number, 3] >= 0)
			{
				STATIC_ATTR.money -= mercs_prices[soldier_number, 3];
				mercs_count[soldier_number]+=1000;
				pplz_controller.ligthning_on_soldier_with_number(soldier_number);
				PricesUpdate(soldier_number);
				tasks.task_increase_value(1, 1000);
				if (!mercs_models[soldier_number].activeSelf)
					mercs_models[soldier_number].SetActive(true);
			}
			break;
		}
		STATIC_ATTR.BuySound.Play_BuySound();
		DamageUpdate(soldier_number);
		plates_event_agregator.saveflag = 1;
	}

	public static void RebornUpgradeSoldier (int soldier_number)
	{
		// An upgrade needs at least one mercenary owned, a form below 4, and money for the next
		// form's price in column form+1. A failed check only plays the click sound.
		if (mercs_count[soldier_number]>0)
		if (mercs_incarnation[soldier_number]<4)
		{
			if (STATIC_ATTR.money - mercs_baseprices[soldier_number, mercs_incarnation[soldier_number]+1] >= 0)
			{
				STATIC_ATTR.money -= mercs_baseprices[soldier_number, mercs_incarnation[soldier_number]+1];
				// The new form restarts with one mercenary and no passive skills. Prices, damage
				// and passive skill prices are then recalculated with the new form's base price
				// and growth factor. For example, going from form 0 to 1 charges column 1 and
				// switches growth from 1.07 to 1.14.
				mercs_count[soldier_number]=1;
				mercs_incarnation[soldier_number]++;
				for (int j=0; j<8; j++)
					mercs_passiveskillsboughtflags[soldier_number,j] = 0;
				PricesUpdate(soldier_number);
				tasks.task_increase_value(1, 1);
				STATIC_ATTR.BuySound.Play_BuySound();
				DamageUpdate(soldier_number);
				PassiveSkillPricesUpdate();
				plates_event_agregator.saveflag = 1;
			}
			else
			{
				STATIC_ATTR.SoundButtons.play_AnyButtonClick();
			}

		}
		else
		{
			STATIC_ATTR.SoundButtons.play_AnyButtonClick();
		}
		else
		{
			STATIC_ATTR.SoundButtons.play_AnyButtonClick();
		}
	}
// Активация всех скрытых бойцов
	public void ActivateAllBoughtMercsModels ()
	{
		// mercs_models is indexed like mercs_count, so it must have no more than 17 entries.
		for (int i=0; i<mercs_models.Length; i++)
		{
			if ((mercs_count[i] > 0) && (!mercs_models[i].activeSelf))
			{
				mercs_models[i].SetActive(true);
			}
		}
	}
// деактивация всех моделей
	public void DeactivateAllNOTBOUGHTMercModels ()
	{
		for (int i=0; i<mercs_models.Length; i++)
		{
			if ((mercs_count[i] == 0) && (mercs_models[i].activeSelf))
			{
				mercs_models[i].SetActive(false);
			}
		}
	}
// PASSIVE SKILLS CRAP-->
	public static void PassiveSkillPricesUpdate ()
	{
		// Each passive skill's price is the total cost of the first 10, 25, 50, 75, 100, 125, 150
		// or 200 mercenaries of the current form, the same counts as levelneededforskills. For
		// example, i == 9 stores the sum of levels 0 through 9.
		for (int j=0; j<17; j++)
		{
			double summprice = 0;
			for (int i=0; i<200; i++)
			{
				summprice += PriceOfOneMercWithLevel(mercs_baseprices[j,mercs_incarnation[j]], i, mercs_incarnation[j]);
// уровни прокачки пассивных навыков мерка
				if (i == 9)
				{
					mercs_passiveskillsprices[j, 0] = summprice;
				}
				if (i == 24)
				{
					mercs_passiveskillsprices[j, 1] = summprice;
				}
				if (i == 49)
				{
					mercs_passiveskillsprices[j, 2] = summprice;
				}
				if (i == 74)
				{
					mercs_passiveskillsprices[j, 3] = summprice;
				}
				if (i == 99)
				{
					mercs_passiveskillsprices[j, 4] = summprice;
				}
				if (i == 124)
				{
					mercs_passiveskillsprices[j, 5] = summprice;
				}
				if (i == 149)
				{
					mercs_passiveskillsprices[j, 6] = summprice;
				}
				if (i == 199)
				{
					mercs_passiveskillsprices[j, 7] = summprice;
				}
			}
		}
	}
}
