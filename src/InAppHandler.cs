using System;
using UnityEngine;

/// <summary>
/// Buys an in-app pack from the store and credits it: gold packs to gold, cash packs to coins.
/// </summary>
public class InAppHandler : MonoBehaviour
{
	private static readonly string[] goldItemIds = { Constants.InAppID_Gold1, Constants.InAppID_Gold2, Constants.InAppID_Gold3, Constants.InAppID_Gold4, Constants.InAppID_Gold5, Constants.InAppID_Gold6 };
	private static readonly string[] cashItemIds = { Constants.InAppID_Cash1, Constants.InAppID_Cash2, Constants.InAppID_Cash3, Constants.InAppID_Cash4, Constants.InAppID_Cash5, Constants.InAppID_Cash6 };

	public void purchasItem (string itemId)
	{
		if (!Billing.Purchase (itemId)) {
			return;
		}
		int goldIndex = Array.IndexOf (goldItemIds, itemId);
		int cashIndex = Array.IndexOf (cashItemIds, itemId);
		if (goldIndex >= 0) {
			PreferenceManager.addGameGold (Constants.InAppItemsForGold [goldIndex]);
		} else if (cashIndex >= 0) {
			PreferenceManager.addGameCoins (Constants.InAppItemsForCash [cashIndex]);
		}
		GameObject.Find ("TopBar").GetComponent<TopBarScript> ().setTextValue ();
	}
}
