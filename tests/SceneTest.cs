using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty PlayerPrefs, unpaid billing and a fresh run state.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Billing.SetPaidForTest (false);
		Application.loadedLevelName = "";
		Constant.isGameStarted = Constant.isGamePaused = Constant.isLevelCompletedShown = Constant.isGemsSelected = false;
		Constant.increaseHealth = Constant.spawnedEnemyCount = Constant.distance = 0;
	}

	// Buys a pack through the game's InAppHandler, with billing set to paid by this call.
	protected static void Buy (string itemId)
	{
		Billing.SetPaidForTest (true);
		new GameObject ("Shop").AddComponent<InAppHandler> ().purchasItem (itemId);
		Billing.SetPaidForTest (false);
	}

	protected static object Call (object target, string method, params object[] args)
	{
		return target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (target, args);
	}

	protected static T Get<T> (object target, string field)
	{
		return (T)target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue (target);
	}

	protected static void Set (object target, string field, object value)
	{
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}

	protected static GameObject Make (string name, string tag = "Untagged")
	{
		return Scenes.Make (name, null, tag);
	}
}
