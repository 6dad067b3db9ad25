using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires missiles from its child positions, more of them as the run goes on.
/// </summary>
public class MissileSpawnerHandler : MonoBehaviour
{
	public void selectPositionPlusNumberOfMissileToSpawn (float totalTime)
	{
		List<Transform> positions = new List<Transform> ();
		foreach (Transform t in transform) {
			positions.Add (t);
		}
		// One missile, and one more for every ten seconds of spawn time, at most one a position.
		int missiles = System.Math.Min (Constant.ONE + (int)(totalTime / Constant.TEN), positions.Count);
		for (int i = 0; i < missiles; i++) {
			Transform position = positions [Random.Range (Constant.ZERO, positions.Count)];
			positions.Remove (position);
			GameObject missile = (GameObject)Instantiate (Resources.Load ("Missile"));
			missile.transform.position = position.position;
		}
	}
}
