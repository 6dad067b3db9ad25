/*
 * Moves a hurdle down at speed units per second each frame while the game is unpaused, and
 * destroys it along with any iTween once its local y drops below -596.3648. Touching an object
 * tagged Player calls that player's updatePlayerHealthOnMissileHit.
 */
using UnityEngine;

public class HurdlesHandler : MonoBehaviour {

	public float speed = 400f;
	public float hurdleMovementTime = 7f;
	// Use this for initialization
	void Start () {
	}
	
	public void movePowerUp(){
		float xPos = Random.Range (-30, 30);
		// Drifts -30 to 29 on x and 2000 down over hurdleMovementTime, then hide destroys it.
		iTween.MoveTo (this.gameObject, iTween.Hash ("x", this.gameObject.transform.localPosition.x +xPos, "y", this.gameObject.transform.localPosition.y - 2000f, "time", hurdleMovementTime, "easetype", iTween.EaseType.linear, "oncomplete", "hide", "looptype", iTween.LoopType.none, "islocal", true));

	}

	// Update is called once per frame
	void Update () {
		if (Constant.isGamePaused) {
			// Translating by a zero vector leaves a paused hurdle in place.
			transform.Translate(Vector3.down * Time.deltaTime * 0);
		} else {
			if(transform.localPosition.y < -596.3648){
				Destroy (gameObject.GetComponent<iTween>());
				Destroy(gameObject);
			}
			// MoveTowards caps each step at deltaTime * speed, e.g. 400 * 0.02 = 8 units in a 0.02
			// second frame, and stops at world y -600.
			transform.position = Vector3.MoveTowards( transform.position, new Vector3(transform.position.x, -600f, transform.position.z), Time.deltaTime * speed);
		}
	}
	
	void OnTriggerEnter(Collider collider){
		if(collider.gameObject.tag.Equals("Player")){
			collider.gameObject.GetComponent<GamePlayer>().updatePlayerHealthOnMissileHit();
		}
	}

	void hide(){
		Destroy (gameObject.GetComponent<iTween>());
		Destroy(gameObject);
	}
}
