/*
 * On start, plays an endless linear ping-pong of local position and rotation: the object moves 430
 * units toward local x zero and turns 800 degrees in z. Other objects can hide it or change the
 * duration of every iTween on it.
 */
using UnityEngine;
using System.Collections;

public class MoveEnmy : MonoBehaviour
{
		Vector3 orignalPosition;
		public float time = 1.7f;
		float zValue = -800;
		// Update is called once per frame
		void Update ()
		{
		}

		// Use this for initialization
		void Start ()
		{
				StartCoroutine (moveEnemy (time, this.gameObject));
		}

		IEnumerator moveEnemy (float time, GameObject gameObject)
		{
				float xRange = 430f;
				// Objects left of the origin mirror both motions: x -200 moves to 230 and rotates
				// by -800 instead of +800.
				if (this.transform.localPosition.x < 0) {
						xRange = -xRange;
						zValue = -zValue;
				}

				Debug.Log ("transform.localPosition.x = " + this.transform.localPosition.x);

				// z is pinned to -1 rather than kept at the current local z.
				iTween.MoveTo (gameObject, iTween.Hash ("name", "Car",
														"position", new Vector3 (this.transform.localPosition.x - xRange, this.transform.localPosition.y, -1f),
														"time", time,
														"easetype", iTween.EaseType.linear,
											"looptype", iTween.LoopType.pingPong, "islocal", true));

				iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, this.transform.localEulerAngles.z - zValue),
											 "time", time,
											 "looptype", iTween.LoopType.pingPong,
											 "easetype", iTween.EaseType.linear, "islocal", true));
				Debug.Log ("angle : " + zValue);
				yield return new WaitForSeconds (0f);
		}



		public void setBarEnemyVisibility (GameObject obj, bool visibility)
		{
				obj.SetActive (visibility);
		}

		public void setBarEnemySpeed (GameObject obj, float time)
		{
				// Changes the duration of every iTween on this object, not on obj, so both loops
				// change speed.
				foreach (iTween comp in GetComponents<iTween>()) {
						comp.time = time;
				}
		}


		

}
