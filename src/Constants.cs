/*
 * Holds shared game-wide values: store product IDs, the cash and gold each pack grants,
 * index-aligned price tables and a few mutable flags.
 */
using UnityEngine;
using Holoville.HOTween;
 

public static  class Constants {
	public const string receiptVerifyIOSURL = "http://203.0.113.10/inapp/receipt/Verification";
		#region Store Item IDs
		// Item IDs
		public const string InAppID_RefillBullets  = "fkb.brefill";
		public const string InAppID_AdRemoval     = "android.test.purchased";
		public const string InAppID_Cash1          = "cce0008";
		public const string InAppID_Cash2          = "cce0009";
		public const string InAppID_Cash3          = "cce0010";
		public const string InAppID_Cash4          = "cce0012";
		public const string InAppID_Cash5          = "cce0013";
		public const string InAppID_Cash6          = "cce0014";
		public const string InAppID_SkipLevel     = "fkb.skiplvl";
		public const string InAppID_Gold1          = "cce0001";
		public const string InAppID_Gold2          = "cce0002";
		public const string InAppID_Gold3          = "cce0003";
		public const string InAppID_Gold4          = "cce0005";
		public const string InAppID_Gold5          = "cce0006";
		public const string InAppID_Gold6          = "cce0007";
		#endregion


		// amount of INAPP
		public const int Cash1 = 3500;
		public const int Cash2 = 8000;
		public const int Cash3 = 25000;
		public const int Cash4 = 80000;
		public const int Cash5 = 250000;
		public const int Cash6 = 750000;
		public const int Gold1 = 35;
		public const int Gold2 = 75;
		public const int Gold3 = 200;
		public const int Gold4 = 850;
		public const int Gold5 = 3000;
		public const int Gold6 = 7500;

		/// <summary>
		/// Index i repeats Cash(i+1) as a separate literal, so editing a Cash constant does not
		/// change this array.
		/// </summary>
		public static readonly int[] InAppItemsForCash = new int[]{3500,8000,25000,80000,250000,750000};
		/// <summary>
		/// Repeats Gold1 to Gold6 in the same order, again as separate literals.
		/// </summary>
		public static readonly int[] InAppItemsForGold = new int[]{35,75,200,850,3000,7500};


		/// <summary>
		/// Has room for one layout; slot 0 is null until something assigns it.
		/// </summary>
		public static tk2dUILayout [] layoutsArr = new tk2dUILayout [1];
		
		/// <summary>
		/// Aligned by index with InAppItemsForCash, e.g. index 2 grants 25000 for 4.99.
		/// </summary>
		public static readonly double[] InAppPriceForCash = new double[]{0.99,1.99,4.99,14.99,49.99,99.99};
		
		/// <summary>
		/// Aligned by index with InAppItemsForGold, e.g. 200 gold for 4.99.
		/// </summary>
		public static readonly double[] InAppPriceForGold = new double[]{0.99,1.99,4.99,14.99,49.99,99.99};
		/// <summary>
		/// Static, so these flags keep their values across scene loads for the whole session.
		/// </summary>
		public static bool canUserAim = true;
		public static bool isFirstTimeLaunch = false;
	
}
