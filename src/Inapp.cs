using UnityEngine;

/// <summary>
/// This component only provides the empty Start and Update hooks.
/// </summary>
public class Inapp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {
	  
	}
}
