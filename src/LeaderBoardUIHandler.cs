using UnityEngine;
using Facebook;

/// <summary>
/// A row of the leaderboard.
/// </summary>
public class LeaderBoardUIHandler : MonoBehaviour
{
	public TextMesh playerName, score;

	public void loadData (LeaderboardEntry entry)
	{
		playerName.text = entry.name;
		score.text = entry.score.ToString ();
	}
}
