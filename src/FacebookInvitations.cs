/*
 * Pressing invite opens a Facebook friend invitation through FacebookManager with a fixed message
 * and prompt.
 */
using UnityEngine;

public class FacebookInvitations : MonoBehaviour {

	// Use this for initialization
	void Start () {
	  
	}
	

	void Update () {
	  
	}

	public void InvitePressed() {
		FacebookManager.Instance.SendInvitations ("Try to chase me down now! Download free!", "Select friends to invite.");
	}
}
