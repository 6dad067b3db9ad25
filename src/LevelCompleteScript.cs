using System.Collections;
using UnityEngine;

/// <summary>
/// The level result panel: its parts come in one after another.
/// </summary>
public class LevelCompleteScript : MonoBehaviour
{
	public float delay = 0.3f;

	public void animateGameObjects ()
	{
		StartCoroutine (showChildren ());
	}

	IEnumerator showChildren ()
	{
		foreach (Transform child in transform) {
			child.gameObject.SetActive (true);
			yield return new WaitForSeconds (delay);
		}
	}
}
