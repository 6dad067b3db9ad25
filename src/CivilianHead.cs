/*
 * Same collision handling as a civilian body part, plus a bullet hit disables the head's
 * DistanceJoint2D and each reflecting-wall hit adds mass.
 */
using UnityEngine;

public class CivilianHead : MonoBehaviour {
	
	public Civilian civilian;

	void OnCollisionEnter2D(Collision2D colObj)
	{
		if(colObj.gameObject.tag == "enemy" )
		{
			if((colObj.gameObject.GetComponent<Enemy>()!= null && colObj.gameObject.GetComponent<Enemy>().isAlive)||(colObj.gameObject.GetComponent<RagDollBodyPart>()!=null && colObj.gameObject.GetComponent<RagDollBodyPart>().enemyObj.isAlive ||colObj.gameObject.GetComponent<RagdollHead>()!=null && colObj.gameObject.GetComponent<RagdollHead>().enemyObj.isAlive))
				civilian.die();
		}
		
		if(colObj.gameObject.tag == "Spikes" )
		{
			civilian.die();
			
		}
		
		if(colObj.gameObject.tag == "Bullet" )
		{
			civilian.die();
			// Disabling the joint lets the head move apart from whatever the joint held it to.
			this.transform.GetComponent<DistanceJoint2D>().enabled =false;
			
		}
		if(colObj.gameObject.tag == "ReflectingWall")
		{
			// Adds 10 on every contact with no cap, so repeated hits keep making the head heavier.
			rigidbody2D.mass +=10;
		}

		if(colObj.gameObject.tag == "BaloonShot" )
		{
			civilian.attachBallon(colObj);
		}
	}
}
