using UnityEngine;

/// <summary>
/// A dropped coin: it lies a short time on screen, then is picked up and its money added.
/// </summary>
public class coin : MonoBehaviour
{
	public static int coins_on_screen;
	public Transform trans;
	public double money_on_coin;
	float time_on_screen = 1f;

	void Awake()
	{
		trans = transform;
		coins_on_screen++;
	}

	void Update()
	{
		time_on_screen -= Time.deltaTime;
		if (time_on_screen > 0) return;
		// Capped just under double's range, as debug_menu caps money.
		if (STATIC_ATTR.money + money_on_coin < 1.7976e+307) STATIC_ATTR.money += money_on_coin;
		else STATIC_ATTR.money = 1.7976e+307;
		STATIC_ATTR.total_coins_collected += money_on_coin;
		coins_on_screen--;
		Destroy(gameObject);
	}
}
