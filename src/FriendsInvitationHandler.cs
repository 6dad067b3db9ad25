/*
 * Fills a tk2d scrollable area with one InviteAbleFriend row per Facebook profile, or shows a
 * no-items message when the list is null or empty. A coroutine adds the rows, waiting a fixed
 * update before each insert and a short delay after it, so a long list appears gradually.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class FriendsInvitationHandler : MonoBehaviour {

	[SerializeField]
	public tk2dUIScrollableArea autoScrollableArea;
	[SerializeField]
	public InviteAbleFriend prefabForFriends;
	[SerializeField]
	public GameObject noItemsMessage;

	private IEnumerator AddSomeItemsAuto( List<Profile> fbItems) {
		for (int i = 0; i < fbItems.Count; i++) 
		{
			tk2dUILayout layout = GameObject.Instantiate(prefabForFriends.GetComponent<tk2dUILayout>()) as tk2dUILayout;
			
			yield return new WaitForFixedUpdate();
			// Inserting at ItemCount - ONE places each new row before the container's last item.
			autoScrollableArea.ContentLayoutContainer.AddLayoutAtIndex(
				layout,
				tk2dUILayoutItem.FixedSizeLayoutItem(),
				autoScrollableArea.ContentLayoutContainer.ItemCount - Constant.ONE
				);
			layout.gameObject.SetActive(true);
			layout.transform.localPosition = new Vector3(Constant.ZERO, layout.transform.localPosition.y, -0.01f);
			
			
			layout.GetComponent<InviteAbleFriend>().loadData(fbItems[i]);
			yield return new WaitForSeconds(Constant.POINT_TWO);
			
		}
	}


	public void Show(List<Profile> fbItems) 
	{
		if (fbItems != null) {
			if (fbItems.Count >= Constant.ONE) {
				autoScrollableArea.gameObject.SetActive (true);
				noItemsMessage.SetActive (false);

				// Earlier rows are not cleared and a running coroutine is not stopped here, so
				// calling Show again appends another set.
				StartCoroutine (AddSomeItemsAuto (fbItems));
			} else {
				autoScrollableArea.gameObject.SetActive (false);
				noItemsMessage.SetActive (true);
			}
		} else {
			autoScrollableArea.gameObject.SetActive (false);
			noItemsMessage.SetActive (true);
		}
	}
}
