/*
 * Builds the Store and GamePlayScene object trees by hand from the game's scripts, filling their
 * public fields as a scene file would, and returns holders through which the example reaches them.
 * Every object goes through Make, so it joins the engine's object list and can be found by name or
 * tag, which several scripts rely on. Inactive objects get no Start or Update until they are
 * shown. AddComponent runs Awake at once, before the fields set on the following lines, so those
 * values are first seen in Start or later calls. Program calls Engine.Reset before
 * BuildGamePlayScene; without that, a lookup of a name such as TopBar would find the Store's
 * object first.
 */
using UnityEngine;

/// <summary>
/// The Store scene's objects, built as the editor would have set them.
/// </summary>
public class StoreScene
{
	public TopBarScript topBar;
	public CarStoreObjectHandler card;
	public CarStoreHandler storePanel;
	public WeaponStoreHandler weaponStore;
	public UpgradesHandler upgrades;
	public GameObject pickUpPanel, tutorialPanel;
}

/// <summary>
/// The GamePlayScene's objects, built as the editor would have set them.
/// </summary>
public class GamePlayScene
{
	public HUD hud;
	public GamePlayer player;
	public EnemySpawnerScriptCSS spawner;
	public MissileSpawnerHandler missiles;
	public PowerUpHandler powerUps;
	public HardlesSpawner hardles;
	public GamePlayTopBarHandler topBarHandler;
	public GameObject objectToPause;
}

/// <summary>
/// Builds the game's scenes from the real scripts, with the field values the editor would set.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sets tag and active state, then parents; the parent setter keeps the world position, so an
	/// object made at the origin under a moved parent gets a negative local position.
	/// </summary>
	public static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject made = new GameObject (name);
		made.tag = tag;
		made.SetActive (active);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		return made;
	}

	static TextMesh Text (string name, GameObject parent)
	{
		// The TextMesh sits on its own child object, with empty text until a script fills it.
		return Make (name, parent).AddComponent<TextMesh> ();
	}

	// A progress bar of nine segments, all off.
	static GameObject Bar (string name, GameObject parent)
	{
		GameObject bar = Make (name, parent);
		// CarStoreHandler lights child i when i is below the saved level: level 3 lights Segment0
		// to Segment2, and any level of 9 or more lights all nine.
		for (int i = 0; i < 9; i++) {
			Make ("Segment" + i, bar, "Untagged", false);
		}
		return bar;
	}

	static TopBarScript TopBar ()
	{
		// The name matters, because InAppHandler looks this object up with
		// GameObject.Find("TopBar") after a purchase.
		GameObject topBar = Make ("TopBar");
		TopBarScript script = topBar.AddComponent<TopBarScript> ();
		script.goldText = Text ("Gold", topBar);
		script.coinsText = Text ("Coins", topBar);
		return script;
	}

	public static StoreScene BuildStore ()
	{
		StoreScene scene = new StoreScene ();
		scene.topBar = TopBar ();
		Make ("InAppHandler").AddComponent<InAppHandler> ();

		// Starts hidden; PickUpHandler.showPickUpHandler is what activates it.
		scene.pickUpPanel = Make ("PickUpPanel", null, "Untagged", false);
		scene.pickUpPanel.AddComponent<PickUpHandler> ();
		GameObject weaponsPanel = Make ("WeaponsStorePanel");
		// CarStoreHandler and WeaponStoreHandler share this object, so a SendMessage to it reaches
		// both; its tag lets scripts look it up.
		GameObject store = Make ("WeaponStore", null, "WeaponStoreHandler");
		scene.storePanel = store.AddComponent<CarStoreHandler> ();
		scene.storePanel.mainWeaponsBar = Bar ("MainWeaponsBar", weaponsPanel);
		scene.storePanel.armorBar = Bar ("ArmorBar", weaponsPanel);
		scene.storePanel.sideWeaponsBar = Bar ("SideWeaponsBar", weaponsPanel);
		scene.storePanel.turretsBar = Bar ("TurretsBar", weaponsPanel);
		scene.storePanel.items = Make ("Items", weaponsPanel);
		scene.weaponStore = store.AddComponent<WeaponStoreHandler> ();
		scene.weaponStore.pickUpPanel = scene.pickUpPanel;
		scene.weaponStore.WeaponsStorePanel = weaponsPanel;
		Make ("PaintPanel", null, "CustomPanels");

		// Tags all twenty-five paint-shop car prefab paths, so Resources.Load of any of them
		// returns a blank object tagged PaintShopCar.
		foreach (string[] prefabs in new string[][] { CarUpgradesConstants.redCarPrefabs, CarUpgradesConstants.OrangeCarPrefabs, CarUpgradesConstants.GreenCarPrefabs, CarUpgradesConstants.PurpleCarPrefabs, CarUpgradesConstants.WhiteCarPrefabs })
			foreach (string prefab in prefabs)
				Resources.prefabTags [prefab] = "PaintShopCar";
		GameObject card = Make ("CarCard", null, "CarPanel");
		scene.card = card.AddComponent<CarStoreObjectHandler> ();
		scene.card.carName = Text ("CarName", card);
		scene.card.carDetails = Text ("CarDetails", card);
		scene.card.carUnlockLevel = Text ("CarUnlockLevel", card);
		scene.card.priceText = Text ("Price", card);
		scene.card.CarLockedTag = Make ("CarLockedTag", card);
		scene.card.CarSelectedTag = Make ("CarSelectedTag", card, "Untagged", false);
		scene.card.carSmallDisplay = Make ("CarSmallDisplay", card);
		scene.card.carlargeDisplay = Make ("CarLargeDisplay", card);
		scene.card.buyButton = Make ("BuyButton", card);
		// The dialog and its DialogText child start inactive, so GameObject.Find cannot reach the
		// text until the panel is shown; the card holds it through panelPriceText instead.
		scene.card.InappDialogPanel = Make ("InappDialogPanel", card, "Untagged", false);
		scene.card.panelPriceText = Text ("DialogText", scene.card.InappDialogPanel);

		// The whole upgrade panel starts inactive, so the engine runs neither Start nor Update on
		// UpgradesHandler while it stays hidden; Program still drives it through SendMessage and
		// direct calls.
		GameObject upgrade = Make ("UpgradePanel", null, "Untagged", false);
		scene.upgrades = upgrade.AddComponent<UpgradesHandler> ();
		scene.upgrades.upgradeName = Text ("UpgradeName", upgrade);
		scene.upgrades.upgradeDescription = Text ("UpgradeDescription", upgrade);
		scene.upgrades.upgradePrice = Text ("UpgradePrice", upgrade);
		scene.upgrades.InAppDialogPanel = Make ("InAppDialogPanel", upgrade, "Untagged", false);
		scene.upgrades.inappPriceText = Text ("DialogText", scene.upgrades.InAppDialogPanel);
		scene.upgrades.upgradeSprite = Make ("UpgradeSprite", upgrade);
		scene.upgrades.upgradeSprite.AddComponent<tk2dSprite> ();
		Make ("Fire", scene.upgrades.upgradeSprite);
		scene.upgrades.progressBar = Bar ("ProgressBar", upgrade);
		scene.upgrades.gold_icon = Make ("GoldIcon", upgrade);
		scene.upgrades.gem_icon = Make ("GemIcon", upgrade);

		scene.tutorialPanel = Make ("TutorialPanel");
		// Two chained tutorial steps: step3 (level 3, half-second wait) is active with its done
		// and hint children and points to finalStep (level 8), which starts inactive, so its Start
		// waits until it is shown.
		GameObject finalStep = Make ("finalstep", scene.tutorialPanel, "Untagged", false);
		// currentLevel is set after AddComponent has already run Awake, so Awake sees the default
		// value.
		finalStep.AddComponent<CarTutorialHandler> ().currentLevel = 8;
		GameObject step3 = Make ("step3", scene.tutorialPanel);
		Make ("step1", step3);
		CarTutorialHandler tutorial = step3.AddComponent<CarTutorialHandler> ();
		tutorial.currentLevel = 3;
		tutorial.waitForSeconds = 0.5f;
		tutorial.done = Make ("done", step3);
		tutorial.text = Make ("hint", step3, "Untagged", false);
		tutorial.nextStep = finalStep;
		return scene;
	}

	static T Prefab<T> (string name) where T : Component
	{
		// Prefabs are inactive and tagged enemy, so they get no Update and no tag lookup finds
		// them; Instantiate copies start inactive too, until ObjectPool.Spawn activates them.
		GameObject prefab = Make (name, null, "enemy", false);
		prefab.AddComponent<Collider> ();
		return prefab.AddComponent<T> ();
	}

	public static GamePlayScene BuildGamePlayScene ()
	{
		GamePlayScene scene = new GamePlayScene ();
		TopBar ();
		scene.objectToPause = Make ("ObjectToPause");

		GameObject hudObject = Make ("HUD");
		scene.hud = hudObject.AddComponent<HUD> ();
		scene.hud.scoretxt = Text ("Score", hudObject);
		scene.hud.GoldCoinCount = Text ("GoldCoinCount", hudObject);
		scene.hud.DistanceTravelled = Text ("Distance", hudObject);
		scene.hud.pausePanel = Make ("PausePanel", hudObject, "Untagged", false);
		scene.hud.ProgressBar = Make ("HealthBar", hudObject);
		scene.hud.LevelResultPanel = Make ("LevelResultPanel", hudObject, "Untagged", false);
		// The panel starts at x 800, so the position Program prints at the end shows whether a
		// script moved it.
		scene.hud.LevelResultPanel.transform.position = new Vector3 (800f, 0f, 0f);
		scene.hud.LevelResultPanel.AddComponent<LevelCompleteScript> ();
		// Made after the panel moved, these children keep world x 0 through Make's parenting, so
		// their local x is -800.
		Make ("Stars", scene.hud.LevelResultPanel, "Untagged", false);
		Make ("Coins", scene.hud.LevelResultPanel, "Untagged", false);
		Make ("NextButton", scene.hud.LevelResultPanel, "Untagged", false);

		GameObject music = Make ("BGMusic");
		// Play runs before BGAudio is added, so isPlaying is already true when
		// BGAudio.StopGameMusic stops it.
		music.AddComponent<AudioSource> ().Play ();
		music.AddComponent<BGAudio> ();

		GameObject player = Make ("Player", null, "Player");
		player.transform.position = new Vector3 (0f, -400f, 0f);
		player.AddComponent<Collider> ();
		scene.player = player.AddComponent<GamePlayer> ();
		scene.player.hud = scene.hud;

		GameObject missiles = Make ("MissileSpawner");
		for (int i = 0; i < 3; i++) {
			// Three spawn points at x -200, 0 and 200, height 700; MissileSpawnerHandler fires at
			// most one missile from each child, so at most three at once.
			Make ("MissilePosition" + i, missiles).transform.localPosition = new Vector3 (-200f + 200f * i, 700f, 0f);
		}
		scene.missiles = missiles.AddComponent<MissileSpawnerHandler> ();

		GameObject spawnerObject = Make ("EnemySpawner");
		for (int i = 0; i < 4; i++) {
			// Four lanes 150 apart, at x -225, -75, 75 and 225, height 600.
			Make ("Lane" + i, spawnerObject).transform.localPosition = new Vector3 (-225f + 150f * i, 600f, 0f);
		}
		scene.spawner = spawnerObject.AddComponent<EnemySpawnerScriptCSS> ();
		scene.spawner.missileHandler = scene.missiles;
		scene.spawner.greenCar = Prefab<CarBO> ("GreenCar");
		scene.spawner.whilteCar = Prefab<CarBO> ("WhiteCar");
		scene.spawner.OrangeCar = Prefab<CarBO> ("OrangeCar");
		scene.spawner.PurpleCar = Prefab<CarBO> ("PurpleCar");
		scene.spawner.truck1 = Prefab<CarBO> ("Truck1");
		scene.spawner.truck2 = Prefab<CarBO> ("Truck2");
		scene.spawner.hurdle1 = Prefab<HurdlesHandler> ("Hurdle1");
		scene.spawner.hurdle2 = Prefab<HurdlesHandler> ("Hurdle2");
		scene.spawner.hurdle3 = Prefab<HurdlesHandler> ("Hurdle3");
		scene.spawner.totalEnemyInLevel = 40;
		// Nine weights in Constant.EnemyType order, GREENCAR 2 through HURDLE3 0.5, summing to 10.
		scene.spawner.EnemyProbabilityInLevel = new float[] { 2f, 2f, 1.5f, 1.5f, 0.75f, 0.75f, 0.5f, 0.5f, 0.5f };
		scene.spawner.spawnDelta = 4f;

		scene.powerUps = Make ("PowerUpHandler").AddComponent<PowerUpHandler> ();
		scene.hardles = Make ("HardlesSpawner").AddComponent<HardlesSpawner> ();
		Make ("GameplayController").AddComponent<GameplayController> ();

		GameObject topBarHandler = Make ("GamePlayTopBar");
		scene.topBarHandler = topBarHandler.AddComponent<GamePlayTopBarHandler> ();
		// Starts hidden; Program reads its activeSelf after the gems and no presses.
		scene.topBarHandler.DialogBox = Make ("DialogBox", topBarHandler, "Untagged", false);
		return scene;
	}
}
