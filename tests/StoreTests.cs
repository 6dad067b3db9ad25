/*
 * Drives the store scene's car card, upgrade panel, tutorial steps, in-app handler and weapon
 * store through their message handlers, then checks saved currency and upgrade levels alongside
 * what the UI shows. The base constructor resets the engine, PlayerPrefs and billing before this
 * constructor builds the store, so every test starts with zero gold and coins. Handlers are
 * invoked by name with SendMessage, and Engine.Run is called with a duration before asserting
 * effects that only appear later. Packs are credited only while billing is set to paid.
 */
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	/// <summary>
	/// xUnit creates a new instance per test, so each test gets its own freshly built store.
	/// </summary>
	StoreScene store;

	public StoreTests ()
	{
		store = Scenes.BuildStore ();
	}

	/// <summary>
	/// Reads the saved gold, so tests can compare storage and the top bar text separately.
	/// </summary>
	int Gold {
		get { return PreferenceManager.GetGameGold (); }
	}

	/// <summary>
	/// Counts active direct children of a progress bar; tests compare this count with the upgrade
	/// level.
	/// </summary>
	int ActiveSegments (GameObject bar)
	{
		int active = 0;
		foreach (Transform segment in bar.transform) {
			active += segment.gameObject.activeSelf ? 1 : 0;
		}
		return active;
	}

	[Fact]
	public void CarCardShowsPriceOrUnlockLevelWithPreviews ()
	{
		// Index 0 with SimpleCar shows its price of 150 and the buy button even with no gold.
		store.card.updateCarInfoData (0, Constant.Cars.SimpleCar);
		Assert.Equal ("Simple Car", store.card.carName.text);
		Assert.Equal ("150", store.card.priceText.text);
		Assert.True (store.card.buyButton.activeSelf);
		Assert.Equal ("RedCar1(Clone)", store.card.carlargeDisplay.transform.GetChild (0).name);
		Assert.Equal ("RedCar1(Clone)", store.card.carSmallDisplay.transform.GetChild (0).name);
		// MagnetCar is locked here: the buy button hides and unlock level 3 shows, and each
		// preview must hold exactly one model, so the earlier one is replaced, not added to.
		store.card.updateCarInfoData (1, Constant.Cars.MagnetCar);
		Assert.False (store.card.buyButton.activeSelf);
		Assert.True (store.card.carUnlockLevel.gameObject.activeSelf);
		Assert.Equal ("3", store.card.carUnlockLevel.text);
		foreach (GameObject display in new GameObject[] { store.card.carlargeDisplay, store.card.carSmallDisplay }) {
			Assert.Equal (1, display.transform.childCount);
			Assert.Equal ("OrangeCar3(Clone)", display.transform.GetChild (0).name);
		}
	}

	[Fact]
	public void BuyingACarWithGoldSavesItAndHandsItToTheStorePanel ()
	{
		// The gold left after the 150-gold car is 50, so this pack credits 200.
		Buy (Constants.InAppID_Gold3);
		// Saved before buying so that the handed-over store panel's armor bar shows 2 segments.
		PreferenceManager.setUpgradeLevel (Constant.Cars.SimpleCar, Constant.UpgradesType.ARMOR, 2);
		store.card.updateCarInfoData (0, Constant.Cars.SimpleCar);
		store.card.gameObject.SendMessage ("buyButtonACtion");
		Assert.Equal (50, Gold);
		Assert.Equal ("50", store.topBar.goldText.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("PurchasedCarSimpleCar", 0));
		Assert.False (store.card.CarLockedTag.activeSelf);
		Assert.False (store.card.gameObject.activeSelf);
		Assert.Equal (2, ActiveSegments (store.storePanel.armorBar));
	}

	[Fact]
	public void ShortOfGoldTheOfferOpensAndReadsThePriceLater ()
	{
		store.card.updateCarInfoData (0, Constant.Cars.SimpleCar);
		// With no gold the offer dialog opens; its price text stays empty until 0.2 s have run,
		// and gold is not touched.
		store.card.gameObject.SendMessage ("buyButtonACtion");
		Assert.True (store.card.InappDialogPanel.activeSelf);
		Assert.Equal ("", store.card.panelPriceText.text);
		Engine.Run (0.2f);
		Assert.Contains ("150", store.card.panelPriceText.text);
		Assert.Equal (0, Gold);
	}

	[Theory]
	[InlineData (0, 75)]
	[InlineData (1, 200)]
	[InlineData (4, 3000)]
	public void GemOfferBuysThePackThePriceFallsIn (int car, int gold)
	{
		// Casting the index keeps car and index in step. The first dialog buy, with billing
		// unpaid, only sets isGemsSelected; the second credits the pack matching the car's price,
		// e.g. car 1 gives 200 gold.
		store.card.updateCarInfoData (car, (Constant.Cars)car);
		store.card.gameObject.SendMessage ("carLockedButtonPressed");
		Assert.True (store.card.InappDialogPanel.activeSelf);
		store.card.gameObject.SendMessage ("InappDialogBuyButtonPressed");
		Assert.True (Constant.isGemsSelected);
		Assert.Equal (0, Gold);
		Billing.SetPaidForTest (true);
		store.card.gameObject.SendMessage ("InappDialogBuyButtonPressed");
		Assert.Equal (gold, Gold);
		Assert.Equal (gold.ToString (), store.topBar.goldText.text);
		store.card.gameObject.SendMessage ("InappDialogCloseButtonPressed");
		Assert.False (store.card.InappDialogPanel.activeSelf);
	}

	[Theory]
	[InlineData (Constants.InAppID_Gold4, 850, 0)]
	[InlineData (Constants.InAppID_Cash2, 0, 8000)]
	public void InAppHandlerCreditsGoldPacksToGoldAndCashPacksToCoins (string pack, int gold, int coins)
	{
		// The scene's own handler credits nothing while billing is unpaid; Buy then credits 850
		// gold for the gold pack or 8000 coins for the cash pack, never both.
		GameObject.Find ("InAppHandler").GetComponent<InAppHandler> ().purchasItem (pack);
		Assert.Equal (0, Gold + PreferenceManager.GetGameCoins ());
		Buy (pack);
		Assert.Equal (gold, Gold);
		Assert.Equal (coins, PreferenceManager.GetGameCoins ());
		Assert.Equal (coins.ToString (), store.topBar.coinsText.text);
	}

	[Fact]
	public void TutorialStepHidesWhenPlayedAndOpensTheNextWhenDone ()
	{
		// Done marks step 3 as played and hides its button; after 0.5 s the text shows, and after
		// a further 1 s the next step shows and step 3 deactivates.
		GameObject step = store.tutorialPanel.transform.FindChild ("step3").gameObject;
		CarTutorialHandler tutorial = step.GetComponent<CarTutorialHandler> ();
		step.SendMessage ("onDonePressed");
		Assert.True (PreferenceManager.getHasTutorialPlayed (3));
		Assert.False (tutorial.done.activeSelf);
		Engine.Run (0.5f);
		Assert.False (step.transform.FindChild ("step1").gameObject.activeSelf);
		Assert.True (tutorial.text.activeSelf);
		Engine.Run (1f);
		Assert.False (tutorial.text.activeSelf);
		Assert.True (tutorial.nextStep.activeSelf);
		Assert.False (step.activeSelf);

		// Only the engine is reset, so the rebuilt store reads the saved played flag and hides
		// step 3 after one short run.
		Engine.Reset ();
		store = Scenes.BuildStore ();
		Engine.Run (0.02f);
		Assert.False (store.tutorialPanel.transform.FindChild ("step3").gameObject.activeSelf);
	}

	[Fact]
	public void UpgradePanelShowsTheUpgradeAndBuysLevelsWithGold ()
	{
		// Level 2 side weapons are priced in gems at 260; the 850 gold pack leaves 590 after one
		// upgrade, and the next level is priced 360.
		PreferenceManager.setUpgradeLevel (Constant.Cars.SimpleCar, Constant.UpgradesType.SIDEWEAPONS, 2);
		store.upgrades.setUpgradeData (Constant.Cars.SimpleCar, Constant.UpgradesType.SIDEWEAPONS, 2);
		Assert.Equal ("Side Weapons", store.upgrades.upgradeName.text);
		Assert.Equal ("sideweapons", store.upgrades.upgradeSprite.GetComponent<tk2dSprite> ().spriteName);
		Assert.True (store.upgrades.gem_icon.activeSelf);
		Assert.False (store.upgrades.gold_icon.activeSelf);
		Assert.Equal ("260", store.upgrades.upgradePrice.text);
		Assert.Equal (2, ActiveSegments (store.upgrades.progressBar));
		Assert.Equal (CarUpgradesConstants.fireColorValue [2], store.upgrades.upgradeSprite.GetComponent<tk2dSprite> ().color);
		Buy (Constants.InAppID_Gold4);
		store.upgrades.gameObject.SendMessage ("upgradeButtonPressed");
		Assert.Equal (590, Gold);
		Assert.Equal ("590", store.topBar.goldText.text);
		Assert.Equal (3, PreferenceManager.getUpgradeLevel (Constant.Cars.SimpleCar, Constant.UpgradesType.SIDEWEAPONS));
		Assert.Equal (3, ActiveSegments (store.upgrades.progressBar));
		Assert.Equal ("360", store.upgrades.upgradePrice.text);
	}

	[Fact]
	public void MainWeaponsAreBoughtWithCoinsAndChangeTheFireColour ()
	{
		// The cash pack gives 3500 coins; the level 0 to 1 main weapon upgrade costs 130 coins and
		// moves the sprite to fire colour 1.
		Buy (Constants.InAppID_Cash1);
		store.upgrades.setUpgradeData (Constant.Cars.LaserCar, Constant.UpgradesType.MAINWEAPONS, 0);
		store.upgrades.gameObject.SendMessage ("upgradeButtonPressed");
		Assert.Equal (3500 - 130, PreferenceManager.GetGameCoins ());
		Assert.Equal (1, PreferenceManager.getUpgradeLevel (Constant.Cars.LaserCar, Constant.UpgradesType.MAINWEAPONS));
		Assert.Equal (CarUpgradesConstants.fireColorValue [1], store.upgrades.upgradeSprite.GetComponent<tk2dSprite> ().color);
	}

	[Fact]
	public void UpgradeStopsAtLevelNine ()
	{
		// Starting at level 8 with 7500 gold, two presses end at level 9 with 1615 spent in total
		// and no offer dialog.
		Buy (Constants.InAppID_Gold6);
		PreferenceManager.setUpgradeLevel (Constant.Cars.SimpleCar, Constant.UpgradesType.TURRETS, 8);
		store.upgrades.setUpgradeData (Constant.Cars.SimpleCar, Constant.UpgradesType.TURRETS, 3);
		store.upgrades.gameObject.SendMessage ("upgradeButtonPressed");
		store.upgrades.gameObject.SendMessage ("upgradeButtonPressed");
		Assert.Equal (9, PreferenceManager.getUpgradeLevel (Constant.Cars.SimpleCar, Constant.UpgradesType.TURRETS));
		Assert.Equal (7500 - 1615, Gold);
		Assert.False (store.upgrades.InAppDialogPanel.activeSelf);
	}

	[Theory]
	[InlineData (Constant.UpgradesType.SIDEWEAPONS, 0, "Gems", 75, 0)]
	[InlineData (Constant.UpgradesType.SIDEWEAPONS, 2, "Gems", 200, 0)]
	[InlineData (Constant.UpgradesType.TURRETS, 4, "Gems", 3000, 0)]
	[InlineData (Constant.UpgradesType.SIDEWEAPONS, 7, "Gems", 7500, 0)]
	[InlineData (Constant.UpgradesType.ARMOR, 0, "Gold", 0, 3500)]
	[InlineData (Constant.UpgradesType.ARMOR, 3, "Gold", 0, 3500)]
	[InlineData (Constant.UpgradesType.MAINWEAPONS, 6, "Gold", 0, 3500)]
	[InlineData (Constant.UpgradesType.ARMOR, 7, "Gold", 0, 0)]
	public void ShortOfMoneyTheUpgradeDialogBuysThePackThePriceFallsIn (Constant.UpgradesType type, int level, string currency, int gold, int coins)
	{
		PreferenceManager.setUpgradeLevel (Constant.Cars.SimpleCar, type, level);
		// Side weapon and turret rows are priced in "Gems" and credit gold packs that grow with
		// level, from 75 up to 7500; armor and main weapon rows name "Gold" and credit 3500 coins,
		// except armor at level 7, which credits nothing.
		store.upgrades.setUpgradeData (Constant.Cars.SimpleCar, type, (int)type);
		store.upgrades.gameObject.SendMessage ("upgradeButtonPressed");
		Engine.Run (0.2f);
		Assert.True (store.upgrades.InAppDialogPanel.activeSelf);
		Assert.EndsWith (currency + "?", store.upgrades.inappPriceText.text);
		Billing.SetPaidForTest (true);
		store.upgrades.gameObject.SendMessage ("InappDialogBuyButtonPressed");
		Assert.Equal (gold, Gold);
		Assert.Equal (coins, PreferenceManager.GetGameCoins ());
	}

	[Fact]
	public void UpgradePanelClosesOnlyAfterTutorialStepSeven ()
	{
		// Closing before any upgrade press leaves the panel open and the store armor bar empty;
		// after a press the final tutorial step shows, and closing fills the bar with the saved
		// level 4.
		PreferenceManager.setUpgradeLevel (Constant.Cars.SimpleCar, Constant.UpgradesType.ARMOR, 4);
		store.storePanel.items.SetActive (false);
		store.upgrades.setUpgradeData (Constant.Cars.SimpleCar, Constant.UpgradesType.ARMOR, 1);
		store.upgrades.gameObject.SendMessage ("closeButtonAction");
		Engine.Run (0.3f);
		Assert.True (store.upgrades.gameObject.activeSelf);
		Assert.Equal (0, ActiveSegments (store.storePanel.armorBar));
		store.upgrades.gameObject.SendMessage ("upgradeButtonPressed");
		Assert.True (store.tutorialPanel.transform.FindChild ("finalstep").gameObject.activeSelf);
		store.upgrades.gameObject.SendMessage ("closeButtonAction");
		Assert.Equal (4, ActiveSegments (store.storePanel.armorBar));
		Engine.Run (0.2f);
		// After 0.2 s the panel has slid to this x position, the store items are active again and
		// the panel is hidden.
		Assert.Equal (-399.8874f, store.upgrades.transform.localPosition.x, 3);
		Assert.True (store.storePanel.items.activeSelf);
		Assert.False (store.upgrades.gameObject.activeSelf);
	}

	[Fact]
	public void WeaponStoreDoneLoadsGameplayAndPickUpSwitchesPanels ()
	{
		// Pick up hides the weapons store and the car card, leaves no object tagged CustomPanels
		// and shows the pick-up panel; done loads GamePlayScene.
		store.weaponStore.gameObject.SendMessage ("PickUpButtonPressed");
		Assert.False (store.weaponStore.WeaponsStorePanel.activeSelf);
		Assert.Null (GameObject.FindGameObjectWithTag ("CustomPanels"));
		Assert.False (store.card.gameObject.activeSelf);
		Assert.True (store.pickUpPanel.activeSelf);
		store.weaponStore.gameObject.SendMessage ("doneButtonPressed");
		Assert.Equal ("GamePlayScene", Application.loadedLevelName);
	}
}
