/*
 * Confirmation panel for a form upgrade: the skill plate sets the static soldier_number and
 * activates this object, and buying or closing deactivates it.
 */
using UnityEngine;
public class MercUpgradeInfo : MonoBehaviour {
	public static int soldier_number =0;
	pplz pplz_controller;
	public void Start()
	{
		pplz_controller = GameObject.FindGameObjectWithTag("pplz").GetComponent<pplz>();
	}

	public void BuyMercUpgrade ()
	{
		Mercenaries.RebornUpgradeSoldier(soldier_number);
		pplz_controller.ligthning_on_soldier_with_number(soldier_number);
		CloseMercUpgradeInfo();
	}

	public void CloseMercUpgradeInfo ()
	{
		gameObject.SetActive(false);
	}
}
