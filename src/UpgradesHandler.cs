/*
 * Runs the upgrade detail panel of the car store. setUpgradeData fills it for a chosen car and
 * upgrade type, reading the stored level from PreferenceManager to pick the price and light
 * progress pips. The upgrade button raises the level by one up to 9, spending PreferenceManager
 * gold (shown with the gem icon) for side weapons and turrets and coins for other types. When
 * funds are short it opens a dialog whose buy button starts a store purchase chosen by price band.
 * Closing slides the panel away and has CarStoreHandler refresh its bar and items.
 */
using UnityEngine;
using System.Collections;

public class UpgradesHandler : MonoBehaviour
{

		private int upgradeLevel;
		private Vector3 initPos;

		public TextMesh upgradeName;
		public TextMesh upgradeDescription;
		public TextMesh upgradePrice;
		public TextMesh inappPriceText;
		public GameObject upgradeSprite;
		public GameObject progressBar;
		public GameObject InAppDialogPanel;
		public GameObject gold_icon;
		public GameObject gem_icon;

		private Constant.Cars selectedCarType;
		private Constant.UpgradesType selectedUpgradeType;

		/// <summary>
		/// level is the stored level of the current car and type, and price is the cost of the next
		/// level; the getPriceFor methods refresh both, and UpdateProgressBar refreshes level.
		/// </summary>
		private int price, level;
		/// <summary>
		/// Cached on first use by getInAppHandler.
		/// </summary>
		private InAppHandler inapp;
		private bool isGemsReuired = false;

		void Start ()
		{

		}

		void closeButtonAction ()
		{
				// Closing does nothing until tutorial step 7 is recorded, which the upgrade button
				// does.
				if (PreferenceManager.getHasTutorialPlayed (7)) {
						updateProgressbarOnMainPanel ();
						StartCoroutine (hideObject ());
				}
		}

		void updateProgressbarOnMainPanel ()
		{

				// Refreshes only the main-panel bar that matches the current type; the tagged
				// object is looked up on every call.
				if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
						GameObject.FindGameObjectWithTag ("WeaponStoreHandler").GetComponent<CarStoreHandler> ().updateMainWeaponsProgressBar ();
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.ARMOR)) {
						GameObject.FindGameObjectWithTag ("WeaponStoreHandler").GetComponent<CarStoreHandler> ().updateArmorProgressBar ();
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS)) {
						GameObject.FindGameObjectWithTag ("WeaponStoreHandler").GetComponent<CarStoreHandler> ().updateSideWeaponsProgressBar ();
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						GameObject.FindGameObjectWithTag ("WeaponStoreHandler").GetComponent<CarStoreHandler> ().updateTurretsProgressBar ();
				}
		}

		IEnumerator hideObject ()
		{
				// Slides to local x -399.8874 over 0.2 s; the wait below matches that time, so the
				// object is deactivated only after the slide.
				iTween.MoveTo (this.gameObject, iTween.Hash ("x", -399.8874f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (0.2f);
				GameObject.FindGameObjectWithTag ("WeaponStoreHandler").GetComponent<CarStoreHandler> ().showItems ();
				this.gameObject.SetActive (false);
		}

		public void setUpgradeData (Constant.Cars carType, Constant.UpgradesType upgradeType, int index)
		{
				this.selectedCarType = carType;
				this.selectedUpgradeType = upgradeType;

				// Hides any purchase dialog still open before showing the panel for the new
				// selection.
				InAppDialogPanel.SetActive (false);
				this.transform.gameObject.SetActive (true);
				// The selection fields must be set before these calls, since each reads them, and
				// price must be fetched before its text is shown.
				setUpgradeNamePlusDescription (index);
				getPriceFromSelectedCarUpgrade ();

				upgradePrice.text = price.ToString ();

				UpdateProgressBar ();
				// Recolours the sprite by level for every type here, while upgradeButtonPressed
				// recolours only for main weapons.
				updateColorOfFire ();
		}

		private void setUpgradeNamePlusDescription (int index)
		{
				// index selects matching entries in the name, description and sprite tables, so it
				// must be in range for all three.
				upgradeName.text = CarUpgradesConstants.upgradeNames [ index ];
				upgradeDescription.text = CarUpgradesConstants.upgradeDescription [ index ];
				upgradeSprite.GetComponent<tk2dSprite> ().SetSprite (CarUpgradesConstants.upgrdaeSprites [ index ]);

				if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS) || selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						gold_icon.SetActive (false);
						gem_icon.SetActive (true);
				} else {
						gold_icon.SetActive (true);
						gem_icon.SetActive (false);
				}

				// The sprite's first child is shown only for main weapons.
				if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
						upgradeSprite.transform.GetChild (0).transform.gameObject.SetActive (true);
				} else {
						upgradeSprite.transform.GetChild (0).transform.gameObject.SetActive (false);
				}
		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		private void upgradeButtonPressed ()
		{
				PreferenceManager.setTutorialPlayed (7);

				// Until step 8 is done, the tutorial panel moves from step3 to finalstep.
				if (!PreferenceManager.getHasTutorialPlayed (8)) {
						GameObject.Find ("TutorialPanel").transform.FindChild ("step3").gameObject.SetActive (false);
						GameObject.Find ("TutorialPanel").transform.FindChild ("finalstep").gameObject.SetActive (true);
				}
				// Re-reads level and price from storage before deciding.
				getPriceFromSelectedCarUpgrade ();
				upgradePrice.text = price.ToString ();

				if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
						upgradeSprite.transform.GetChild (0).transform.gameObject.SetActive (true);
				} else {
						upgradeSprite.transform.GetChild (0).transform.gameObject.SetActive (false);
				}

				if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS) || selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						// At level 8 the step to 9 is allowed; at level 9 the press changes
						// nothing and opens no dialog.
						if (level + 1 <= getmaxLevel ()) {
								if (PreferenceManager.GetGameGold () >= price) {
										// Deducts by adding a negative price, stores the new
										// level, then refreshes the top bar, pips and price in
										// that order, since the price lookup uses the new level.
										PreferenceManager.addGameGold (-price);
										PreferenceManager.setUpgradeLevel (selectedCarType, selectedUpgradeType, level + 1);
										// Only this branch records the car in
										// Constant.selectedCarType.
										Constant.selectedCarType = selectedCarType;
										GameObject.Find ("TopBar").GetComponent<TopBarScript> ().setTextValue ();
										UpdateProgressBar ();
										getPriceFromSelectedCarUpgrade ();
										upgradePrice.text = price.ToString ();
								} else {
										// Records which currency the dialog is for before it
										// opens.
										Constant.isGemsSelected = true;
										StartCoroutine (showInAppPanel ());

								}
						}

				} else {
						if (level + 1 <= getmaxLevel ()) {
								if (PreferenceManager.GetGameCoins () >= price) {
										PreferenceManager.addGameCoins (-price);
										PreferenceManager.setUpgradeLevel (selectedCarType, selectedUpgradeType, level + 1);
										GameObject.Find ("TopBar").GetComponent<TopBarScript> ().setTextValue ();
										UpdateProgressBar ();
										getPriceFromSelectedCarUpgrade ();
										if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
												updateColorOfFire ();
										}
										upgradePrice.text = price.ToString ();
								} else {

										Constant.isGemsSelected = false;
										StartCoroutine (showInAppPanel ());
								}
						}
				}
		}

		private int getmaxLevel ()
		{
				return 9;
		}

		public void updateColorOfFire ()
		{
				// Indexes fireColorValue by the current level, so the table needs entries for
				// levels 0 through 9.
				upgradeSprite.GetComponent<tk2dSprite> ().color = CarUpgradesConstants.fireColorValue [ level ];
		}

		private void UpdateProgressBar ()
		{

				// Hides every pip, then lights the first level of them, e.g. level 3 lights
				// children 0 to 2; progressBar needs at least as many children as the highest
				// level.
				for (int i = 0; i < progressBar.transform.childCount; i++) {
						progressBar.transform.GetChild (i).gameObject.SetActive (false);
				}
				level = PreferenceManager.getUpgradeLevel (selectedCarType, selectedUpgradeType);
				for (int i = 0; i < level; i++) {
						progressBar.transform.GetChild (i).gameObject.SetActive (true);
				}
		}

		private IEnumerator showInAppPanel ()
		{
				// Shows the dialog, then fills its text after 0.2 s with the price held at that
				// moment.
				InAppDialogPanel.SetActive (true);

				yield return new WaitForSeconds (0.2f);

				if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS) || selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						isGemsReuired = true;
						// Embeds the next-level price, e.g. 150 reads "buy150  Gems?".
						inappPriceText.text = "Do you want to  \n    buy" + price + "  Gems?";
				} else {
						isGemsReuired = false;
						inappPriceText.text = "Do you want to  \n    buy" + price + "  Gold?";
				}
		}

		private void InappDialogCloseButtonPressed ()
		{
				InAppDialogPanel.SetActive (false);
		}

		private void InappDialogBuyButtonPressed ()
		{
				StartInapp ();
		}

		private void StartInapp ()
		{
				if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS) || selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {

						// Bands are below 200, 200 to 449, 450 to 999 and 1000 or more; the IDs
						// match Constants.InAppID_Gold2, Gold3, Gold5 and Gold6.
						if (price < 200) {
								getInAppHandler ().purchasItem ("cce0002");
						}	else if (price >= 200 && price < 450) {
								getInAppHandler ().purchasItem ("cce0003");
						}	else if (price >= 450 && price < 1000) {
								getInAppHandler ().purchasItem ("cce0006");
						}	else {
								getInAppHandler ().purchasItem ("cce0007");
						}
				} else {
						// All coin bands request the ID in Constants.InAppID_Cash1; a price of
						// 1000 or more starts no purchase.
						if (price < 200) {
								getInAppHandler ().purchasItem ("cce0008");
						}
						if (price >= 200 && price < 450) {
								getInAppHandler ().purchasItem ("cce0008");
						}
						if (price >= 450 && price < 1000) {
								getInAppHandler ().purchasItem ("cce0008");
						}
				}
		
		}

		private InAppHandler getInAppHandler ()
		{
				// Finds the object named InAppHandler once; later calls reuse the cached
				// component.
				if (this.inapp == null)
						this.inapp = GameObject.Find ("InAppHandler").GetComponent<InAppHandler> ();
				return inapp;
		}

		private void getPriceFromSelectedCarUpgrade ()
		{
				// A car type outside the five listed leaves price and level unchanged.
				if (selectedCarType.Equals (Constant.Cars.SimpleCar)) {
						getPriceForSimpleCar ();
				} else if (selectedCarType.Equals (Constant.Cars.MagnetCar)) {
						getPriceForMagnetCar ();
				} else if (selectedCarType.Equals (Constant.Cars.MissileCar)) {
						getPriceForMissileCar ();
				} else if (selectedCarType.Equals (Constant.Cars.LaserCar)) {
						getPriceForLaserCar ();
				} else if (selectedCarType.Equals (Constant.Cars.BlastCar)) {
						getPriceForBlastCar ();
				}
		}

		private void getPriceForSimpleCar ()
		{
				// level indexes the price table, so each table needs entries at indices 0 to 9.
				level = PreferenceManager.getUpgradeLevel (selectedCarType, selectedUpgradeType);
				if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
						price = CarUpgradesConstants.SimpleCarMainWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.ARMOR)) {
						price = CarUpgradesConstants.SimpleCarArmorPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS)) {
						price = CarUpgradesConstants.SimpleCarSideWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						price = CarUpgradesConstants.SimpleCarSpecialCannonPrice [ level ];
				}
		}

		private void getPriceForMagnetCar ()
		{
				level = PreferenceManager.getUpgradeLevel (selectedCarType, selectedUpgradeType);
				if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
						price = CarUpgradesConstants.MagnetCarMainWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.ARMOR)) {
						price = CarUpgradesConstants.MagnetCarArmorPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS)) {
						price = CarUpgradesConstants.MagnetCarSideWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						price = CarUpgradesConstants.MagnetCarSpecialCannonPrice [ level ];
				}
		}

		private void getPriceForMissileCar ()
		{
				level = PreferenceManager.getUpgradeLevel (selectedCarType, selectedUpgradeType);
				if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
						price = CarUpgradesConstants.MissileCarMainWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.ARMOR)) {
						price = CarUpgradesConstants.MissileCarArmorPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS)) {
						price = CarUpgradesConstants.MissileCarSideWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						price = CarUpgradesConstants.MissileCarSpecialCannonPrice [ level ];
				}
		}

		private void getPriceForLaserCar ()
		{
				level = PreferenceManager.getUpgradeLevel (selectedCarType, selectedUpgradeType);
				if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
						price = CarUpgradesConstants.LaserCarMainWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.ARMOR)) {
						price = CarUpgradesConstants.LaserCarArmorPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS)) {
						price = CarUpgradesConstants.LaserCarSideWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						price = CarUpgradesConstants.LaserCarSpecialCannonPrice [ level ];
				}
		}

		private void getPriceForBlastCar ()
		{
				// An upgrade type outside the four listed keeps the previous price while level
				// still updates.
				level = PreferenceManager.getUpgradeLevel (selectedCarType, selectedUpgradeType);
				if (selectedUpgradeType.Equals (Constant.UpgradesType.MAINWEAPONS)) {
						price = CarUpgradesConstants.BlastCarMainWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.ARMOR)) {
						price = CarUpgradesConstants.BlastCarArmorPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.SIDEWEAPONS)) {
						price = CarUpgradesConstants.BlastCarSideWeaponsPrice [ level ];
				} else if (selectedUpgradeType.Equals (Constant.UpgradesType.TURRETS)) {
						price = CarUpgradesConstants.BlastCarSpecialCannonPrice [ level ];
				}
		}
}
