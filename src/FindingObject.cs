/*
 * Runs a timed scene where the player taps toys to find bugs. Start shows a banner ad and begins a
 * timer that reveals the text and then moves from the first room to the second. Each toy tap goes
 * through onbuttons. Three toys count as found bugs and share the counter bugCount, which moves
 * the scene through the rooms, plays the last scene and then returns to Selection with the
 * SleepingScene flag set. Home and skip leave early.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class FindingObject : MonoBehaviour {


	public  GameObject[] bug;
	public  GameObject[] toys;
	public GameObject[] rooms;
	public GameObject[] lips;
	public GameObject text,lastScene;

	/// <summary>
	/// Number of bug toys found so far. Only tags 18, 19 and 20 add to it, and each of those
	/// disables its own Button, so each one counts at most once.
	/// </summary>
	private int bugCount=0;
	// Use this for initialization
	void Start () {
		Screen.SetResolution (960, 640, true);
		ConsoliAds.Instance.ShowBanner (0);
		StartCoroutine (stopCrying());

	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Runs once from Start: the text appears 2 seconds in, and 5 seconds after that (7 seconds
	/// after start) rooms[0] is swapped for rooms[1].
	/// </summary>
	IEnumerator stopCrying()
	{
		yield return new WaitForSeconds (2.0f);
		text.SetActive (true);
	
		yield return new WaitForSeconds (5.0f);

		rooms [0].SetActive (false);
		rooms [1].SetActive (true);


	}
	/// <summary>
	/// Scene loading takes effect on the next frame, so the interstitial call after LoadScene still
	/// runs.
	/// </summary>
	public void home(){
		SceneManager.LoadScene ("MainView");
		ConsoliAds.Instance.ShowInterstitial (3);
	}
	/// <summary>
	/// Sets the same SleepingScene flag as finishing the scene in wait1, so skipping counts as
	/// completing it.
	/// </summary>
	public void skip()
	{
		PlayerPrefs.SetInt ("SleepingScene", 1);
		SceneManager.LoadScene ("Selection");
		ConsoliAds.Instance.ShowInterstitial (3);
	}
	/// <summary>
	/// The tag is a toys index. Tags 0 to 17 only start that toy's animation, and a tag above 20
	/// does nothing. The toys array needs an entry at every tag that is sent.
	/// </summary>
	public void onbuttons(int tag)
	{
		if (tag == 0) {
			toys [0].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 1) {
			toys [1].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 2) {
			toys [2].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 3) {
			toys [3].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 4) {
			toys [4].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 5) {
			toys [5].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 6) {
			toys [6].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 7) {
			toys [7].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 8) {
			toys [8].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 9) {
			toys [9].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 10) {
			toys [10].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 11) {
			toys [11].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 12) {
			toys [12].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 13) {
			toys [13].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 14) {
			toys [14].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 15) {
			toys [15].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 16) {
			toys [16].GetComponent<Animator> ().enabled = true;
		}
		if (tag == 17) {
			toys [17].GetComponent<Animator> ().enabled = true;
		}
		// Tags 18 and 19 are the two bugs in the second room. Both swap lips[0] for lips[1], and
		// whichever is found second (bugCount reaches 2) starts wait, which moves to the third
		// room.
		if (tag == 18) {
			toys [18].GetComponent<Animator> ().enabled = true;
			toys [18].GetComponent<Button> ().enabled = false;
			bug [0].GetComponent<Animator> ().enabled = true;
			lips [0].SetActive (false);
			lips [1].SetActive (true);
			bugCount++;
			if (bugCount == 2) 
			{
				StartCoroutine (wait ());
			}
		}
		if (tag == 19) {
			toys [19].GetComponent<Animator> ().enabled = true;
			toys [19].GetComponent<Button> ().enabled = false;
			bug [1].GetComponent<Animator> ().enabled = true;
			lips [0].SetActive (false);
			lips [1].SetActive (true);
			bugCount++;
			if (bugCount == 2) 
			{
				StartCoroutine (wait ());
			}
		}
		// The bug in the third room. wait1 starts only when this tap is the third counted find,
		// for example 18 then 19 (count 2) then 20 (count 3).
		if (tag == 20) {
			toys [20].GetComponent<Animator> ().enabled = true;
			toys [20].GetComponent<Button> ().enabled = false;
			bug [2].GetComponent<Animator> ().enabled = true;
			lips [2].SetActive (false);
			lips [3].SetActive (true);
			bugCount++;
			if (bugCount == 3) 
			{
				StartCoroutine (wait1 ());
			}
		}
	}
	/// <summary>
	/// Leaves the second room for the third 5 seconds after the second bug is found.
	/// </summary>
	IEnumerator wait()
	{
		
		yield return new WaitForSeconds (5.0f);


		rooms [1].SetActive (false);
		rooms [2].SetActive (true);

	}
	/// <summary>
	/// Hides the third room 4 seconds after the last bug is found, shows lastScene for 5 seconds,
	/// then records completion and loads Selection.
	/// </summary>
	IEnumerator wait1()
	{

		yield return new WaitForSeconds (4.0f);


		rooms [2].SetActive (false);
		lastScene.SetActive (true);
		yield return new WaitForSeconds (5.0f);
		PlayerPrefs.SetInt ("SleepingScene", 1);
		SceneManager.LoadScene ("Selection");
	}
}
