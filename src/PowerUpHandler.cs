/*
 * Picks which power-up prefab to spawn using a weighted random draw over four slots and adjusts
 * the weights after each pick. Start builds the slot table, the weights and the per-slot deltas.
 * checkAndCalulatePowerUpProbability stores the position, draws through getPowerUp and spawns the
 * result through onPowerUpRecieved. showPowerUp instead spawns a uniformly random slot and leaves
 * the weights alone.
 */
using UnityEngine;

public class PowerUpHandler : MonoBehaviour
{

	private float MangetProbability = 0.3f ;
	private float doubleScoreProbility = 0.4f ;
	private float doubleFireProbablity = 0.1f ;
	private float bonusProbabilty = 0.1f ;

	private Vector3 powerUpPosition ;
	/// <summary>
	/// Holds each slot's current weight; getPowerUp matches the draw against their running totals.
	/// For example, 0.3, 0.4, 0.1, 0.1 run to 0.3, 0.7, 0.8, 0.9.
	/// </summary>
	private float[] powerUpProbability ;
	/// <summary>
	/// Amount subtracted from a slot's weight after it is picked; set once in Start.
	/// </summary>
	private float[] PowerUpProbabilityDelta ;

	/// <summary>
	/// Upper bound of the draw, kept equal to the sum of powerUpProbability.
	/// </summary>
	private float commulativeSpawnProbability ; 
	
	private  Constant.PowerUpType[] powerUpArray ;
	private  int selectedPowerUp;



		// Use this for initialization
		void Start ()
		{
				powerUpArray = new Constant.PowerUpType[ 4 ];
				powerUpArray [ 0 ] = Constant.PowerUpType.SHOWMAGNET;
				powerUpArray [ 1 ] = Constant.PowerUpType.DOUBLESCORE;
				powerUpArray [ 2 ] = Constant.PowerUpType.DOUBLEFIRE;
				powerUpArray [ 3 ] = Constant.PowerUpType.BONUS;


				powerUpProbability = new float[ 4 ];
				PowerUpProbabilityDelta = new float[ 4 ];

				// Summed before the deltas are computed, because calculatePowerUpProbabilityDelta
				// divides by this total.
				commulativeSpawnProbability += MangetProbability;
				commulativeSpawnProbability += doubleScoreProbility;
				commulativeSpawnProbability += doubleFireProbablity;
				commulativeSpawnProbability += bonusProbabilty;

				powerUpProbability [ 0 ] = MangetProbability;
				powerUpProbability [ 1 ] = doubleScoreProbility;
				powerUpProbability [ 2 ] = doubleFireProbablity;
				powerUpProbability [ 3 ] = bonusProbabilty;

				calculatePowerUpProbabilityDelta ();
		}

		/// <summary>
		/// The spawned item is the weighted pick, which also updates the table.
		/// </summary>
		public void checkAndCalulatePowerUpProbability (Vector3 powerUpPos)
		{
				powerUpPosition = powerUpPos;
				onPowerUpRecieved (getPowerUp ());
		}

		private void calculatePowerUpProbabilityDelta ()
		{

				for (int i = 0; i < PowerUpProbabilityDelta.Length; i++) {
						// p / (4p / total) reduces to total / 4, so every slot gets 0.9 / 4 =
						// 0.225; a zero weight would give 0/0, which is NaN.
						PowerUpProbabilityDelta [ i ] = powerUpProbability [ i ] / ( 4f * powerUpProbability [ i ] / commulativeSpawnProbability );
				}
		}

		/// <summary>
		/// Resets the draw bound to the total of the per-slot weights.
		/// </summary>
		private void calculateCommulativeProbability ()
		{
				commulativeSpawnProbability = 0;
				foreach (float probability in powerUpProbability) {
						commulativeSpawnProbability += probability;
				}


		}

		private void updatePowerUpProbability (int spawnedUnit)
		{

				powerUpProbability [ spawnedUnit ] -= PowerUpProbabilityDelta [ spawnedUnit ];

		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		public Constant.PowerUpType getPowerUp ()
		{
				float selectionProbability = Random.Range (0f, commulativeSpawnProbability);


				// If no slot matches, selectedPowerUp keeps its previous value, which is 0 before
				// the first pick.
				for (int i = 0; i < powerUpProbability.Length; i++) {
						// With weights 0.3, 0.4, 0.1, 0.1, a draw of 0.5 fails slot 0, drops to
						// 0.2 and lands in slot 1.
						if (selectionProbability <= powerUpProbability [ i ]) {
								selectedPowerUp = i;
								break;
						}
						selectionProbability -= powerUpProbability [ i ];
				}

				// Net change to the picked weight is +1 - 0.225 = +0.775, e.g. double score goes
				// from 0.4 to 1.175 and the total from 0.9 to 1.675, so a picked slot becomes more
				// likely next time.
				powerUpProbability [ selectedPowerUp ]++;
				updatePowerUpProbability (selectedPowerUp);
				calculateCommulativeProbability ();
       
				return powerUpArray [ selectedPowerUp ];
		}

		public void showPowerUp ()
		{
				// Integer Range excludes 4, so the four slots are equally likely; the prefab
				// appears at the last stored position, which is the zero vector before any stored
				// one.
				int index = Random.Range (0, 4);
				onPowerUpRecieved (powerUpArray [ index ]);
		}

		public void onPowerUpRecieved (Constant.PowerUpType selectedPowerUp)
		{
				if (selectedPowerUp.Equals (Constant.PowerUpType.DOUBLEFIRE)) {
						GameObject dobuleFireGameObj = ( GameObject )GameObject.Instantiate (Resources.Load ("DoubleFire"));
						dobuleFireGameObj.transform.localPosition = powerUpPosition;
				} else if (selectedPowerUp.Equals (Constant.PowerUpType.DOUBLESCORE)) {
						GameObject doubleScoreGameObj = ( GameObject )GameObject.Instantiate (Resources.Load ("DoubleScores"));
						doubleScoreGameObj.transform.localPosition = powerUpPosition;

				} else if (selectedPowerUp.Equals (Constant.PowerUpType.SHOWMAGNET)) {
						GameObject magnetGameObj = ( GameObject )GameObject.Instantiate (Resources.Load ("Magnet"));
						magnetGameObj.transform.localPosition = powerUpPosition;

				} else if (selectedPowerUp.Equals (Constant.PowerUpType.BONUS)) {
						GameObject bonusStarGameObj = ( GameObject )GameObject.Instantiate (Resources.Load ("BonusStar"));
						bonusStarGameObj.transform.localPosition = powerUpPosition;

				}
		
		}
}
