/*
 * When the Hero-tagged object hits this collider, clears the shared Constant.UserOnEscalator flag;
 * two helpers switch the BoxCollider2D on or off.
 */
using UnityEngine;

public class DisableEscalator : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

		void OnCollisionEnter2D (Collision2D colObj)
		{
		
				if (colObj.gameObject.tag.Equals ("Hero")) {
						
						Constant.UserOnEscalator = false;
						
				}

		}

		void disableWall ()
		{
				this.transform.GetComponent <BoxCollider2D> ().enabled = false;
		}

		void enableWall ()
		{
				this.transform.GetComponent <BoxCollider2D> ().enabled = true;
		}
}
