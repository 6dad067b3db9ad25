using UnityEngine;

/// <summary>
/// Holds the Fire reference set in the editor.
/// </summary>
public class SpawnManager : MonoBehaviour {

		public Fire fire ;

		// Use this for initialization
		void Start ()
		{

		}
}
