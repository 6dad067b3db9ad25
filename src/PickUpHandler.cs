using UnityEngine;

/// <summary>
/// The store's pick-up panel.
/// </summary>
public class PickUpHandler : MonoBehaviour
{
	public void showPickUpHandler ()
	{
		gameObject.SetActive (true);
	}
}
