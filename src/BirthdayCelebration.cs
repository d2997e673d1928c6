/*
 * Runs a timed birthday scene. Coroutines started at startup reveal the guests and then the knife.
 * Once all six cake pieces are hidden, the gift appears and the dancer changes pose, and the box
 * lid becomes tappable. After the lid is tapped, the closing view plays and the selection scene
 * loads. All buttons share one handler that branches on the selected object's name, and finishing
 * sets the PlayerPrefs key "TrainScene" to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BirthdayCelebration : MonoBehaviour
{
    #region Instance
    private static BirthdayCelebration _instance;

    /// <summary>
    /// Looks up the first instance in the loaded scene on first access and caches it. It stays null
    /// if none exists.
    /// </summary>
    public static BirthdayCelebration Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<BirthdayCelebration>();
            }

            return _instance;
        }
    }
    #endregion////Instance



    public GameObject[] character, pieces;
    public GameObject birthdaygift, plate, knife, boxhand, boxlid, lid, giftparticles, lastScene, celebration;
    // Start is called before the first frame update
    void Start()
    {

        Screen.SetResolution(960, 640, true);
        ConsoliAds.Instance.ShowBanner(0);

    StartCoroutine(waitforguest());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void onButtons()
    {
        // Each branch compares the name of the object the event system has selected, so the button
        // objects must be named exactly "lid", "homeButton" or "skipSceneButton".
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "lid")
        {
            giftparticles.SetActive(true);
            lid.SetActive(true);
            boxlid.SetActive(false);
            boxhand.SetActive(false);
            StartCoroutine(last());
        }

        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "homeButton")
        {
            SceneManager.LoadScene("MainView");
			ConsoliAds.Instance.ShowInterstitial(2);
        }
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "skipSceneButton")
        {
            PlayerPrefs.SetInt("TrainScene", 1);
            SceneManager.LoadScene("Selection");
			ConsoliAds.Instance.ShowInterstitial(2);
        }
    }

    public void giftCeremony()
    {
        // Goes on only when pieces 0 through 5 are all inactive in the hierarchy. If any piece is
        // still shown, the call does nothing, so it can be called after each piece is removed.
        if(pieces[0].activeInHierarchy==false&& pieces[1].activeInHierarchy == false && pieces[2].activeInHierarchy==false && pieces[3].activeInHierarchy==false && pieces[4].activeInHierarchy==false && pieces[5].activeInHierarchy == false )
        {
            plate.GetComponent<Animator>().enabled = true;
            birthdaygift.SetActive(true);

            StartCoroutine(MiaDancing());
        }
    }

    IEnumerator waitforguest()
    {
        yield return new WaitForSeconds(2);
        character[1].SetActive(true);
        character[2].SetActive(true);

        yield return new WaitForSeconds(2);
        knife.SetActive(true);

    }
    IEnumerator MiaDancing()
    {
        yield return new WaitForSeconds(3);
        // Shows child 1 of the first character and hides child 0, swapping between two poses under
        // the same parent.
        character[0].transform.GetChild(1).gameObject.SetActive(true);
        character[0].transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        boxhand.SetActive(true);
        // Enabling the lid's Button is what lets the "lid" branch of onButtons run.
        boxlid.GetComponent<Button>().enabled = true;
    }

    IEnumerator last()
    {
        yield return new WaitForSeconds(4);
        lastScene.SetActive(true);
        celebration.SetActive(false);
        yield return new WaitForSeconds(5);
        // The flag is written before LoadScene, so it is already stored when the selection scene
        // starts.
        PlayerPrefs.SetInt("TrainScene", 1);
        SceneManager.LoadScene("Selection");
    }
}
