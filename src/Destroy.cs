using UnityEngine;

/// <summary>
/// Removes its object lifetime seconds after it is created.
/// </summary>
public class Destroy : MonoBehaviour
{

		public float lifetime;

		// Use this for initialization
		void Awake ()
		{
				// Started in Awake so the timer starts as soon as the object is created.
				Destroy (this.gameObject, lifetime);
		}

}
