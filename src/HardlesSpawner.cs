/*
 * Instantiates one of three hurdle prefabs, loaded by name from Resources and picked at random, at
 * the local position of a given object. showHardle stores that position in pos before
 * onHardleSelection reads it.
 */
using UnityEngine;

public class HardlesSpawner : MonoBehaviour {

	Vector3 pos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showHardle(GameObject Obj){
		pos = Obj.transform.localPosition;
		// Int Random.Range excludes the upper bound, so hurdleNum lies in [ZERO, THREE); called
		// directly, onHardleSelection uses the last stored pos.
		int hurdleNum = Random.Range (Constant.ZERO, Constant.THREE);
		onHardleSelection (hurdleNum);
	}

	public void onHardleSelection(int hurdleNum){
		if (hurdleNum == Constant.ZERO) {
			GameObject hurdle1 = (GameObject)Instantiate(Resources.Load("1_Hurdle"));
			hurdle1.transform.localPosition = pos;
		} else if(hurdleNum == Constant.ONE) {
			GameObject hurdle2 = (GameObject)Instantiate(Resources.Load("2_Hurdle"));
			hurdle2.transform.localPosition = pos;
		} else if(hurdleNum == Constant.TWO) {
			GameObject hurdle3 = (GameObject)Instantiate(Resources.Load("3_Hurdle"));
			hurdle3.transform.localPosition = pos;
		}
	}

}
