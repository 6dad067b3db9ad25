/*
 * Plays one scripted visit through the game's own scripts on the engine in stubs/UnityEngine.cs.
 * It builds the Store, runs frames with Engine.Run so Start methods and coroutines get their turn,
 * fires button handlers by name with SendMessage, and prints the text fields each step leaves
 * behind. The done message only records a scene name in Application.loadedLevelName. When that
 * name is the GamePlayScene, the engine is reset, and that scene is built, played for eight
 * seconds, then hit by a hurdle, a power-up roll, the gems dialog and the result panel.
 * Engine.Reset drops objects, coroutines and timers but not PlayerPrefs or Constant's statics, so
 * saved money and run flags carry over and the steps depend on their order.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the Unity host: builds the Store scene, sends the taps of a player's visit, follows
/// Application.LoadLevel into the GamePlayScene and plays it, printing what the screens show.
/// </summary>
public static class Program
{
	static void Show (string screen, string what)
	{
		Console.WriteLine ("[" + screen + "] " + what);
	}

	static string Purse (TopBarScript topBar)
	{
		return "gold " + topBar.goldText.text + ", coins " + topBar.coinsText.text;
	}

	public static void Main ()
	{
		StoreScene store = Scenes.BuildStore ();
		// Runs five frames of 0.02 s; the first calls Start on each active, enabled script, which
		// is where TopBarScript fills the gold and coins texts read next.
		Engine.Run (0.1f);
		Show ("Store", "top bar: " + Purse (store.topBar));
		for (int i = 0; i < CarStoreDataHandler.CarsName.Length; i++) {
			// The cast relies on CarStoreDataHandler's arrays and Constant.Cars sharing one order,
			// so index 2 is MissileCar.
			store.card.updateCarInfoData (i, (Constant.Cars)i);
			Show ("Store", "card: " + store.card.carName.text + " - " + store.card.carDetails.text + (store.card.buyButton.activeSelf ? " price " + store.card.priceText.text : " unlocks at level " + store.card.carUnlockLevel.text));
		}
		store.card.updateCarInfoData (0, Constant.Cars.SimpleCar);
		// SendMessage runs buyButtonACtion by reflection on every script of the card, public or
		// private; a name with no matching method does nothing.
		store.card.gameObject.SendMessage ("buyButtonACtion");
		// Fifteen frames, so a coroutine the handler started can get past short waits before the
		// dialog is read.
		Engine.Run (0.3f);
		Show ("Store", "buy with too little gold, offer open: " + store.card.InappDialogPanel.activeSelf + ": " + store.card.panelPriceText.text.Replace ("\n", " "));
		store.card.gameObject.SendMessage ("InappDialogBuyButtonPressed");
		Show ("Store", "after the offer's buy: " + Purse (store.topBar));
		store.card.gameObject.SendMessage ("InappDialogCloseButtonPressed");

		store.upgrades.setUpgradeData (Constant.Cars.SimpleCar, Constant.UpgradesType.ARMOR, 1);
		Show ("Store", "upgrade panel: " + store.upgrades.upgradeName.text + " - " + store.upgrades.upgradeDescription.text + " price " + store.upgrades.upgradePrice.text);
		store.upgrades.gameObject.SendMessage ("upgradeButtonPressed");
		Engine.Run (0.3f);
		Show ("Store", "upgrade with too little money: " + store.upgrades.inappPriceText.text.Replace ("\n", " "));

		store.weaponStore.gameObject.SendMessage ("doneButtonPressed");
		Show ("Store", "done: loading " + Application.loadedLevelName);
		if (Application.loadedLevelName != Constant.SceneNames.GamePlayScene) {
			return;
		}

		Engine.Reset ();
		GamePlayScene game = Scenes.BuildGamePlayScene ();
		Engine.Run (8f);
		Show ("GamePlay", "units spawned: " + Constant.spawnedEnemyCount);
		foreach (Transform unit in game.objectToPause.transform) {
			CarBO car = unit.GetComponent<CarBO> ();
			Show ("GamePlay", "  " + unit.name + " at " + unit.position + (car != null ? " lane " + car.lane + " health " + car.health : ""));
		}
		Show ("GamePlay", "distance: " + game.hud.DistanceTravelled.text);

		HurdlesHandler hurdle = ObjectPool.Spawn<HurdlesHandler> (game.spawner.hurdle1);
		// Calls the hurdle's OnTriggerEnter directly with the player's Collider, since Engine.Run
		// sends no collision messages of its own.
		hurdle.gameObject.SendMessage ("OnTriggerEnter", game.player.collider);
		Show ("GamePlay", "a hurdle hits the player: health bar " + game.hud.ProgressBar.transform.localScale.x);

		game.powerUps.checkAndCalulatePowerUpProbability (new Vector3 (0f, 200f, 0f));
		foreach (string powerUp in new string[] { "DoubleFire", "DoubleScores", "Magnet", "BonusStar" }) {
			// Instantiate names copies after their source plus "(Clone)", and Find returns only
			// objects active in the hierarchy, so only dropped power-ups that are shown are
			// listed.
			if (GameObject.Find (powerUp + "(Clone)") != null) {
				Show ("GamePlay", "power-up dropped: " + powerUp);
			}
		}

		game.topBarHandler.gameObject.SendMessage ("onGemsPressed");
		// One second (50 frames) after each press, so the printed distance shows whether it kept
		// changing while the game was paused.
		Engine.Run (1f);
		Show ("GamePlay", "gems pressed: paused " + Constant.isGamePaused + ", dialog " + game.topBarHandler.DialogBox.activeSelf + ", distance " + game.hud.DistanceTravelled.text);
		game.topBarHandler.gameObject.SendMessage ("onNoAction");
		Engine.Run (1f);
		Show ("GamePlay", "no pressed: paused " + Constant.isGamePaused + ", dialog " + game.topBarHandler.DialogBox.activeSelf + ", distance " + game.hud.DistanceTravelled.text);

		game.hud.showLevelResultPanel ();
		Engine.Run (2f);
		GameObject panel = game.hud.LevelResultPanel;
		string parts = "";
		foreach (Transform part in panel.transform) {
			// Collects the names of the panel's children that are active at this point.
			parts += part.gameObject.activeSelf ? " " + part.name : "";
		}
		Show ("GamePlay", "level result panel shown: " + panel.activeSelf + " at " + panel.transform.position + ", parts shown:" + parts);
	}
}
