/*
 * Shows one car in a store panel and sells it. updateCarInfoData fills in the name, description
 * and price, shows either the unlock level or the buy button, and spawns a large and a small
 * preview model. Buying with enough gold deducts it, records the purchase, refreshes the top bar
 * and the store panel, and hides this panel. Otherwise an in-app dialog opens, and confirming it
 * starts a purchase whose product is chosen by price band. The buy and in-app paths read price and
 * selectedCarType, so updateCarInfoData must run before them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CarStoreObjectHandler : MonoBehaviour
{
	public TextMesh carName,carDetails, carUnlockLevel, priceText, panelPriceText;
	public GameObject CarLockedTag, CarSelectedTag, carSmallDisplay, carlargeDisplay,buyButton, InappDialogPanel, carLarge, carSmall;
	private Constant.Cars selectedCarType;
	private GameObject carObject, carSmallObj;
	/// <summary>
	/// Taken from CarsPriceAfterUnlock; used both for the gold check and to pick the in-app
	/// product.
	/// </summary>
	private int price;
	private InAppHandler inapp;
	
	void Start () 
	{
		
	}
	
	
	
	private void buyButtonACtion()
	{
		if(PreferenceManager.GetGameGold()>=price)
		{
			// A negative amount subtracts, so 500 gold with a price of 300 leaves 200.
			PreferenceManager.addGameGold(-price);
			GameObject.Find("TopBar").GetComponent<TopBarScript>().setTextValue();
			
			
			
			PreferenceManager.setPurchasedCarItem(selectedCarType);
			CarLockedTag.gameObject.SetActive(false);
			// Refreshes the store panel for the bought car before this panel deactivates itself.
			GameObject.FindGameObjectWithTag("WeaponStoreHandler").GetComponent<CarStoreHandler>().setStorePanelData(selectedCarType);
			gameObject.SetActive(false);
			
		}
		else
		{
			StartCoroutine(showInAppPanel());
		}
	}

	void Update () 
	{
	}
	
	private void carLockedButtonPressed()
	{
		StartCoroutine(showInAppPanel());
		
	}
	IEnumerator showInAppPanel()
	{
		InappDialogPanel.SetActive(true);
		// The price text is written 0.2 seconds after the panel is shown.
		yield return new WaitForSeconds(0.2f);
		
		panelPriceText.text = "Do you want to  \n    buy"+price+"  gems?";
	}
	
	private void InappDialogCloseButtonPressed()
	{
		InappDialogPanel.SetActive(false);
	}
	
	private void InappDialogBuyButtonPressed()
	{
		Constant.isGemsSelected=true;
		
		StartInapp();
	}
	
	private void StartInapp()
	{
		// Product by price band: a price of 300 fails the first test and passes the second, buying
		// "cce0003". Prices of exactly 200 or 450 are taken by the earlier branch.
		if(price<=200)
		{
			getInAppHandler().purchasItem("cce0002");
		}
		else if(price>=200 && price<=450)
		{
			getInAppHandler().purchasItem("cce0003");
		}
		else if(price>=450 && price<=1000)
		{
			getInAppHandler().purchasItem("cce0006");
		}
	}
	
	/// <summary>
	/// Finds the object named InAppHandler on first use and caches its component.
	/// </summary>
	private InAppHandler getInAppHandler()
	{
		if(inapp==null)
		{
			inapp= GameObject.Find("InAppHandler").GetComponent<InAppHandler>();
		}
		return inapp;
	}
	
	
	public void updateCarInfoData(int index, Constant.Cars carType)
	{
		
		selectedCarType=carType;
		
		carName.text=CarStoreDataHandler.CarsName[index];
		carDetails.text=CarStoreDataHandler.CarsDescription[index];
		price=CarStoreDataHandler.CarsPriceAfterUnlock[index];
		//showing up unlock level button
		if (PreferenceManager.getCurrentLevel() < CarStoreDataHandler.CarsUnlockLevel[index])
		{
			buyButton.SetActive(false);
			carUnlockLevel.gameObject.SetActive(true);
			
			carUnlockLevel.text=CarStoreDataHandler.CarsUnlockLevel[index].ToString();
		}
		else
		{
			
			buyButton.SetActive(true);
			carUnlockLevel.gameObject.SetActive(false);
			priceText.text=CarStoreDataHandler.CarsPriceAfterUnlock[index].ToString();
		}
		
		
		CreatePanelCar(index);
		
	}
	private void CreatePanelCar(int index)
	{
		// Destroys every object tagged PaintShopCar before the new previews are spawned.
		destroyCarObeject();
		// Only SimpleCar uses index to choose its prefab. The other car types always load one
		// fixed entry of their colour's prefab list.
		if (selectedCarType.Equals(Constant.Cars.SimpleCar))
		{
			carObject=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.redCarPrefabs[index]));
			carSmallObj=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.redCarPrefabs[index]));
		}
		else if (selectedCarType.Equals(Constant.Cars.MagnetCar))
		{
			carObject=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.OrangeCarPrefabs[2]));
			carSmallObj=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.OrangeCarPrefabs[2]));
		}
		else if (selectedCarType.Equals(Constant.Cars.MissileCar))
		{
			carObject=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.GreenCarPrefabs[4]));
			carSmallObj=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.GreenCarPrefabs[4]));
		}
		
		else if (selectedCarType.Equals(Constant.Cars.LaserCar))
		{
			carObject=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.PurpleCarPrefabs[1]));
			carSmallObj=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.PurpleCarPrefabs[1]));
		}
		
		else if (selectedCarType.Equals(Constant.Cars.BlastCar))
		{
			carObject=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.WhiteCarPrefabs[1]));
			carSmallObj=(GameObject)Instantiate(Resources.Load(CarUpgradesConstants.WhiteCarPrefabs[1]));
		}

		// Both copies are parented under their display objects at fixed local positions. Only the
		// small copy has its scale reset to 1.
		carObject.transform.parent=carlargeDisplay.transform;
		carObject.transform.localPosition=new Vector3(-28.13818f,50.17255f,0);
		
		
		carSmallObj.transform.parent=carSmallDisplay.transform;
		carSmallObj.transform.localPosition=new Vector3(-14.18745f,-27.41394f,0);
		carSmallObj.transform.localScale=new Vector3(1f,1f,1f);
		
	}
	
	
	private void destroyCarObeject()
	{
		foreach(GameObject paintShopCar in GameObject.FindGameObjectsWithTag("PaintShopCar"))
		{
			Destroy(paintShopCar);
		}
	}
}
