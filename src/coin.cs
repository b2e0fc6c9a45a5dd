using UnityEngine;

public class coin : MonoBehaviour
{
	public static int coins_on_screen;
	public Transform trans;
	public double money_on_coin;
}
