/*
 * Drives the in-game heads-up display. On start it resets the shared per-run counters in Constant,
 * starts a repeating distance tick, requests an interstitial ad and stops background music. It
 * also plays the level-result panel animation, updates the score text and the health bar scale,
 * and on pause freezes tweens and the player collider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class HUD : MonoBehaviour
{
	public TextMesh scoretxt;
	public TextMesh GoldCoinCount;
	public GameObject pausePanel;
	public ParallexHandler  road;
	public GameObject emptyCollder;
	float MaxScaleX = 1;
	bool isGameOver;

		public GameObject ProgressBar;

		public TextMesh DistanceTravelled;

		public GameObject LevelResultPanel;

		// Use this for initialization
		void Start ()
		{
				Constant.Current_Scene = Constant.Scenes.Gameplay;
				Constant.isLevelCompletedShown = false;
				Constant.playerCoins = 0;
				Constant.isDoubleFireSelected = false;
				Constant.totalKilledEnemiesCount = 0;
				Constant.distance = 0;
				// Ticks every 0.1 s after a 0.1 s delay, so distance grows by ten per second of
				// unpaused, started play.
				InvokeRepeating ("UpdateDistanceTravelled", 0.1f, 0.1f);
				AdManager.RequestAdMobInterstitial();
				StopBgMusic();
		}

		private void StopBgMusic ()
		{
				// The null check skips the call when no object named BGMusic is in the scene.
				if (GameObject.Find ("BGMusic") != null) {
						GameObject.Find ("BGMusic").GetComponent<BGAudio> ().StopGameMusic (); 
				}
		}
	
		public void updateHealth (float health)
		{
		}

		public void showLevelResultPanel ()
		{
				//for the dead screen not to appear
		Constant.shouldDisableDeviceBack = true;
				Constant.isLevelCompletedShown = true;
				EventLogManager.logGAEvents ("Level" + Constant.CURRENT_LEVEL + ":Success");

				StartCoroutine (levelCompletePanelAnim ());
				
		}

		/// <summary>
		/// Waits 0.5 s, slides the panel to x 181.31 over 0.5 s, then waits for that slide to end
		/// before animating its contents.
		/// </summary>
		IEnumerator levelCompletePanelAnim ()
		{
				yield return new WaitForSeconds (0.5f);
				
				LevelResultPanel.SetActive (true);
				iTween.MoveTo (LevelResultPanel, new Vector3 (181.31f, LevelResultPanel.transform.position.y, LevelResultPanel.transform.position.z), 0.5f);
				
				yield return new WaitForSeconds (0.5f);
				LevelResultPanel.GetComponent<LevelCompleteScript> ().animateGameObjects ();
				
		}

		public void addScore (int pScore)
		{
				scoretxt.text = pScore.ToString ();
		}
	
		void Update ()
		{
	
		}

		public void UpdateDistanceTravelled ()
		{
				if (Constant.isGameStarted && !Constant.isGamePaused) {
						Constant.distance++;
						DistanceTravelled.text = Constant.distance.ToString ();
				}
		}

		public void onPauseButtonPressed ()
		{

				iTween.Pause (GameObject.Find ("ObjectToPause"), true);
				GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemy");
				foreach (GameObject _enemy in enemies) {
						iTween.Pause (_enemy, true);
				}


				StartCoroutine (pauseCorotines ());
				GameObject.Find ("Player").transform.gameObject.collider.enabled = false;
				Constant.isGamePaused = true;
				pausePanel.SetActive (true);
		
		}

		IEnumerator pauseCorotines ()
		{
				// Only polls the pause flag each physics step and ends once it clears; it has no
				// other effect.
				while (Constant.isGamePaused) {
						yield return new WaitForFixedUpdate ();
				}
		}


		public void UpdateGoldCoins ()
		{
				GameObject.Find ("TopBar").GetComponent<TopBarScript> ().setTextValue ();
		}

		public void UpdateProgressBar (float currentHealth, float maxHealth)
		{
				// Health ratio, e.g. 30 of 120 scales x to 0.25; a negative ratio leaves the bar
				// at its last scale.
				MaxScaleX = currentHealth / maxHealth;

				if (MaxScaleX >= 0) {
						ProgressBar.transform.localScale = new Vector3 (MaxScaleX, 1, 1);
				}
		}
}
