/*
 * Handles the main menu buttons. Start shows the ads, and one handler picks its action from the
 * name of the clicked UI object: play swaps the main panel for the story panel in this scene, two
 * buttons open store pages, and selection loads the Selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour {

	public GameObject main;
	public GameObject story;
	// Use this for initialization
	void Start () {
		Screen.SetResolution (960, 640, true);
		ConsoliAds.Instance.ShowInterstitial (0);
		ConsoliAds.Instance.ShowBanner (0);
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Finds the button through EventSystem.current.currentSelectedGameObject, so each button must
	/// keep the exact object name it is compared with here.
	/// </summary>
	public void onButtons()
	{
		if (EventSystem.current.currentSelectedGameObject.name=="playButton") 
		{
			story.SetActive (true);
			main.SetActive (false);
			ConsoliAds.Instance.ShowInterstitial (1);
		}
		if (EventSystem.current.currentSelectedGameObject.name=="rateUsButton") 
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.nurseryapp");
		}
		if (EventSystem.current.currentSelectedGameObject.name=="moreGameButton") 
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		if (EventSystem.current.currentSelectedGameObject.name=="selectionButton") 
		{
			SceneManager.LoadScene ("Selection");
			ConsoliAds.Instance.ShowInterstitial (1);
		}
	}
}
