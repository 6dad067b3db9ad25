using UnityEngine;

/// <summary>
/// A ragdoll civilian that its body parts report hits to.
/// </summary>
public class Civilian : MonoBehaviour
{
	public bool isAlive = true;

	public void die ()
	{
		isAlive = false;
	}

	// The balloon shot that hit the civilian joins the civilian's body to its balloon.
	public void attachBallon (Collision2D collision)
	{
		collision.gameObject.GetComponent<ABC> ().attachBaloon (rigidbody2D);
	}
}
