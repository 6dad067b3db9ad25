using UnityEngine;
using Facebook;

/// <summary>
/// A row of the friends-to-invite list.
/// </summary>
public class InviteAbleFriend : MonoBehaviour
{
	public TextMesh friendName;

	public void loadData (Profile profile)
	{
		friendName.text = profile.name;
	}
}
