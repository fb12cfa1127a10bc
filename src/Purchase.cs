using UnityEngine;

/// <summary>
/// The store's items. Each name is the name of an item in the Unibill inventory.
/// </summary>
public class Purchase
{
	public enum Items
	{
		COINS_100,
		COINS_500,
		REMOVE_ADS
	}
}
