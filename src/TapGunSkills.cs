/*
 * Drives a shop panel of tap-gun bonuses. Each row in full_strings gets a price from the level it
 * requires. Every frame the row is colored white, grayed, or has its buy button hidden, according
 * to money, the tap-gun skill level and the bought flags in STATIC_ATTR. Start fills the per-row
 * caches of prices, images and cost texts. ShowMe and can_buy_any_tapgun_skill_upgrade also call
 * Start by hand when it has not run yet. can_buy_any_tapgun_skill_upgrade records the first
 * buyable row in PossibleBuySkillIndex, and ShowMe uses that index to pick the scroll offset.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class TapGunSkills : MonoBehaviour {

    public tap_skills_plate TapGunPlate;
    public GameObject[] full_strings;//кнопки в магазине тапгана
	private Image[] string_frameimages;
	private Image[] string_buybuttons;
    private double[] upgrade_costs;
    public Text lvlText;
    public Text dpsText;
    /// <summary>
    /// Skill level required by each row; row i also takes its price from level_need[i], so
    /// full_strings can have at most ten entries.
    /// </summary>
    int[] level_need = { 10, 25, 50, 75, 100, 125, 150, 200, 500, 1000 };
    Color white = Color.white;
    public static Color gray = STATIC_ATTR.color_to_float(144, 144, 144);
    Text[] costTexts;
    public RectTransform TapGunSkillScrollViewContent;

    /// <summary>
    /// Set by can_buy_any_tapgun_skill_upgrade and read by ShowMe to choose the scroll position.
    /// </summary>
    int PossibleBuySkillIndex = 0;
	void Start () {

        if (upgrade_costs == null) //может уже стартануло
        {
            upgrade_costs = new double[full_strings.Length];
            string_frameimages = new Image[full_strings.Length];
            string_buybuttons = new Image[full_strings.Length];
            costTexts = new Text[full_strings.Length];
            for (int i = 0; i < full_strings.Length; i++)
            {
                upgrade_costs[i] = calculate_upgrade_cost_withindex(i);
                // Row layout: child 1 is the buy button, and its child 0 holds the price text.
                costTexts[i] = full_strings[i].transform.GetChild(1).GetChild(0).GetComponent<Text>();
                // Prices above 100000 go through STATIC_ATTR.double_to_string; smaller ones are
                // printed as whole numbers, so 14 becomes "14©".
                if (upgrade_costs[i] > 100000)
                {
                    costTexts[i].text = STATIC_ATTR.double_to_string(upgrade_costs[i]) + "©";
                }
                else
                {
                    costTexts[i].text = upgrade_costs[i].ToString("0") + "©";
                }
                string_frameimages[i] = full_strings[i].GetComponent<Image>();
                string_buybuttons[i] = full_strings[i].transform.GetChild(1).GetComponent<Image>();
            }
        }
    }
    /// <summary>
    /// A bought row takes priority over the affordability check, and an unbought row counts as
    /// buyable only when both money and skill level are enough.
    /// </summary>
    void Update()
    {
        update_lvltext_and_dpstext();
        for (int i = 0; i < full_strings.Length; i++)
        {
            if (STATIC_ATTR.tapgun_bonuses_bought_flags[i] == 1)
            {//куплено
                mark_as_bought_string_withindex(i);
            }
            else
            {
                if (STATIC_ATTR.money >= upgrade_costs[i] && TapGunPlate.skill_level >= level_need[i])
                {//can_buy
                    made_available_to_buy_string_withindex(i);
                }
                else
                {//cant buy
                    made_unavailable_to_buy_string_withindex(i);
                }
            }
        }
    }
    public void update_lvltext_and_dpstext()
    {
        // Each text is compared first, so it is reassigned only when the level or bonus text
        // actually changes.
        if (lvlText.text != "Level " + TapGunPlate.skill_level)
        {
            lvlText.text = "Level " + TapGunPlate.skill_level;
        }
        if (dpsText.text != TapGunPlate.current_skillbonus_text.text)
        {
            dpsText.text = TapGunPlate.current_skillbonus_text.text;
        }
    }
    public void ShowMe()
    {
        // Start has not run if the panel was never active, so the caches are built here and Update
        // refreshes the rows before the panel appears.
        if (upgrade_costs == null) Start();
        Update();
        // Rows 0 to 3 fit at the top offset of -20; a later buyable row scrolls the content to
        // 181.
        if(PossibleBuySkillIndex < 4) TapGunSkillScrollViewContent.localPosition = new Vector2(TapGunSkillScrollViewContent.localPosition.x, -20);
        else TapGunSkillScrollViewContent.localPosition = new Vector2(TapGunSkillScrollViewContent.localPosition.x, 181);
        gameObject.SetActive(true);
        STATIC_ATTR.SoundButtons.play_AnyButtonClick();
    }
    public void Xit()
    {
        gameObject.SetActive(false);
    }

    //функции перемены стринга tapgun магазина:
    void made_available_to_buy_string_withindex(int index)
    {
        // The color check makes repeated per-frame calls do nothing once the row is white; the buy
        // button is reactivated in case it was hidden.
        if (string_buybuttons[index].color != white)
        {
            string_buybuttons[index].color = white;
            string_frameimages[index].color = white;
            if (!string_buybuttons[index].gameObject.activeSelf) string_buybuttons[index].gameObject.SetActive(true);
        }
    }

    void made_unavailable_to_buy_string_withindex(int index)
    {
        if (string_buybuttons[index].color != gray)
        {
            string_buybuttons[index].color = gray;
            string_frameimages[index].color = gray;
            if (!string_buybuttons[index].gameObject.activeSelf) string_buybuttons[index].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Once the button is hidden, the activeSelf check fails, so later frames leave the row alone.
    /// </summary>
    void mark_as_bought_string_withindex(int index)
    {
        if (string_buybuttons[index].gameObject.activeSelf)
        {
            string_buybuttons[index].gameObject.SetActive(false);
            string_frameimages[index].color = Color.white;
        }
    }
    // Функния расчета стоимости вещей:
    double calculate_upgrade_cost_withindex(int i)
    {
        double summ = TapGunPlate.baseprice;
        for (int j = 0; j < level_need[i]; j++)
        {
            summ += TapGunPlate.baseprice * System.Math.Pow(1.07, j);
        }
        return System.Math.Floor(summ);
    }

    public void buy_skill_with_index(int index)
    {
        // Money, not-yet-bought and required level are checked in that order; any failure only
        // plays the click sound.
        if (STATIC_ATTR.money - upgrade_costs[index] >= 0)
        {
            if (STATIC_ATTR.tapgun_bonuses_bought_flags[index] == 0)
            {
                if (TapGunPlate.skill_level >= level_need[index])
                {
                    int increase_percent = 0;
                    // Rows 0–5 add 1 percent, rows 6–8 add 2 and row 9 adds 3.
                    switch (index)
                    {
                        case 0: increase_percent = 1; break;
                        case 1: increase_percent = 1; break;
                        case 2: increase_percent = 1; break;
                        case 3: increase_percent = 1; break;
                        case 4: increase_percent = 1; break;
                        case 5: increase_percent = 1; break;
                        case 6: increase_percent = 2; break;
                        case 7: increase_percent = 2; break;
                        case 8: increase_percent = 2; break;
                        case 9: increase_percent = 3; break;
                    }
                    STATIC_ATTR.tapgun_pplzdamage_bonus_percent += increase_percent;
                    STATIC_ATTR.tapgun_bonuses_bought_flags[index] = 1;
                    STATIC_ATTR.money -= upgrade_costs[index];
                    STATIC_ATTR.BuySound.Play_BuySound();
                    // After the purchase the aggregator is notified and saveflag requests a save.
                    plates_event_agregator.ChangeNow();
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
        }
        else
        {
            STATIC_ATTR.SoundButtons.play_AnyButtonClick();
        }
    }

    //функция для скрипта TutorialTapGautoopenskillshop (находит первый купельный скилл и сообщает. делается вне Update):
    public bool can_buy_any_tapgun_skill_upgrade()
    {
        // Same lazy setup as ShowMe, so the check works even if the panel has never been shown.
        if (upgrade_costs == null)
        {
            Start();
            Update();
        }
        for (int i = 0; i < full_strings.Length; i++)
        {
            // Returns on the first row that is unbought, affordable and level-unlocked, so
            // PossibleBuySkillIndex is the lowest such index; when none qualifies it resets to 0.
            if (STATIC_ATTR.tapgun_bonuses_bought_flags[i] == 0 && STATIC_ATTR.money >= upgrade_costs[i] && TapGunPlate.skill_level >= level_need[i])
            {
                PossibleBuySkillIndex = i;
                return true;
            }
        }
        PossibleBuySkillIndex = 0;
        return false;
    }
}
