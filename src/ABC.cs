/*
 * Calling attachBaloon drops this object's physics, shows baloonShot where it stood, moves the
 * object onto parent and ties the given body to parent's Rigidbody2D with a distance joint.
 */
using UnityEngine;

public class ABC : MonoBehaviour {
	public float speed;
	public GameObject baloonShot;
	public Transform parent;

	void Start () {
	}
	
	void  OnCollisionEnter2D(Collision2D colObj) {
		if(colObj.gameObject.tag == "enemy") {

		}
	}

	public void attachBaloon(Rigidbody2D rigBody) {
				
				Destroy (rigidbody2D);
				collider2D.enabled = false;
				// Copied before reparenting and zeroing, so baloonShot gets the old local
				// position, not zero.
				baloonShot.transform.localPosition = transform.localPosition;
				transform.parent = parent;
				transform.localPosition = new Vector3(0,0,0);
			baloonShot.SetActive (true);
		DistanceJoint2D jt = rigBody.gameObject.AddComponent<DistanceJoint2D>();
		jt.connectedBody = parent.rigidbody2D;
				
	}
	
}
