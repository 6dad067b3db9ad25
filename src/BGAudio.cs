using UnityEngine;

/// <summary>
/// The background music.
/// </summary>
public class BGAudio : MonoBehaviour
{
	public void StopGameMusic ()
	{
		GetComponent<AudioSource> ().Stop ();
	}
}
