// Stand-in for the app store's billing service: every purchase is answered unpaid; only a test's
// own call to SetPaidForTest makes it answer paid.
using UnityEngine;

public static class Billing
{
	static bool answersPaid;

	public static void SetPaidForTest (bool paid)
	{
		answersPaid = paid;
	}

	public static bool Purchase (string itemId)
	{
		Debug.Log ("Billing: purchase of " + itemId + (answersPaid ? " paid" : " unpaid"));
		return answersPaid;
	}
}
