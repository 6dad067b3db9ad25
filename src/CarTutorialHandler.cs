/*
 * Runs one tutorial step for currentLevel and hides itself at start if that step has already been
 * played. Pressing done records it, waits waitForSeconds, shows text for one second, then
 * activates nextStep and hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarTutorialHandler : MonoBehaviour
{
	public  int currentLevel;
	public  float waitForSeconds;
	
	public	GameObject text, nextStep, done;
	
	void Start ()
	{
		if(PreferenceManager.getHasTutorialPlayed(currentLevel))
		{
			gameObject.SetActive(false);
		}
	}
	
	void Update () 
	{
	}
	
	private void onDonePressed()
	{
		PreferenceManager.setTutorialPlayed(currentLevel);
		
		// Each of done, text and nextStep is null-checked, so any of them can be left unassigned.
		if(done!=null)
		{
			
			done.SetActive(false);
		}
		StartCoroutine(onDonePressedAction());
	}
	
	IEnumerator onDonePressedAction()
	{
		yield return new WaitForSeconds(waitForSeconds);
		if(gameObject.transform.FindChild("step1")!=null)
		{
			gameObject.transform.FindChild("step1").gameObject.SetActive(false);
		}
		if(text!=null)
		{
			text.SetActive(true);
			yield return new WaitForSeconds(1f);
			text.SetActive(false);
			
		}
		if(nextStep!=null)
		{
			nextStep.SetActive(true);
		}
		
		gameObject.SetActive(false);
	}
	
	
	
}
