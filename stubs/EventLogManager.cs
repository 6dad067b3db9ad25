// Stand-in for the analytics service: an event is only logged.
using UnityEngine;

public static class EventLogManager
{
	public static void logGAEvents (string name)
	{
		Debug.Log ("Analytics event: " + name);
	}
}
