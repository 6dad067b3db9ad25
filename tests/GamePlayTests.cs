/*
 * Drives a freshly built game-play scene, through simulated time or direct calls, and checks
 * spawning, lanes, enemy health growth, missiles, spawn delays, the top-bar pause dialog, the HUD,
 * hurdles and power-ups. Private spawner and power-up members are reached through SceneTest's
 * Call, Get and Set helpers by name strings, so renaming those members is not caught by the
 * compiler. Results are read back from static Constant fields and from scene objects after
 * Engine.Run advances time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GamePlayTests : SceneTest
{
	/// <summary>
	/// Built anew for each test, because xUnit creates a new instance of the class for every test
	/// case.
	/// </summary>
	GamePlayScene game;

	public GamePlayTests ()
	{
		// Seeded before the scene is built so the random lane, unit, hurdle and power-up picks
		// repeat from run to run.
		Random.seed = 7;
		game = Scenes.BuildGamePlayScene ();
	}

	int Count (string name)
	{
		return System.Array.FindAll (GameObject.FindGameObjectsWithTag ("Untagged"), o => o.name == name).Length;
	}

	[Fact]
	public void GameStartsSoWavesSpawnAndDistanceCounts ()
	{
		Engine.Run (0.02f);
		Assert.True (Constant.isGameStarted);
		Engine.Run (6f);
		Assert.True (Constant.spawnedEnemyCount > 0);
		// The HUD test sees distance rise by 10 per running second, so six seconds comfortably
		// pass 50.
		Assert.True (Constant.distance > 50);
	}

	[Fact]
	public void WavesSpawnUnitsInTheirLanesUnderObjectToPause ()
	{
		Engine.Run (12f);
		Assert.True (game.objectToPause.transform.childCount > 3);
		foreach (Transform unit in game.objectToPause.transform) {
			CarBO car = unit.GetComponent<CarBO> ();
			if (car != null) {
				// Each car must sit at the x of the spawner child its lane indexes. Its health may
				// exceed maxHealth by no more than the bonus held in Constant.increaseHealth.
				Assert.Equal (game.spawner.transform.GetChild (car.lane).position.x, unit.position.x);
				Assert.InRange (car.health - car.maxHealth, 0, Constant.increaseHealth);
			}
		}
	}

	[Theory]
	[InlineData (0, 0f)]
	[InlineData (6, 400f)]
	public void SpawnedUnitsStandAtTheirLaneAndHurdles400Above (int type, float above)
	{
		// A nine-entry weight array with only this type at 1 forces the spawner's unit pick. Type
		// 0 must stand level with its lane and type 6 must stand 400 above it.
		game.spawner.EnemyProbabilityInLevel = new float[9];
		game.spawner.EnemyProbabilityInLevel [type] = 1f;
		Engine.Run (0.02f);
		GameObject unit = (GameObject)Call (game.spawner, "getUnit");
		Transform lane = game.spawner.transform.GetChild (Get<int> (game.spawner, "count"));
		Assert.Equal (lane.position.x, unit.transform.position.x);
		Assert.Equal (lane.position.y + above, unit.transform.position.y);
	}

	[Fact]
	public void NothingSpawnsWhilePaused ()
	{
		Constant.isGamePaused = true;
		Engine.Run (8f);
		Assert.Equal (0, game.objectToPause.transform.childCount);
	}

	[Fact]
	public void EnemyHealthGrowsByFourEachTenthSpawn ()
	{
		// Counters 10 and 20 are multiples of ten and each add 4, while 11 adds nothing, so the
		// bonus ends at 8, which setEnemyStats then adds on top of maxHealth.
		foreach (int counter in new int[] { 10, 11, 20 }) {
			game.spawner.counter = counter;
			Call (game.spawner, "increaseEnemyHealth");
		}
		Assert.Equal (8, Constant.increaseHealth);
		game.spawner.greenCar.setEnemyStats (2);
		Assert.Equal (game.spawner.greenCar.maxHealth + 8, game.spawner.greenCar.health);
	}

	[Theory]
	[InlineData (5, 6f, 4f, true)]
	[InlineData (5, 4f, 4f, false)]
	[InlineData (6, 6f, 4f, false)]
	[InlineData (5, 6f, 1f, false)]
	[InlineData (10, 6f, 1f, true)]
	public void MissilesFireOnEveryFifthSpawnOrTenthWhenSpawnDeltaIsOneOrLess (int counter, float totalTime, float spawnDelta, bool fires)
	{
		// Traced cases: with spawnDelta 4, counter 5 fires at totalTime 6 but not at 4, and
		// counter 6 does not fire. With spawnDelta 1, counter 5 does not fire but counter 10 does.
		game.spawner.counter = counter;
		game.spawner.spawnDelta = spawnDelta;
		Set (game.spawner, "totalTime", totalTime);
		Call (game.spawner, "FireMissile");
		Assert.Equal (fires, GameObject.Find ("Missile(Clone)") != null);
	}

	[Fact]
	public void MissileSpawnerFiresMoreMissilesAsTimeGoesOn ()
	{
		// With the argument 6 one missile clone exists; after a call with 60 there are four.
		game.missiles.selectPositionPlusNumberOfMissileToSpawn (6f);
		Assert.Equal (1, Count ("Missile(Clone)"));
		game.missiles.selectPositionPlusNumberOfMissileToSpawn (60f);
		Assert.Equal (4, Count ("Missile(Clone)"));
	}

	[Theory]
	[InlineData (5f, 4.2f)]
	[InlineData (8f, 7.5f)]
	[InlineData (3f, 2.5f)]
	[InlineData (1.5f, 4f)]
	public void SpawnDelayStepsDownAndWrapsBackToFour (float delta, float next)
	{
		Set (game.spawner, "countToSpawnCommulative", 3);
		Set (game.spawner, "commulativeEnemySpawnCount", 3);
		// With spawnCount 1, unlike the burst test's 3, the delay steps instead of being zero. 5
		// gives 4.2, 8 and 3 each drop by 0.5, and 1.5 wraps back to 4. Constant.spawnDelta
		// receives the same value, compared to four decimals.
		Set (game.spawner, "spawnCount", 1);
		game.spawner.spawnDelta = delta;
		Assert.Equal (next, (float)Call (game.spawner, "getSpawnDelta"), 4);
		Assert.Equal (next, Constant.spawnDelta, 4);
	}

	[Fact]
	public void BurstPutsUnitsInLanesInTurnAndAnotherBurstFollows ()
	{
		Engine.Run (0.02f);
		// With spawnCount 3, each unit of the burst gets a zero delay and the lanes 0, 1 and 2 in
		// turn. Once the three are placed, the delay becomes 0.1 before the next burst.
		Set (game.spawner, "countToSpawnCommulative", 3);
		Set (game.spawner, "commulativeEnemySpawnCount", 3);
		Set (game.spawner, "spawnCount", 3);
		for (int lane = 0; lane < 3; lane++) {
			Assert.Equal (0f, (float)Call (game.spawner, "getSpawnDelta"));
			Call (game.spawner, "getUnit");
			Assert.Equal (lane, Get<int> (game.spawner, "count"));
		}
		Assert.Equal (0.1f, (float)Call (game.spawner, "getSpawnDelta"));
	}

	[Fact]
	public void TwoSpawnsInARowNeverShareALane ()
	{
		Engine.Run (0.02f);
		GameObject previous = game.spawner.getSpawnPoint ();
		for (int i = 0; i < 50; i++) {
			GameObject lane = game.spawner.getSpawnPoint ();
			Assert.NotSame (previous, lane);
			previous = lane;
		}
	}

	[Fact]
	public void LaneListsAndMovingOffset ()
	{
		Engine.Run (0.02f);
		GameObject unit = (GameObject)Call (game.spawner, "getUnit");
		int lane = Get<int> (game.spawner, "count");
		// Lane lists are named pos1ObjList to pos3ObjList, one above the zero-based lane index, so
		// lane 0 maps to pos1ObjList.
		List<GameObject> list = Get<List<GameObject>> (game.spawner, "pos" + (lane + 1) + "ObjList");
		Assert.Contains (unit, list);
		game.spawner.RemoveObjectsFromList (lane, unit);
		Assert.Empty (list);
		Get<List<GameObject>> (game.spawner, "pos1ObjList").Add (unit);
		game.spawner.RemoveAllObject (0);
		Assert.Empty (Get<List<GameObject>> (game.spawner, "pos1ObjList"));

		Vector3 before = unit.transform.localPosition;
		// getMovingOffsetAlongYAxis shifts the local position on both x and y, each by 20 to 49
		// units.
		game.spawner.getMovingOffsetAlongYAxis (unit);
		Vector3 moved = unit.transform.localPosition - before;
		Assert.InRange (moved.x, 20f, 49f);
		Assert.InRange (moved.y, 20f, 49f);
	}

	[Fact]
	public void TopBarGemsPausesTheRunAndNoResumesIt ()
	{
		Engine.Run (0.02f);
		GameObject enemy = Make ("Enemy", "enemy");
		// Both one-second tweens head for y -500. The pause must hold them at 0. After resuming,
		// half a second at the stub's linear rate gives 0.5 × -500 = -250.
		iTween.MoveTo (enemy, new Vector3 (0f, -500f, 0f), 1f);
		iTween.MoveTo (game.objectToPause, new Vector3 (0f, -500f, 0f), 1f);
		game.topBarHandler.gameObject.SendMessage ("onGemsPressed");
		Engine.Run (0.5f);
		Assert.True (Constant.isGamePaused);
		Assert.False (game.player.collider.enabled);
		Assert.True (game.topBarHandler.DialogBox.activeSelf);
		Assert.Equal (0f, enemy.transform.position.y);
		Assert.Equal (0f, game.objectToPause.transform.position.y);
		game.topBarHandler.clostAction ();
		Engine.Run (0.5f);
		Assert.False (Constant.isGamePaused);
		Assert.True (game.player.collider.enabled);
		Assert.False (game.topBarHandler.DialogBox.activeSelf);
		Assert.Equal (-250f, enemy.transform.position.y, 1);
		Assert.Equal (-250f, game.objectToPause.transform.position.y, 1);
	}

	[Theory]
	[InlineData ("onGemsPressed", true)]
	[InlineData ("onCoinsPressed", false)]
	public void TopBarYesLoadsTheStoreOnTheTabPressed (string button, bool gems)
	{
		game.topBarHandler.gameObject.SendMessage (button);
		game.topBarHandler.gameObject.SendMessage ("onYesAction");
		Assert.False (Constant.isGamePaused);
		Assert.Equal (gems, Constant.isGemsSelected);
		Assert.Equal ("Store", Application.loadedLevelName);
	}

	[Fact]
	public void HudStartResetsTheRunAndStopsTheMusic ()
	{
		Constant.playerCoins = 5;
		Constant.isLevelCompletedShown = true;
		Engine.Run (1f);
		Assert.Equal (0, Constant.playerCoins);
		Assert.False (Constant.isLevelCompletedShown);
		Assert.False (GameObject.Find ("BGMusic").GetComponent<AudioSource> ().isPlaying);
		int distance = Constant.distance;
		// Distance rises by exactly 10 in one running second and is shown in the HUD text, but it
		// does not grow while paused.
		Engine.Run (1f);
		Assert.Equal (distance + 10, Constant.distance);
		Assert.Equal (Constant.distance.ToString (), game.hud.DistanceTravelled.text);
		Constant.isGamePaused = true;
		Engine.Run (1f);
		Assert.Equal (distance + 10, Constant.distance);
	}

	[Fact]
	public void HudShowsScoreHealthAndGold ()
	{
		game.hud.addScore (42);
		Assert.Equal ("42", game.hud.scoretxt.text);
		game.hud.UpdateProgressBar (30f, 120f);
		// 30 of 120 gives a bar scale of 0.25; a negative value leaves the scale where it was.
		Assert.Equal (0.25f, game.hud.ProgressBar.transform.localScale.x);
		game.hud.UpdateProgressBar (-10f, 120f);
		Assert.Equal (0.25f, game.hud.ProgressBar.transform.localScale.x);
		Buy (Constants.InAppID_Gold1);
		GameObject.Find ("TopBar").GetComponent<TopBarScript> ().goldText.text = "";
		game.hud.UpdateGoldCoins ();
		Assert.Equal ("35", GameObject.Find ("TopBar").GetComponent<TopBarScript> ().goldText.text);
	}

	[Fact]
	public void HudPauseButtonPausesAndShowsThePausePanel ()
	{
		game.hud.onPauseButtonPressed ();
		Assert.True (Constant.isGamePaused);
		Assert.True (game.hud.pausePanel.activeSelf);
		Assert.False (game.player.collider.enabled);
	}

	[Fact]
	public void HudLevelResultPanelSlidesInAndAnimates ()
	{
		game.hud.showLevelResultPanel ();
		Assert.True (Constant.isLevelCompletedShown);
		Assert.True (Constant.shouldDisableDeviceBack);
		// The flags change at once. The panel is active after half a second, at x 181.31 by 1.02
		// s, and has every child on within another second.
		Engine.Run (0.5f);
		Assert.True (game.hud.LevelResultPanel.activeSelf);
		Engine.Run (0.52f);
		Assert.Equal (181.31f, game.hud.LevelResultPanel.transform.position.x, 2);
		Engine.Run (1f);
		foreach (Transform part in game.hud.LevelResultPanel.transform) {
			Assert.True (part.gameObject.activeSelf);
		}
	}

	[Fact]
	public void HardleSpawnerShowsEachOfTheThreeHurdles ()
	{
		GameObject at = Make ("At");
		at.transform.localPosition = new Vector3 (10f, 20f, 0f);
		for (int i = 0; i < 30; i++) {
			game.hardles.showHardle (at);
		}
		foreach (string hurdle in new string[] { "1_Hurdle(Clone)", "2_Hurdle(Clone)", "3_Hurdle(Clone)" }) {
			Assert.Equal (20f, GameObject.Find (hurdle).transform.localPosition.y);
		}
	}

	[Fact]
	public void HurdleSlidesDownHoldsWhilePausedAndIsDestroyedBelowTheRoad ()
	{
		HurdlesHandler hurdle = ObjectPool.Spawn<HurdlesHandler> (game.spawner.hurdle1);
		// The hurdle falls 400 units a second: y -200 at 0.5 s, held through the pause, and -600
		// one running second later. The next step destroys it, and a destroyed Unity object
		// compares equal to null.
		Engine.Run (0.5f);
		Assert.Equal (-200f, hurdle.transform.position.y, 1);
		Constant.isGamePaused = true;
		Engine.Run (0.5f);
		Assert.Equal (-200f, hurdle.transform.position.y, 1);
		Constant.isGamePaused = false;
		Engine.Run (1f);
		Assert.Equal (-600f, hurdle.transform.position.y, 1);
		Engine.Run (0.02f);
		Assert.True (hurdle == null);
	}

	[Fact]
	public void HurdleCostsThePlayerHealthOnContact ()
	{
		HurdlesHandler hurdle = ObjectPool.Spawn<HurdlesHandler> (game.spawner.hurdle1);
		// A collider on a Wall object does nothing. The player's collider costs 10 health, leaving
		// 90 and a bar scale of 0.9.
		hurdle.gameObject.SendMessage ("OnTriggerEnter", Make ("Wall").AddComponent<Collider> ());
		hurdle.gameObject.SendMessage ("OnTriggerEnter", game.player.collider);
		Assert.Equal (90f, game.player.health);
		Assert.Equal (0.9f, game.hud.ProgressBar.transform.localScale.x);
	}

	[Fact]
	public void HurdleMovePowerUpTweensItDownAndRemovesItAtTheEnd ()
	{
		HurdlesHandler hurdle = ObjectPool.Spawn<HurdlesHandler> (game.spawner.hurdle1);
		// With speed 0 only the tween moves it. Starting from y 3000, halfway through the
		// one-second tween it reaches 2000, so the tween ends at 1000, and the hurdle is gone once
		// the tween completes.
		hurdle.speed = 0f;
		hurdle.hurdleMovementTime = 1f;
		hurdle.transform.localPosition = new Vector3 (0f, 3000f, 0f);
		hurdle.movePowerUp ();
		Engine.Run (0.5f);
		Assert.Equal (2000f, hurdle.transform.localPosition.y, 1);
		Engine.Run (0.52f);
		Assert.True (hurdle == null);
	}

	[Fact]
	public void PowerUpDropsAtThePosition ()
	{
		Engine.Run (0.02f);
		// One drop at (5, 6) must add exactly one clone among the Untagged objects. It must be one
		// of the four power-up kinds and sit at local y 6.
		game.powerUps.checkAndCalulatePowerUpProbability (new Vector3 (5f, 6f, 0f));
		GameObject[] shown = System.Array.FindAll (GameObject.FindGameObjectsWithTag ("Untagged"), o => o.name.EndsWith ("(Clone)"));
		Assert.Single (shown);
		Assert.Contains (shown [0].name, new string[] { "DoubleFire(Clone)", "DoubleScores(Clone)", "Magnet(Clone)", "BonusStar(Clone)" });
		Assert.Equal (6f, shown [0].transform.localPosition.y);

		Set (game.powerUps, "powerUpProbability", new float[] { 0f, 0f, 0f, 1f });
		Set (game.powerUps, "commulativeSpawnProbability", 1f);
		int bonus = Count ("BonusStar(Clone)");
		for (int i = 0; i < 5; i++)
			game.powerUps.checkAndCalulatePowerUpProbability (new Vector3 (0f, 0f, 0f));
		Assert.Equal (bonus + 5, Count ("BonusStar(Clone)"));
	}

	[Fact]
	public void PowerUpWeightsPickEveryTypeAndEachPickMovesOnlyItsOwn ()
	{
		Engine.Run (0.02f);
		// After two picks the cumulative chance must equal 0.9 + 2 × 0.775 = 2.45.
		game.powerUps.getPowerUp ();
		game.powerUps.getPowerUp ();
		Assert.Equal (0.9f + 2 * 0.775f, Get<float> (game.powerUps, "commulativeSpawnProbability"), 4);
		var picked = new HashSet<Constant.PowerUpType> ();
		for (int i = 0; i < 100; i++) {
			// Weights and cumulative chance are reset before every pick so each of the hundred
			// draws starts alike, and all four kinds must turn up.
			Set (game.powerUps, "powerUpProbability", new float[] { 0.3f, 0.4f, 0.1f, 0.1f });
			Set (game.powerUps, "commulativeSpawnProbability", 0.9f);
			picked.Add (game.powerUps.getPowerUp ());
		}
		Assert.Equal (4, picked.Count);
	}
}
