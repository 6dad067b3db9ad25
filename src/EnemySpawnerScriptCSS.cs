/*
 * Spawns enemy units from pooled car, truck and hurdle prefabs at this object's child spawn
 * points, driven by a coroutine that Start launches once. Each unit type is drawn at random,
 * weighted by running sums of EnemyProbabilityInLevel, and every draw lowers the drawn type's
 * weight so later draws lean toward the others. getSpawnDelta sets the wait before the next spawn,
 * mixing shrinking regular delays with bursts of zero-delay swarm spawns, and getSpawnPoint reads
 * that wait to pick the point. The chosen point index in count keys four per-point lists, and
 * Constant's static flags hold spawning while paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemySpawnerScriptCSS : MonoBehaviour {

	public MissileSpawnerHandler missileHandler;

	public bool disableSpawning = false;

	/// <summary>
	/// Index of the last point chosen by getSpawnPoint; getUnit files the unit under it and the
	/// loop passes it to setEnemyStats, so every getSpawnPoint call, public ones included, changes
	/// it.
	/// </summary>
	private int 		count = 0;
	/// <summary>
	/// Point index from before the latest getSpawnPoint call, used to avoid repeating a point.
	/// </summary>
	private int 		prevCount;

	private bool 		isFirstTime = true;

	/// <summary>
	/// Wait after the current spawn; zero tells getSpawnPoint a swarm is running.
	/// </summary>
	private float 		timeToSpawn	= 2.5f;

	//objects to be pooled
	public CarBO  		greenCar;
	public CarBO 		OrangeCar;
	public CarBO 		PurpleCar;
	public CarBO 		whilteCar;
	public CarBO 		truck1;
	public CarBO 		truck2;

	public HurdlesHandler hurdle1;
	public HurdlesHandler hurdle2;
	public HurdlesHandler hurdle3;

	public GameObject	 overlay;

	//list to hold spawned objects for 4 places
	private List<GameObject> pos1ObjList;
	private List<GameObject> pos2ObjList;
	private List<GameObject> pos3ObjList;
	private List<GameObject> pos4ObjList;

	private int	zPos;
	
	private HardlesSpawner hardles;

	private List<GameObject> SpawnPoints;

	private List<GameObject>commulativeSpawnPoints;

	/// <summary>
	/// Units spawned in the current run; the coroutine ends when this reaches totalEnemyInLevel.
	/// </summary>
	public int 	counter = 0;

	/// <summary>
	/// Sum of planned waits rather than measured time; FireMissile reads it.
	/// </summary>
	private float totalTime = 0;
	public float totalEnemyInLevel;
	public float[] EnemyProbabilityInLevel;
	public float[] EnemyProbabilityDelta;
	private float commulativeSpawnProbability = 0;

	/// <summary>
	/// Running sums of the weights, e.g. weights {2, 1, 1} give {2, 3, 4}; rebuilt after every
	/// draw.
	/// </summary>
	private float[] cumulativeProbability;
	private int[] enemyUnitSpawnedCount;
	private int selectedEnemy;

	/// <summary>
	/// How many zero-delay spawns the current swarm holds.
	/// </summary>
	private int commulativeEnemySpawnCount;

	public float spawnDelta;
	/// <summary>
	/// Regular spawns between swarms; spawnCount is tested against it.
	/// </summary>
	private int countToSpawnCommulative = 0;

	/// <summary>
	/// Swarm spawns made so far in the current swarm.
	/// </summary>
	private int		swarmCount = 0;

	public group[] swarm;

	/// <summary>
	/// Regular spawns made so far; never reset.
	/// </summary>
	private int spawnCount = 0;

	// Use this for initialization
	void Start () {
		pos1ObjList = new List<GameObject> ();
		pos2ObjList = new List<GameObject> ();
		pos3ObjList = new List<GameObject> ();
		pos4ObjList = new List<GameObject> ();

		cumulativeProbability = new float[EnemyProbabilityInLevel.Length];
		enemyUnitSpawnedCount = new int[EnemyProbabilityInLevel.Length];
		// Replaces any inspector array, one entry per weight, filled by
		// calculateEnemyProbabilityDelta.
		EnemyProbabilityDelta = new float[EnemyProbabilityInLevel.Length];

		// Vehicle pools are created only when unlockLevel is at most ONE; the three hurdle pools
		// are always created.
		if(greenCar.unlockLevel <= Constant.ONE)
			ObjectPool.CreatePool<CarBO>(greenCar);
		
		if(whilteCar.unlockLevel <= Constant.ONE)
			ObjectPool.CreatePool<CarBO> (whilteCar);
		
		if(OrangeCar.unlockLevel <= Constant.ONE)
			ObjectPool.CreatePool<CarBO> (OrangeCar);
		
		if(PurpleCar.unlockLevel <= Constant.ONE)
			ObjectPool.CreatePool<CarBO> (PurpleCar);
		
		if(truck1.unlockLevel <= Constant.ONE)
			ObjectPool.CreatePool<CarBO> (truck1);
		
		if(truck2.unlockLevel <= Constant.ONE)
			ObjectPool.CreatePool<CarBO> (truck2);
		
		ObjectPool.CreatePool<HurdlesHandler> (hurdle1);

		ObjectPool.CreatePool<HurdlesHandler> (hurdle2);

		ObjectPool.CreatePool<HurdlesHandler> (hurdle3);

		// This local shadows the count field, which keeps its spawn point index.
		int count = 0;
		commulativeSpawnProbability = 0;
		foreach (float probability in EnemyProbabilityInLevel) {
			commulativeSpawnProbability = commulativeSpawnProbability + probability;
			cumulativeProbability[count++] = commulativeSpawnProbability;
		}

		// Must follow the sum above, which it divides by.
		calculateEnemyProbabilityDelta ();

		SpawnPoints = new List<GameObject> ();
		//get child objects as spawn points
		foreach (Transform t in transform) {
			SpawnPoints.Add(t.gameObject);
		}

		StartCoroutine (spawnEnemyUnits ());
	}
	
	void calculateEnemyProbabilityDelta(){
		for (int i = 0; i < EnemyProbabilityDelta.Length; i++) {
			// The weight cancels out, so every non-zero weight gets sum / totalEnemyInLevel:
			// weights {2, 1, 1} over 20 units give 4 / 20 = 0.2, taken off the drawn type on each
			// draw.
			EnemyProbabilityDelta[i] = EnemyProbabilityInLevel[i]/(totalEnemyInLevel * EnemyProbabilityInLevel[i]/commulativeSpawnProbability);
		}
	}

	void updateEnemyProbability(int spawnedUnit){
		EnemyProbabilityInLevel [spawnedUnit] -= EnemyProbabilityDelta [spawnedUnit];
	}

	void calculateCommulativeProbability(){
		commulativeSpawnProbability = 0;
		int count = 0;
		foreach (float probability in EnemyProbabilityInLevel) {
			commulativeSpawnProbability = commulativeSpawnProbability + probability;
			cumulativeProbability[count++] = commulativeSpawnProbability;
		}
	}

	void resetLevelData(){
		// Restarts the count when an earlier run already reached the total, so a new coroutine
		// spawns a full level.
		if (counter >= totalEnemyInLevel) {
			counter = 0;
		}
	}

	IEnumerator spawnEnemyUnits(){
		//spawn enemy probabity change
		resetLevelData ();
		while (counter < totalEnemyInLevel ) {
			// Polls about once a frame while paused or before the game starts.
			yield return new WaitForSeconds(0.001f);

			if(!Constant.isGamePaused && !Constant.isLevelCompletedShown){
				//when there is a swarm of enemy
				if(swarmCount == commulativeEnemySpawnCount){
					timeToSpawn = 0.2f;
					
					yield return new WaitForSeconds(4f);
				}
				if(Constant.isGameStarted){
					if(counter < totalEnemyInLevel){
						GameObject enemyObject = getUnit();
						
						// Assigning parent keeps the world position set in getUnit; sitting under
						// ObjectToPause lets the top bar pause its tweens.
						enemyObject.transform.parent = GameObject.Find("ObjectToPause").transform;

						// Cars get stats from the point index; other units, such as hurdles at
						// points ZERO to THREE, were just filed by getUnit, so the check below
						// holds and they add an extra pause and a 0.1 wait.
						if(enemyObject.GetComponent<CarBO>() != null){
							enemyObject.GetComponent<CarBO>().setEnemyStats(count);
						}
						else if(checkListCountItem(count, enemyObject)){

							timeToSpawn = 0.1f;
							
							yield return new WaitForSeconds(Constant.TWO_POINT_TWO);
						}
						
						counter++;
				
						totalTime = totalTime + timeToSpawn;
				
						Constant.spawnedEnemyCount = counter;
						
						increaseEnemyHealth();
					
						FireMissile();
					}
					// The wait chosen next also decides, through timeToSpawn, how the following
					// spawn's point is picked.
					yield return new WaitForSeconds(timeToSpawn);

					timeToSpawn = getSpawnDelta();
				}
			}
		}
	}

	void FireMissile(){
		// Fires on counts divisible by FIVE when spawnDelta exceeds ONE, otherwise only on counts
		// divisible by both FIVE and TEN, and never until totalTime passes FIVE.
		if (counter % Constant.FIVE == 0 && totalTime > Constant.FIVE) {
			if(spawnDelta > Constant.ONE){
				if(counter % Constant.FIVE == 0){
					missileHandler.selectPositionPlusNumberOfMissileToSpawn (totalTime);
				}
			}
			else{
				if(counter % Constant.TEN == 0){
					missileHandler.selectPositionPlusNumberOfMissileToSpawn (totalTime);

				}
			}
		}
	}
	
	void increaseEnemyHealth(){
		// Every TEN-th unit raises the shared Constant.increaseHealth by FOUR; nothing here resets
		// it.
		if (counter % Constant.TEN == 0) {
			Constant.increaseHealth = Constant.increaseHealth + Constant.FOUR;
		}
	}

	void showHardle(){
		if (counter % Constant.TEN == 0) {
			hardles.showHardle(getSpawnPoint());
		}
	}

	float getSpawnDelta(){
		// With countToSpawnCommulative 3 and commulativeEnemySpawnCount 4, regular spawns run
		// until spawnCount is a multiple of 3, then this returns 0 four times (swarmCount 1 to 4);
		// spawnCount is not advanced during a swarm, and the zero test before % skips the modulo
		// on the first call.
		if (spawnCount != 0 && spawnCount % countToSpawnCommulative == 0 && swarmCount < commulativeEnemySpawnCount) {
			swarmCount++;
			timeToSpawn = 0f;
			return 0f;
		} else {
			// A finished swarm, or the first call with both counts zero, forces a new draw below.
			if(swarmCount == commulativeEnemySpawnCount){
				countToSpawnCommulative = Constant.ZERO;
			}

			if(countToSpawnCommulative == Constant.ZERO){
				// Int Random.Range excludes its upper bound, so both draws lie in [THREE, FIVE);
				// the short 0.1 return leads into the regular spawns.
				countToSpawnCommulative = Random.Range(Constant.THREE, Constant.FIVE);
				commulativeEnemySpawnCount = Random.Range(Constant.THREE, Constant.FIVE);
				swarmCount = Constant.ZERO;
				isFirstTime =true;
				return 0.1f;
			} else {
				// Delays shrink faster between THREE and SEVEN: a spawnDelta of 5 goes 4.2, 3.4,
				// 2.6, 2.1, 1.6, 1.1, 0.6, and that last one is reset to FOUR.
				if(spawnDelta > Constant.THREE && spawnDelta < Constant.SEVEN){
					spawnDelta = spawnDelta - Constant.POINT_EIGHT;
				}
				else{
					spawnDelta = spawnDelta - Constant.POINT_FIVE;
				}

				if(spawnDelta <= Constant.ONE){
					spawnDelta = Constant.FOUR;
				}

				spawnCount++;
				// Published to other scripts through Constant.
				Constant.spawnDelta = spawnDelta;
				return spawnDelta;
			}
		}
	}

	//to check the count value
	bool checkListCountItem(int listNum, GameObject Obj){
		// True only for list numbers ZERO to THREE whose list holds Obj; any other number returns
		// false.
		if (listNum == Constant.ZERO) {
			if(pos1ObjList.Contains(Obj)){
				return true;
			}	
		} else if(listNum == Constant.ONE) {
			if(pos2ObjList.Contains(Obj)){
				return true;
			}
		} else if(listNum == Constant.TWO) {
			if(pos3ObjList.Contains(Obj)){
				return true;
			}
		} else if(listNum == Constant.THREE) {
			if(pos4ObjList.Contains(Obj)){
				return true;
			}
		} else{
			return false;
		}
		return false;
	}

	IEnumerator pauseEnemys(){
		yield return new WaitForSeconds(Constant.TWO_POINT_FIVE);
		
		if(Constant.CURRENT_LEVEL == Constant.ONE || Constant.CURRENT_LEVEL == Constant.TWO){
			overlay.SetActive(true);
		}
		
		GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition = new Vector3(GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition.x
		                                                                                                   , GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition.y
		                                                                                                   , -5f);
	}

	IEnumerator updateProbabilityStats(int spawndUnit){
		yield return new WaitForSeconds(Constant.POINT_FIVE);
	}
	
	//to get the object position
	public GameObject getSpawnPoint(){
		prevCount = count;
		// A non-zero wait means a regular spawn: a random point, moved to a neighbour when it
		// equals the previous one, so two regular spawns in a row use different points whenever
		// there are at least two.
		if (timeToSpawn != Constant.ZERO) {
			count = Random.Range (Constant.ZERO, SpawnPoints.Count);

			if(count == prevCount){
				if(count + Constant.ONE < SpawnPoints.Count){
					count++;
				}
				else if(count - Constant.ONE >= Constant.ZERO){
					count--;
				}
				return SpawnPoints[count];
			}
			return SpawnPoints [count];
		} else {
			// In a swarm swarmCount is already at least 1, so units walk points 0, 1, 2 in turn;
			// the random index is used only once swarmCount exceeds the point count.
			count = Random.Range (Constant.ZERO, commulativeEnemySpawnCount);
			if(swarmCount <= SpawnPoints.Count){
				count = swarmCount - Constant.ONE;
				return SpawnPoints[count];
			} else {
				return SpawnPoints [count];
			}
		}
	}
	
	//to add Objs to list
	void AddObjectsToList(int listNumber, GameObject Obj ){
		// Numbers outside ZERO to THREE are ignored, so units at a fifth or later point are not
		// tracked.
		if (listNumber == Constant.ZERO) {
			pos1ObjList.Add(Obj);
		} else if(listNumber == Constant.ONE) {
			pos2ObjList.Add(Obj);
		} else if(listNumber == Constant.TWO) {
			pos3ObjList.Add(Obj);
		} else if(listNumber == Constant.THREE) {
			pos4ObjList.Add(Obj);
		}
	}
	
	//to remove Objs from list
	public void RemoveObjectsFromList(int listNumber,GameObject Obj ){
		// Same mapping as AddObjectsToList; other numbers do nothing.
		if (listNumber == Constant.ZERO) {
			pos1ObjList.Remove(Obj);
		} else if(listNumber == Constant.ONE) {
			pos2ObjList.Remove(Obj);
		} else if(listNumber == Constant.TWO) {
			pos3ObjList.Remove(Obj);
		} else if(listNumber == Constant.THREE) {
			pos4ObjList.Remove(Obj);
		}
	}
	
	//to remove All Objs from list
	public void RemoveAllObject(int listNumber){
		if (listNumber == Constant.ZERO) {
			// A RemoveRange over the whole count empties the list.
			pos1ObjList.RemoveRange(0, pos1ObjList.Count);
		} else if(listNumber == Constant.ONE) {
			pos2ObjList.RemoveRange(0, pos2ObjList.Count);
		} else if(listNumber == Constant.TWO) {
			pos3ObjList.RemoveRange(0, pos3ObjList.Count);
		} else if(listNumber == Constant.THREE) {
			pos4ObjList.RemoveRange(0, pos4ObjList.Count);
		}
	}
	
	GameObject getUnit(){
		// With sums {2, 3, 4}, a draw of 2.5 passes 2 and stops at 3, picking type 1; if no sum is
		// reached, selectedEnemy keeps its previous value.
		float selectionProbability = Random.Range (0f, commulativeSpawnProbability);
		for (int i = 0; i < cumulativeProbability.Length; i++) {
			if(selectionProbability <= cumulativeProbability[i]){
				selectedEnemy = i;
				break;
			}
		}
		
		// The weight is lowered and the sums are rebuilt before spawning, so the next draw already
		// sees the change.
		enemyUnitSpawnedCount[selectedEnemy]++;
		updateEnemyProbability(selectedEnemy);
		calculateCommulativeProbability ();
		// This call also sets count, which picks the list below.
		Vector3 spawnPosition = getSpawnPoint().transform.localPosition;
		GameObject unit = getNewUnit (selectedEnemy, spawnPosition);
		// See if the unit has a HurdlesHandler component
		if(unit.GetComponent<HurdlesHandler>() != null)
		{
			// If so, spawn it above the spawn point
			Vector3 spawnLocation = new Vector3(spawnPosition.x, spawnPosition.y + 400, spawnPosition.z);
			
			unit.transform.position = spawnLocation;
		}
		else
		{
			unit.transform.position = spawnPosition;
		}
	
		AddObjectsToList (count, unit);

		return unit;
	}

	GameObject getNewUnit(int id, Vector3 pos){
		// Indexes are cast from Constant.EnemyType, so the order of EnemyProbabilityInLevel must
		// follow that enum; an index with no case returns null.
		switch (id) {
		case (int)Constant.EnemyType.GREENCAR: 
			return ObjectPool.Spawn<CarBO> (greenCar).gameObject;
		case (int)Constant.EnemyType.WHITECAR: 
			return ObjectPool.Spawn<CarBO> (whilteCar).gameObject;
		case (int)Constant.EnemyType.ORANGECAR: 
			return ObjectPool.Spawn<CarBO> (OrangeCar).gameObject;
		case (int)Constant.EnemyType.PURPLECAR: 
			return ObjectPool.Spawn<CarBO> (PurpleCar).gameObject;
		case (int)Constant.EnemyType.TRUCK1: 
			return ObjectPool.Spawn<CarBO> (truck1).gameObject;
		case (int)Constant.EnemyType.TRUCK2: 
			return ObjectPool.Spawn<CarBO> (truck2).gameObject;
		case (int)Constant.EnemyType.HURDLE1:
			return ObjectPool.Spawn<HurdlesHandler>(hurdle1).gameObject;
		case (int)Constant.EnemyType.HURDLE2:
			return ObjectPool.Spawn<HurdlesHandler>(hurdle2).gameObject;
		case (int)Constant.EnemyType.HURDLE3:
			return ObjectPool.Spawn<HurdlesHandler>(hurdle3).gameObject;
		default: return null;
		}
	}

	public void getMovingOffsetAlongYAxis(GameObject enemySpawned){
		// Int Random.Range gives 20 to 49 for each offset, and both x and y are shifted.
		float offSet = Random.Range (20, 50);
		float offSet2 = Random.Range (20, 50);
		enemySpawned.transform.localPosition = new Vector3 (enemySpawned.transform.localPosition.x + offSet, enemySpawned.transform.localPosition.y + offSet2, enemySpawned.transform.localPosition.z);
	}
}
