/*
 * Marks the game as started through Constant.isGameStarted as soon as this component starts.
 */
using UnityEngine;


public class GameplayController : MonoBehaviour {

		public SpawnManager spawnManager;

		// Use this for initialization
		void Start ()
		{
				startGame ();
		}
		
		public void startGame ()
		{
				Constant.isGameStarted = true;
		}


		public void ChangeDirection ()
		{
				
		}

}
