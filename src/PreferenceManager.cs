/*
 * Stores progress as integers in PlayerPrefs under fixed keys. Missing keys read as 0, except the
 * current level, which reads as 1. The add methods read, add and write back with no bounds check,
 * so a negative amount subtracts.
 */
using UnityEngine;

/// <summary>
/// Saved progress over PlayerPrefs. Gold is what the store calls gems.
/// </summary>
public static class PreferenceManager
{
	public static int GetGameGold ()
	{
		return PlayerPrefs.GetInt ("GameGold", 0);
	}

	public static void addGameGold (int amount)
	{
		PlayerPrefs.SetInt ("GameGold", GetGameGold () + amount);
	}

	public static int GetGameCoins ()
	{
		return PlayerPrefs.GetInt ("GameCoins", 0);
	}

	public static void addGameCoins (int amount)
	{
		PlayerPrefs.SetInt ("GameCoins", GetGameCoins () + amount);
	}

	public static int getCurrentLevel ()
	{
		return PlayerPrefs.GetInt ("CurrentLevel", 1);
	}

	public static bool getHasTutorialPlayed (int step)
	{
		// Only a stored 1 counts as played; setTutorialPlayed writes that 1 under "TutorialPlayed"
		// plus the step, e.g. "TutorialPlayed3".
		return PlayerPrefs.GetInt ("TutorialPlayed" + step, 0) == 1;
	}

	public static void setTutorialPlayed (int step)
	{
		PlayerPrefs.SetInt ("TutorialPlayed" + step, 1);
	}

	public static void setPurchasedCarItem (Constant.Cars car)
	{
		PlayerPrefs.SetInt ("PurchasedCar" + car, 1);
	}

	public static int getUpgradeLevel (Constant.Cars car, Constant.UpgradesType type)
	{
		// The key joins both enum names, so SimpleCar's armor level is stored under
		// "UpgradeSimpleCarARMOR"; an unsaved key reads as level 0.
		return PlayerPrefs.GetInt ("Upgrade" + car + type, 0);
	}

	public static void setUpgradeLevel (Constant.Cars car, Constant.UpgradesType type, int level)
	{
		PlayerPrefs.SetInt ("Upgrade" + car + type, level);
	}
}
