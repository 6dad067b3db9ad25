/*
 * Read-only tables for the car store and its upgrades, all read by index. The five colour lists
 * hold prefab names that Scenes tags PaintShopCar. The name, description and sprite lists follow
 * Constant.UpgradesType order. fireColorValue and each price table have ten entries. There are
 * twenty price tables, one for each of the five cars and four upgrades, and the fourth of each car
 * is named SpecialCannon.
 */
using UnityEngine;

/// <summary>
/// Upgrade data: car prefab names, upgrade texts and sprites in UpgradesType order, the fire colour
/// of each level and the price of each level (0 to 9) of each car's upgrades.
/// </summary>
public static class CarUpgradesConstants
{
	public static readonly string[] redCarPrefabs = { "RedCar1", "RedCar2", "RedCar3", "RedCar4", "RedCar5" };
	public static readonly string[] OrangeCarPrefabs = { "OrangeCar1", "OrangeCar2", "OrangeCar3", "OrangeCar4", "OrangeCar5" };
	public static readonly string[] GreenCarPrefabs = { "GreenCar1", "GreenCar2", "GreenCar3", "GreenCar4", "GreenCar5" };
	public static readonly string[] PurpleCarPrefabs = { "PurpleCar1", "PurpleCar2", "PurpleCar3", "PurpleCar4", "PurpleCar5" };
	public static readonly string[] WhiteCarPrefabs = { "WhiteCar1", "WhiteCar2", "WhiteCar3", "WhiteCar4", "WhiteCar5" };

	/// <summary>
	/// Index with (int)Constant.UpgradesType: ARMOR (1) gives "Armor", "More health for the car."
	/// and the sprite name "armor".
	/// </summary>
	public static readonly string[] upgradeNames = { "Main Weapons", "Armor", "Side Weapons", "Turrets" };
	public static readonly string[] upgradeDescription = {
		"Faster and stronger front gun.",
		"More health for the car.",
		"Guns on both sides.",
		"A turret that aims by itself."
	};
	public static readonly string[] upgrdaeSprites = { "mainweapons", "armor", "sideweapons", "turrets" };

	/// <summary>
	/// Red and alpha stay 1 while green falls by 0.1 and blue rises by 0.05 each step, from (1, 1,
	/// 0) at index 0 to (1, 0.1, 0.45) at index 9; index 4 is (1, 0.6, 0.2).
	/// </summary>
	public static readonly Color[] fireColorValue = {
		new Color (1f, 1.0f, 0.0f, 1f),
		new Color (1f, 0.9f, 0.05f, 1f),
		new Color (1f, 0.8f, 0.1f, 1f),
		new Color (1f, 0.7f, 0.15f, 1f),
		new Color (1f, 0.6f, 0.2f, 1f),
		new Color (1f, 0.5f, 0.25f, 1f),
		new Color (1f, 0.4f, 0.3f, 1f),
		new Color (1f, 0.3f, 0.35f, 1f),
		new Color (1f, 0.2f, 0.4f, 1f),
		new Color (1f, 0.1f, 0.45f, 1f)
	};

	/// <summary>
	/// Level steps are +50, +100, +100, +150, +200, +200, +300, +400, +400. Every other table is
	/// this one plus 10 for each car after SimpleCar and 5 for each upgrade after main weapons, in
	/// Constant order. For example, BlastCar's fourth table adds 40 + 15 = 55, so its level 0 costs
	/// 155 and its level 9 costs 2055.
	/// </summary>
	public static readonly int[] SimpleCarMainWeaponsPrice = { 100, 150, 250, 350, 500, 700, 900, 1200, 1600, 2000 };
	public static readonly int[] SimpleCarArmorPrice = { 105, 155, 255, 355, 505, 705, 905, 1205, 1605, 2005 };
	public static readonly int[] SimpleCarSideWeaponsPrice = { 110, 160, 260, 360, 510, 710, 910, 1210, 1610, 2010 };
	public static readonly int[] SimpleCarSpecialCannonPrice = { 115, 165, 265, 365, 515, 715, 915, 1215, 1615, 2015 };
	/// <summary>
	/// So each car's main weapons cost the same as the previous car's side weapons: 110 here and in
	/// SimpleCarSideWeaponsPrice.
	/// </summary>
	public static readonly int[] MagnetCarMainWeaponsPrice = { 110, 160, 260, 360, 510, 710, 910, 1210, 1610, 2010 };
	public static readonly int[] MagnetCarArmorPrice = { 115, 165, 265, 365, 515, 715, 915, 1215, 1615, 2015 };
	public static readonly int[] MagnetCarSideWeaponsPrice = { 120, 170, 270, 370, 520, 720, 920, 1220, 1620, 2020 };
	public static readonly int[] MagnetCarSpecialCannonPrice = { 125, 175, 275, 375, 525, 725, 925, 1225, 1625, 2025 };
	public static readonly int[] MissileCarMainWeaponsPrice = { 120, 170, 270, 370, 520, 720, 920, 1220, 1620, 2020 };
	public static readonly int[] MissileCarArmorPrice = { 125, 175, 275, 375, 525, 725, 925, 1225, 1625, 2025 };
	public static readonly int[] MissileCarSideWeaponsPrice = { 130, 180, 280, 380, 530, 730, 930, 1230, 1630, 2030 };
	public static readonly int[] MissileCarSpecialCannonPrice = { 135, 185, 285, 385, 535, 735, 935, 1235, 1635, 2035 };
	public static readonly int[] LaserCarMainWeaponsPrice = { 130, 180, 280, 380, 530, 730, 930, 1230, 1630, 2030 };
	public static readonly int[] LaserCarArmorPrice = { 135, 185, 285, 385, 535, 735, 935, 1235, 1635, 2035 };
	public static readonly int[] LaserCarSideWeaponsPrice = { 140, 190, 290, 390, 540, 740, 940, 1240, 1640, 2040 };
	public static readonly int[] LaserCarSpecialCannonPrice = { 145, 195, 295, 395, 545, 745, 945, 1245, 1645, 2045 };
	public static readonly int[] BlastCarMainWeaponsPrice = { 140, 190, 290, 390, 540, 740, 940, 1240, 1640, 2040 };
	public static readonly int[] BlastCarArmorPrice = { 145, 195, 295, 395, 545, 745, 945, 1245, 1645, 2045 };
	public static readonly int[] BlastCarSideWeaponsPrice = { 150, 200, 300, 400, 550, 750, 950, 1250, 1650, 2050 };
	public static readonly int[] BlastCarSpecialCannonPrice = { 155, 205, 305, 405, 555, 755, 955, 1255, 1655, 2055 };
}
