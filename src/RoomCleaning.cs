/*
 * Drives a room scene where furniture is chosen. The character is hidden 10 seconds after start. A
 * shared click handler decides by object name which furniture panel to show. Choosing the table
 * reveals the next button, which plays the last scene and returns to Selection with the Birthday
 * flag set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class RoomCleaning : MonoBehaviour {
	public GameObject[] furniture;
	public GameObject character,lastScene,next;
	// Use this for initialization
	void Start () {
		Screen.SetResolution (960, 640, true);
		ConsoliAds.Instance.ShowBanner (0);
		StartCoroutine (wait());
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Each furniture choice shows one of furniture[0..2] and hides the other two, so only one is
	/// visible at a time.
	/// </summary>
	public void onGUI()
	{
		if (EventSystem.current.currentSelectedGameObject.name == "bed") 
		{
			furniture [0].SetActive (true);
			furniture [1].SetActive (false);
			furniture [2].SetActive (false);
		}
		if (EventSystem.current.currentSelectedGameObject.name == "table") 
		{
			furniture [1].SetActive (true);
			furniture [0].SetActive (false);
			furniture [2].SetActive (false);
			// Only the table choice makes next visible, so the scene can only end after the table
			// has been picked at least once.
			next.SetActive (true);
		}
		if (EventSystem.current.currentSelectedGameObject.name == "lamp") 
		{
			furniture [2].SetActive (true);
			furniture [0].SetActive (false);
			furniture [1].SetActive (false);
		}
		// Hides all four furniture entries, including furniture[3], which no choice above touches,
		// and shows lastScene before the delayed exit.
		if (EventSystem.current.currentSelectedGameObject.name == "nextButton")
		{
			lastScene.SetActive (true);
			furniture [0].SetActive (false);
			furniture [1].SetActive (false);
			furniture [2].SetActive (false);
			furniture[3].SetActive (false);
			StartCoroutine (waitforlast ());
		}
		if (EventSystem.current.currentSelectedGameObject.name == "homeButton")
		{
			SceneManager.LoadScene ("MainView");
			ConsoliAds.Instance.ShowInterstitial (3);
		}
		// Sets the same Birthday flag as waitforlast, so skipping counts as finishing the scene.
		if (EventSystem.current.currentSelectedGameObject.name == "skipSceneButton") 
		{
			PlayerPrefs.SetInt ("Birthday", 1);
			SceneManager.LoadScene ("Selection");
			ConsoliAds.Instance.ShowInterstitial (3);
		}
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds (10.0f);
		character.SetActive (false);
	}
	/// <summary>
	/// Holds lastScene on screen for 5 seconds, then records completion and returns to Selection.
	/// </summary>
	IEnumerator waitforlast()
	{
		yield return new WaitForSeconds (5.0f);
		PlayerPrefs.SetInt ("Birthday", 1);
		SceneManager.LoadScene ("Selection");
	}
}
