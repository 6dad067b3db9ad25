using UnityEngine;

/// <summary>
/// Has empty Unity callbacks only.
/// </summary>
public class Opponent : MonoBehaviour {

		// Use this for initialization
		void Start ()
		{
		}
		
		// Update is called once per frame
		void Update ()
		{
		}
		
}
