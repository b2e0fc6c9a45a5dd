/*
 * Passive skill data for every mercenary. mercs_kindofskill gives each of a mercenary's 8 skill
 * slots a kind from 0 to 6, and mercs_skillbasevalues gives its percentage. fill_mercs_skillvalues
 * expands these into values for each of the 5 forms. Mercenaries sums those values into
 * multipliers, and getSkillDescription turns them into text.
 */
using UnityEngine;

public static class MercsSkillsBase {

	/// <summary>
	/// Kinds: 0 own DPS, 1 DPS of all mercenaries, 2 damage on bosses, 3 crit chance, 4 critical
	/// damage, 5 gold from monsters, 6 gold from bosses and chests.
	/// </summary>
	public static int[,] mercs_kindofskill = new int[,] {
		
		{0, 0, 1, 0, 0, 5, 1, 0},
		{0, 0, 4, 0, 2, 1, 5, 0},
		{0, 0, 1, 3, 1, 4, 3, 0},
		{0, 1, 2, 0, 5, 0, 4, 1},
		{0, 3, 6, 4, 1, 5, 1, 0},
		{0, 6, 5, 6, 0, 5, 3, 0},
		{0, 2, 1, 0, 4, 1, 0, 1},
		{0, 5, 5, 3, 2, 0, 4, 0},
		{1, 0, 6, 3, 4, 1, 6, 1},
		{0, 6, 0, 5, 0, 1, 4, 1},
		{0, 1, 2, 3, 0, 1, 3, 0},
		{0, 4, 3, 1, 5, 0, 2, 1},
		{0, 3, 2, 4, 3, 0, 1, 5},
		{0, 2, 3, 2, 4, 3, 1, 4},
		{0, 1, 5, 6, 0, 4, 5, 1},
		{0, 0, 2, 4, 1, 2, 1, 1},
		{0, 0, 3, 1, 2, 1, 1, 1}
	};

//value list

	public static int[,] mercs_skillbasevalues = new int[,] {		// это то, число ПРОЦЕНТОВ
		{50, 100, 10, 200, 500, 50, 25, 10000},
		{100, 150, 5, 1000, 5, 20, 15, 10000},
		{150, 200, 10, 1, 15, 5, 1, 9000},
		{200, 10, 5, 500, 10, 1000, 10, 20},
		{200, 1, 3, 10, 15, 20, 25, 9000},	
		{300,3,10,5,1000,15 , 1, 8000},
		{250,5,10,1000,10,20,2000 , 40},
		{400, 10, 10, 1, 5, 1500, 15, 8000},
		{30, 700, 5, 1, 10, 10, 10, 30},
		{300, 10, 1000, 15, 5000, 10, 20, 20},
		{350, 15, 5, 1, 7000, 15, 1, 9000},
		{300,10,1, 10,15,2000, 7,10},
		{500, 1, 5, 15, 1, 4000, 15, 30},
		{600, 5, 1, 5, 20, 2, 20, 30},
		{700, 15, 10, 10, 5000, 30, 30, 20},

		{1000, 1500, 7, 20, 15, 10, 30, 30},
		{1000, 2000, 2, 10, 7, 20, 30, 40}
	};
	public static int[] levelneededforskills = new int[] {10,25,50,75,100,125,150,200};
	/// <summary>
	/// Indexed by mercenary, form and skill slot, and filled by fill_mercs_skillvalues, which
	/// Mercenaries.Start calls.
	/// </summary>
	public static int[,,] mercs_skillvalues = new int[17, 5, 8];

	public static void fill_mercs_skillvalues()
	{
		for (int i=0; i<17; i++)
		{
			for (int j=0; j<5; j++)
			{
				for (int k=0; k<8; k++)
				{
					// Most kinds scale linearly with the form, so a base of 50 gives 50, 100, 150,
					// 200 and 250 across forms 0 to 4. Crit chance keeps its base in form 0 and
					// otherwise uses base*(form+1)*0.625. Mathf.RoundToInt sends halves to the
					// even integer, so a base of 10 gives 10, 12, 19, 25 and 31.
					if (MercsSkillsBase.mercs_kindofskill[i, k]!=3)
						mercs_skillvalues[i,j,k] = MercsSkillsBase.mercs_skillbasevalues[i,k]*(j+1);
					else
					{
						if (j==0)
							mercs_skillvalues[i,j,k] = MercsSkillsBase.mercs_skillbasevalues[i,k];
						else
							mercs_skillvalues[i,j,k] = Mathf.RoundToInt(MercsSkillsBase.mercs_skillbasevalues[i,k]*(j+1) * 0.625f);
					}
				}
			}
		}
	}

	public static string getSkillDescription (int soldier_number, int skill_number)
	{
		string description_crap = string.Empty;
		// The value shown is the one for the mercenary's current form; a kind outside 0 to 6
		// yields an empty string.
		switch (mercs_kindofskill[soldier_number, skill_number])
		{
		case 0:
			description_crap = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% DPS";
			break;
		case 1:
			description_crap = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% DPS of All Mercs";
			break;
		case 2:
			description_crap = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Damage on Bosses";
			break;
		case 3:
			description_crap = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Crit Chance";
			break;
		case 4:
			description_crap = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Critical Damage";
			break;
		case 5:
			description_crap = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Gold from Monsters";
			break;
		case 6:
			description_crap = "+"+mercs_skillvalues[soldier_number, Mercenaries.mercs_incarnation[soldier_number], skill_number]+"% Gold from Bosses and Chests";
			break;
		}
		return description_crap;
	}
}
