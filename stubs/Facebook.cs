// Stand-in for the Facebook sign-in and social service: there is no Facebook here, so requests are
// only logged; Profile and LeaderboardEntry are the data the list rows show.
using UnityEngine;

public class FacebookManager
{
	public static readonly FacebookManager Instance = new FacebookManager ();

	public void SendInvitations (string message, string title)
	{
		Debug.Log ("Facebook invite request: " + title + " / " + message);
	}
}

namespace Facebook
{
	public class Profile
	{
		public string name;
	}

	public class LeaderboardEntry
	{
		public string name;
		public int score;
	}
}
