/*
 * When an object tagged "enemy" enters this trigger, the object is tweened 400 units down its
 * local y axis over 0.2 seconds, linearly and once.
 */
using UnityEngine;

public class EnemyMovementHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	  
	}

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag.Equals("enemy")) {
			// The target is taken from the enemy's current local y, so each new entry moves it a
			// further 400 down.
			iTween.MoveTo (collider.gameObject, iTween.Hash ("y", collider.gameObject.transform.localPosition.y - 400f
			                                                 , "time", 0.2f
			                                                 , "easetype", iTween.EaseType.linear
			                                                 , "looptype", iTween.LoopType.none
			                                                 , "islocal", true));
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
