/// <summary>
/// Store data of the cars, one entry a car in Constant.Cars order.
/// </summary>
public static class CarStoreDataHandler
{
	public static readonly string[] CarsName = { "Simple Car", "Magnet Car", "Missile Car", "Laser Car", "Blast Car" };
	public static readonly string[] CarsDescription = {
		"A plain car with a front gun.",
		"Pulls coins and power-ups in.",
		"Fires homing missiles.",
		"Cuts through enemies with a laser.",
		"Blasts everything around it."
	};
	public static readonly int[] CarsPriceAfterUnlock = { 150, 300, 450, 700, 1000 };
	public static readonly int[] CarsUnlockLevel = { 1, 3, 5, 8, 12 };
}
