using UnityEngine;

/// <summary>
/// Shows the saved gold and coins.
/// </summary>
public class TopBarScript : MonoBehaviour
{
	public TextMesh goldText, coinsText;

	void Start ()
	{
		setTextValue ();
	}

	public void setTextValue ()
	{
		goldText.text = PreferenceManager.GetGameGold ().ToString ();
		coinsText.text = PreferenceManager.GetGameCoins ().ToString ();
	}
}
