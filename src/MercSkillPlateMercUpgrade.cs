/*
 * Drives one mercenary's form-upgrade plate, the one picked by soldier_number. Every frame it
 * refreshes the price, description and DPS labels from the static state in Mercenaries and
 * STATIC_ATTR, and greys or hides the buy button. When the button is pressed, BuySoldierReborn
 * checks the same conditions as Mercenaries.RebornUpgradeSoldier. Until some mercenary has moved
 * past form 0 it opens the MercUpgradeInfo confirmation panel instead of buying; after that it
 * upgrades at once. Forms run from 0 to 4, and the next form's price and damage are read from
 * column form+1.
 */
using UnityEngine;
using UnityEngine.UI;
public class MercSkillPlateMercUpgrade : MonoBehaviour {
	public int soldier_number; public Mercenaries merc_controller;
	public Text skill_description; public Text skill_price; public Button buy_button; public Image buybutton_image;
	public Image skillplate_frame;
	public Text bottom_text;
	public STATIC_ATTR stat_attr_instance;
	public pplz_bonus_funcs whitefromskills;
	/// <summary>
	/// Set to 1 once any mercenary's incarnation is above 0. Nothing here sets it back to 0, so
	/// from then on BuySoldierReborn takes the direct-upgrade path.
	/// </summary>
	int atleastonesoldierupgradebought;
	pplz pplz_controller;
	void Start () {
			// Start needs objects tagged whitefromskills, MainCamera and pplz to exist;
			// BuySoldierReborn uses all three components found here.
			whitefromskills = GameObject.FindGameObjectWithTag("whitefromskills").GetComponent<pplz_bonus_funcs>();
			stat_attr_instance = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<STATIC_ATTR>();
			pplz_controller = GameObject.FindGameObjectWithTag("pplz").GetComponent<pplz>();
		}
	void Update()
	{
		// check_skillprice reads the button's active state before check_skillbuy_availability
		// changes it, so the price label follows a show or hide on the next frame.
		check_skillprice();

		check_description();
		check_skillbuy_availability();
		check_atleastonesoldierupgradebought();
	}
	void check_atleastonesoldierupgradebought()
	{
		for (int i=0; i<Mercenaries.mercs_incarnation.Length; i++)
		{
			if (Mercenaries.mercs_incarnation[i]>0)
			{
				atleastonesoldierupgradebought = 1;
				break;
			}
		}
	}
	public void BuySoldierReborn()
	{
		if (atleastonesoldierupgradebought==0)
		{
			if (Mercenaries.mercs_count[soldier_number]>0)
			{
				if (Mercenaries.mercs_incarnation[soldier_number]<4)
				{
					// Affordable means money minus the next form's price stays at or above zero;
					// for example, money 180 against price 180 passes. A press rejected at any
					// check only plays the click sound.
					if (STATIC_ATTR.money - Mercenaries.mercs_baseprices[soldier_number, Mercenaries.mercs_incarnation[soldier_number]+1] >= 0)
					{
						// The static field hands the mercenary index to the confirmation panel,
						// which then performs the purchase itself.
						MercUpgradeInfo.soldier_number = soldier_number;
						stat_attr_instance.mercupgradeinfo.gameObject.SetActive(true);
						STATIC_ATTR.SoundButtons.play_AnyButtonClick();
						whitefromskills.X_it();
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
			}
			else
			{
				STATIC_ATTR.SoundButtons.play_AnyButtonClick();
			}
		}
		else
		{
			if (Mercenaries.mercs_count[soldier_number]>0)
			{
				if (Mercenaries.mercs_incarnation[soldier_number]<4)
				{
					if (STATIC_ATTR.money - Mercenaries.mercs_baseprices[soldier_number, Mercenaries.mercs_incarnation[soldier_number]+1] >= 0)
					{
						Mercenaries.RebornUpgradeSoldier(soldier_number);
						pplz_controller.ligthning_on_soldier_with_number(soldier_number);
						whitefromskills.X_it();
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
			}
			else
			{
				STATIC_ATTR.SoundButtons.play_AnyButtonClick();
			}
		}
	}
	// Soldier number variation skill desriptions
	public void check_description()
	{
		// The text shows incarnation+2, so incarnation 0 reads "to 2 form". Incarnation 3 says
		// "last form" and 4 says the mercenary is the greatest.
		if (Mercenaries.mercs_incarnation[soldier_number]<3)
		{
			// Each label is assigned only when its text differs, so frames with no change leave it
			// untouched.
			if (skill_description.text != "Upgrade "+Mercenaries.mercs_names[soldier_number]+" to "+(Mercenaries.mercs_incarnation[soldier_number]+2)+" form")
				skill_description.text = "Upgrade "+Mercenaries.mercs_names[soldier_number]+" to "+(Mercenaries.mercs_incarnation[soldier_number]+2)+" form";
		}
		else if (Mercenaries.mercs_incarnation[soldier_number]<4)
		{
			if (skill_description.text != "Upgrade "+Mercenaries.mercs_names[soldier_number]+" to last form")
				skill_description.text = "Upgrade "+Mercenaries.mercs_names[soldier_number]+" to last form";
		}
		else
		{
			if (skill_description.text != Mercenaries.mercs_names[soldier_number]+" the greatest now")
				skill_description.text = Mercenaries.mercs_names[soldier_number]+" the greatest now";
		}

		if (Mercenaries.mercs_incarnation[soldier_number]<4)
		{
			// The shown DPS is the next form's base damage for a single mercenary, before the
			// count and multipliers that DamageUpdate applies.
			if (bottom_text.text != STATIC_ATTR.double_to_string(Mercenaries.mercs_basedamage[soldier_number, Mercenaries.mercs_incarnation[soldier_number]+1])+" DPS")
				bottom_text.text = STATIC_ATTR.double_to_string(Mercenaries.mercs_basedamage[soldier_number, Mercenaries.mercs_incarnation[soldier_number]+1])+" DPS";
		}
		else
		{
			if (bottom_text.text != string.Empty)
				bottom_text.text = string.Empty;
		}
	}
	public void check_skillprice()
	{
		if (buy_button.gameObject.activeSelf)
		{
			if (Mercenaries.mercs_incarnation[soldier_number]<4)
			{
				if (skill_price.text != STATIC_ATTR.double_to_string(Mercenaries.mercs_baseprices[soldier_number, Mercenaries.mercs_incarnation[soldier_number]+1])+"©")
					skill_price.text = STATIC_ATTR.double_to_string(Mercenaries.mercs_baseprices[soldier_number, Mercenaries.mercs_incarnation[soldier_number]+1])+"©";
			}
			else
			{
				if (skill_price.text != string.Empty)
					skill_price.text = string.Empty;
			}
		}
	}

// активация и деактивация кнопки покупки скилла

	public void check_skillbuy_availability ()
	{
		if (Mercenaries.mercs_incarnation[soldier_number]<4)
		{
			if (!buy_button.gameObject.activeSelf) buy_button.gameObject.SetActive(true);	

			if (Mercenaries.mercs_count[soldier_number] > 0)
			{
				// Button and frame turn white when the mercenary is owned and the next form is
				// affordable, and gray otherwise. Colours are reassigned only when they change
				// between white and not-white.
				if (STATIC_ATTR.money - Mercenaries.mercs_baseprices[soldier_number, Mercenaries.mercs_incarnation[soldier_number]+1] >= 0)
				{
					if (buybutton_image.color != Color.white)
					{
						buybutton_image.color = Color.white;
						skillplate_frame.color = Color.white;
					}
				}
				else
				{
					if (buybutton_image.color == Color.white)
					{
						buybutton_image.color = TapGunSkills.gray;
						skillplate_frame.color = TapGunSkills.gray;
					}
				}
			}
			else
			{
				if (buybutton_image.color == Color.white)
				{
					buybutton_image.color = TapGunSkills.gray;
					skillplate_frame.color = TapGunSkills.gray;
				}
			}
		}
		else
		{
			// At the final form the button is hidden and the frame is reset to white, so a gray
			// frame from earlier does not remain.
			if (buy_button.gameObject.activeSelf) buy_button.gameObject.SetActive(false);	
			if (skillplate_frame.color != Color.white) skillplate_frame.color = Color.white;
		}
	}
}
