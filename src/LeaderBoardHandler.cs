/*
 * Shows Facebook leaderboard entries as rows in a tk2d scrollable area, or a no-items message when
 * the list is null or empty. Show stores the entries, removes old rows and starts a coroutine that
 * adds one LeaderBoardUIHandler row per entry, waiting a fixed update before each insert and a
 * short delay after it. The leaderboard button's collider is re-enabled at the end of every Show
 * call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class LeaderBoardHandler : MonoBehaviour {

	public tk2dUIScrollableArea autoScrollableArea;
	[SerializeField]
	public LeaderBoardUIHandler prefabForLeaderBoard;
	[SerializeField]
	public GameObject noItemsMessage;


	private tk2dUILayout[] layoutArr;

	private List<LeaderboardEntry> fbItems;
	


	private IEnumerator AddSomeItemsAuto( List<LeaderboardEntry> fbItems) {
		for (int i = 0; i < fbItems.Count; i++) 
		{
			tk2dUILayout layout = GameObject.Instantiate(prefabForLeaderBoard.GetComponent<tk2dUILayout>()) as tk2dUILayout;

			yield return new WaitForFixedUpdate();
			autoScrollableArea.ContentLayoutContainer.AddLayoutAtIndex(
				layout,
				tk2dUILayoutItem.FixedSizeLayoutItem(),
				autoScrollableArea.ContentLayoutContainer.ItemCount - Constant.ONE
				);
			layout.gameObject.SetActive(true);
			layout.transform.localPosition = new Vector3(Constant.ZERO, layout.transform.localPosition.y, -0.01f);
			
			
			layout.GetComponent<LeaderBoardUIHandler>().loadData(fbItems[i]);
			yield return new WaitForSeconds(Constant.POINT_TWO);
			
		}
	}

	
	public void Show(List<LeaderboardEntry> fbItems , GameObject btnLeaderboard) 
	{

        // Stored so clearScrollabltContents can hand the entries to the coroutine.
        this.fbItems = fbItems;
		if (fbItems != null) {
			if (fbItems.Count > Constant.ZERO) {
				autoScrollableArea.gameObject.SetActive (true);
				noItemsMessage.SetActive (false);

				clearScrollabltContents();
			} else {
				autoScrollableArea.gameObject.SetActive (false);
				noItemsMessage.SetActive (true);
			}
		} else {
			autoScrollableArea.gameObject.SetActive (false);
			noItemsMessage.SetActive (true);
		}

		// Runs on every path, including null or empty lists.
		btnLeaderboard.collider.enabled = true;
	}

    /// <summary>
    /// This method is used to clear out the previous list items contents and add the new ones.
    /// </summary>
    private void clearScrollabltContents()
    {
		// GetComponentsInChildren lists a component on the container itself before those on its
		// children.
		layoutArr = autoScrollableArea.ContentLayoutContainer.GetComponentsInChildren<tk2dUILayout> ();
		
		// Starting at index ONE leaves the first layout found in place and removes the rest.
		for (int i =Constant.ONE; i < layoutArr.Length; i++) {
			tk2dUILayout tempLayout = layoutArr[i];
			autoScrollableArea.ContentLayoutContainer.RemoveLayout(tempLayout);
			Destroy(tempLayout.gameObject);
		} 
		// New rows are added only after old ones are destroyed and an earlier adding run is
		// stopped, so repeated calls do not stack entries.
		StopAllCoroutines ();
		StartCoroutine (AddSomeItemsAuto (fbItems));


    }
}
