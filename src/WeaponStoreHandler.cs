/*
 * Store screen buttons: done loads the gameplay scene, and pick-up hides the store, custom and car
 * panels before showing the pick-up panel.
 */
using UnityEngine;
using TouchScript.Gestures;
using Facebook;
using Holoville.HOTween;

public class WeaponStoreHandler : MonoBehaviour
{

		public GameObject pickUpPanel;
		public GameObject WeaponsStorePanel;

		// Use this for initialization
		void Start ()
		{
		}
	
	
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		private void doneButtonPressed ()
		{
				Application.LoadLevel (Constant.SceneNames.GamePlayScene);
		}

		private void PickUpButtonPressed ()
		{
				WeaponsStorePanel.gameObject.SetActive (false);

				GameObject[] customPanels = GameObject.FindGameObjectsWithTag ("CustomPanels");
				foreach (GameObject _panel in customPanels) {
						_panel.SetActive (false);
				}

				// FindGameObjectWithTag sees only active objects, so a car panel that is already
				// hidden is skipped.
				if (GameObject.FindGameObjectWithTag ("CarPanel") != null) {
						GameObject.FindGameObjectWithTag ("CarPanel").gameObject.SetActive (false);
				}
				pickUpPanel.GetComponent<PickUpHandler> ().showPickUpHandler ();
		}
}
