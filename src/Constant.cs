/*
 * Static enums, scene names, numeric constants and mutable run state that the scripts share. The
 * fields are static, so they keep their values across Engine.Reset and scene changes until some
 * script writes them. Enum order matters where other tables are indexed by it.
 */
using UnityEngine;

/// <summary>
/// Shared enums, numbers and the run state that the scripts read and write.
/// </summary>
public static class Constant
{
	/// <summary>
	/// Same order as CarStoreDataHandler's arrays, so (int)Cars indexes them: MagnetCar is 1,
	/// "Magnet Car", unlock level 3.
	/// </summary>
	public enum Cars { SimpleCar, MagnetCar, MissileCar, LaserCar, BlastCar }

	public enum UpgradesType { MAINWEAPONS, ARMOR, SIDEWEAPONS, TURRETS }

	public enum PowerUpType { SHOWMAGNET, DOUBLESCORE, DOUBLEFIRE, BONUS }

	// The order is the spawner's switch order, which indexes its probability arrays.
	public enum EnemyType { GREENCAR, WHITECAR, ORANGECAR, PURPLECAR, TRUCK1, TRUCK2, HURDLE1, HURDLE2, HURDLE3 }

	public enum Scenes { Gameplay }

	public static class SceneNames
	{
		public const string Store = "Store";
		/// <summary>
		/// Program compares Application.loadedLevelName with this exact string.
		/// </summary>
		public const string GamePlayScene = "GamePlayScene";
	}

	public const int ZERO = 0;
	public const int ONE = 1;
	public const int TWO = 2;
	public const int THREE = 3;
	public const int FOUR = 4;
	public const int FIVE = 5;
	public const int SEVEN = 7;
	public const int TEN = 10;
	public const float POINT_TWO = 0.2f;
	public const float POINT_FIVE = 0.5f;
	public const float POINT_EIGHT = 0.8f;
	public const float TWO_POINT_TWO = 2.2f;
	public const float TWO_POINT_FIVE = 2.5f;

	/// <summary>
	/// These start as false, 0 or the enum's first value, except CURRENT_LEVEL, which starts at 1.
	/// </summary>
	public static bool isGameStarted;
	public static bool isGamePaused;
	public static bool isLevelCompletedShown;
	public static bool isGemsSelected;
	public static bool UserOnEscalator;
	public static bool shouldDisableDeviceBack;
	public static bool isDoubleFireSelected;
	public static int spawnedEnemyCount;
	public static int increaseHealth;
	public static float spawnDelta;
	public static int CURRENT_LEVEL = 1;
	public static Scenes Current_Scene;
	public static int playerCoins;
	public static int totalKilledEnemiesCount;
	public static int distance;
	public static Cars selectedCarType;
}
