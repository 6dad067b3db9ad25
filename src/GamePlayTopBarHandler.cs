/*
 * Opens a store prompt from the gameplay top bar: the gems and coins actions disable the player's
 * collider, pause iTweens on ObjectToPause and on every enemy-tagged object, set
 * Constant.isGamePaused and show DialogBox. Cancelling undoes each of those steps, while
 * confirming clears the pause flag and loads the Store scene, passing through Constant which
 * button opened the dialog.
 */
using UnityEngine;

public class GamePlayTopBarHandler : MonoBehaviour {

	public GameObject DialogBox;
	private bool isGemSelected =false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void clostAction(){
		onNoAction ();
	}


	//*Action when Cancel Btn Pressed
	void onNoAction(){
		// Reverses what onGemsPressed or onCoinsPressed set, starting with the collider they
		// turned off.
		GameObject.Find ("Player").transform.gameObject.collider.enabled = true;
		
		iTween.Resume (GameObject.Find("ObjectToPause"), true);

		foreach (GameObject enemyObjs in GameObject.FindGameObjectsWithTag("enemy")) {
			iTween.Resume(enemyObjs, true);		
		}
		Constant.isGamePaused = false;
		DialogBox.SetActive (false);
	}
	
	//*Action when the Yes Btn Pressed
	void onYesAction(){
		// Both branches load the same Store scene; only the Constant.isGemsSelected flag differs.
		Constant.isGamePaused = false;
		if (isGemSelected) {
			Constant.isGemsSelected = true;
			Application.LoadLevel (Constant.SceneNames.Store);
		} else {
			Constant.isGemsSelected = false;
			Application.LoadLevel (Constant.SceneNames.Store);
		}
	}

	void onGemsPressed(){
		GameObject.Find ("Player").transform.gameObject.collider.enabled = false;
		isGemSelected  = true;
		// The recursive pause also covers units the spawner parents under ObjectToPause; the flag
		// set below halts the spawner loop and hurdle movement.
		iTween.Pause (GameObject.Find ("ObjectToPause"), true);

		foreach (GameObject enemyObjs in GameObject.FindGameObjectsWithTag("enemy")) {
			iTween.Pause(enemyObjs, true);
		}
		Constant.isGamePaused = true;
		DialogBox.SetActive (true);


	}

	void onCoinsPressed(){
		GameObject.Find ("Player").transform.gameObject.collider.enabled = false;
		isGemSelected= false;

		iTween.Pause (GameObject.Find ("ObjectToPause"), true);
		
		foreach (GameObject enemyObjs in GameObject.FindGameObjectsWithTag("enemy")) {
			iTween.Pause(enemyObjs, true);
		}
		Constant.isGamePaused = true;


		DialogBox.SetActive (true);
	}
}
