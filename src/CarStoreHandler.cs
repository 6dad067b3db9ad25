/*
 * Shows a car's four upgrade levels as lit bar segments. setStorePanelData stores the car and
 * refreshes all four bars. Each update method can also be called alone; it then uses the car last
 * stored, or SimpleCar, the enum's zero value, before any call.
 */
using UnityEngine;

/// <summary>
/// Store panel of the chosen car: its four upgrade bars and the item list.
/// </summary>
public class CarStoreHandler : MonoBehaviour
{
	public GameObject mainWeaponsBar, armorBar, sideWeaponsBar, turretsBar, items;
	private Constant.Cars selectedCarType;

	public void setStorePanelData (Constant.Cars carType)
	{
		selectedCarType = carType;
		updateMainWeaponsProgressBar ();
		updateArmorProgressBar ();
		updateSideWeaponsProgressBar ();
		updateTurretsProgressBar ();
	}

	public void updateMainWeaponsProgressBar ()
	{
		updateProgressBar (mainWeaponsBar, Constant.UpgradesType.MAINWEAPONS);
	}

	public void updateArmorProgressBar ()
	{
		updateProgressBar (armorBar, Constant.UpgradesType.ARMOR);
	}

	public void updateSideWeaponsProgressBar ()
	{
		updateProgressBar (sideWeaponsBar, Constant.UpgradesType.SIDEWEAPONS);
	}

	public void updateTurretsProgressBar ()
	{
		updateProgressBar (turretsBar, Constant.UpgradesType.TURRETS);
	}

	// Lights one bar segment per saved upgrade level.
	private void updateProgressBar (GameObject progressBar, Constant.UpgradesType upgradeType)
	{
		int level = PreferenceManager.getUpgradeLevel (selectedCarType, upgradeType);
		// Child i is on when i is below the saved level: level 3 lights children 0 to 2, level 0
		// or no saved value lights none, and a level at or above the child count lights all.
		for (int i = 0; i < progressBar.transform.childCount; i++) {
			progressBar.transform.GetChild (i).gameObject.SetActive (i < level);
		}
	}

	public void showItems ()
	{
		items.SetActive (true);
	}
}
