// Small working replacement for the iTween tween script: linear moves and rotations by game time,
// ping-pong loops, pause and resume, and the oncomplete message.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	public enum LoopType { none, pingPong }

	public float time = 1f;
	bool rotates, isLocal, paused;
	LoopType loopType = LoopType.none;
	string onComplete;
	float elapsed;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		MoveTo (target, Hash ("position", position, "time", time));
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = Launch (target, args, false);
		tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.to = args.ContainsKey ("position") ? (Vector3)args ["position"] : tween.from;
		if (args.ContainsKey ("x"))
			tween.to.x = (float)args ["x"];
		if (args.ContainsKey ("y"))
			tween.to.y = (float)args ["y"];
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		iTween tween = Launch (target, args, true);
		tween.from = target.transform.localEulerAngles;
		tween.to = (Vector3)args ["rotation"];
	}

	static iTween Launch (GameObject target, Hashtable args, bool rotates)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.rotates = rotates;
		tween.isLocal = rotates || args.ContainsKey ("islocal") && (bool)args ["islocal"];
		if (args.ContainsKey ("time"))
			tween.time = (float)args ["time"];
		if (args.ContainsKey ("looptype"))
			tween.loopType = (LoopType)args ["looptype"];
		tween.onComplete = args ["oncomplete"] as string;
		return tween;
	}

	public static void Pause (GameObject target, bool includechildren)
	{
		SetPaused (target, includechildren, true);
	}

	public static void Resume (GameObject target, bool includechildren)
	{
		SetPaused (target, includechildren, false);
	}

	static void SetPaused (GameObject target, bool includechildren, bool paused)
	{
		foreach (iTween tween in target.transform.GetComponents<iTween> ())
			tween.paused = paused;
		if (includechildren)
			foreach (Transform child in target.transform)
				SetPaused (child.gameObject, true, paused);
	}

	void Update ()
	{
		if (paused)
			return;
		elapsed += Time.deltaTime;
		float share = time <= 0f ? 1f : elapsed / time;
		bool done = loopType == LoopType.none && share >= 1f;
		if (done)
			share = 1f;
		else if (loopType == LoopType.pingPong) {
			share = share % 2f;
			if (share > 1f)
				share = 2f - share;
		}
		// Every tween here moves linearly between from and to, and Launch reads no easetype key.
		// The real iTween eases by its easetype argument and uses easeOutExpo when none is given.
		Vector3 now = from + (to - from) * share;
		if (rotates)
			transform.localEulerAngles = now;
		else if (isLocal)
			transform.localPosition = now;
		else
			transform.position = now;
		if (done) {
			Destroy (this);
			if (onComplete != null)
				gameObject.SendMessage (onComplete);
		}
	}
}
