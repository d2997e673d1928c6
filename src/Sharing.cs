/*
 * Runs a short sharing scene. On start it shows a banner ad and brings in two guests one second
 * apart. pouring() is meant to fire once cookies are out: it swaps the guests' poses and then
 * shows the juice glass. drinkJuice() unlocks the three juice buttons only after every biscuit is
 * gone. onButtons() dispatches taps by the selected object's name. Each juice tap plays that
 * glass's animation and bumps glassCount, and the third tap starts last(), which ends the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Sharing : MonoBehaviour
{
    public GameObject[] character;
    public GameObject[] juice;
    public GameObject[] biscuit;
    public GameObject cookies;
    public GameObject juiceglass;
    public GameObject lastScene;
    public GameObject celebration;


    /// <summary>
    /// Count of juice glasses tapped. Each juice button disables itself on tap, so each glass
    /// counts at most once and the value 3 means all three are done.
    /// </summary>
    int glassCount;


    private static Sharing _instance;

    /// <summary>
    /// Finds the scene's Sharing with FindObjectOfType on first access and caches it. It stays null
    /// while none exists, so later accesses search again.
    /// </summary>
    public static Sharing Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Sharing>();
            }
            return _instance;
        }
    }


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
        // All buttons share this handler and are told apart only by the selected object's name, so
        // these strings must match the scene object names exactly.
        GameObject currentelement = EventSystem.current.currentSelectedGameObject;

        if (currentelement.name == "Miajuice")
        {
            juice[0].GetComponent<Animator>().enabled = true;
            juice[0].GetComponent<Button>().enabled = false;

            glassCount++;
            if(glassCount == 3)
            {
                StartCoroutine(last());
            }
        }
        if (currentelement.name == "Andyjuice")
        {
            juice[1].GetComponent<Animator>().enabled = true;
            juice[1].GetComponent<Button>().enabled = false;
            glassCount++;
            if (glassCount == 3)
            {
                StartCoroutine(last());
            }
        }
        if (currentelement.name == "Leojuice")
        {
            juice[2].GetComponent<Animator>().enabled = true;
            juice[2].GetComponent<Button>().enabled = false;
            glassCount++;
            if (glassCount == 3)
            {
                StartCoroutine(last());
            }
        }

        if (currentelement.name == "homeButton")
        {
            SceneManager.LoadScene("MainView");

            ConsoliAds.Instance.ShowInterstitial(2);
        }


        // Writes the findingObject flag as 1 before going to Selection, the same step last() takes
        // when the scene finishes normally.
        if(currentelement.name == "skipSceneButton")
        {
            PlayerPrefs.SetInt("findingObject", 1);
            SceneManager.LoadScene("Selection");

            ConsoliAds.Instance.ShowInterstitial(2);

        }
    }

    public void pouring()
    {
        // Does nothing unless cookies is active in the hierarchy, so an early call starts no guest
        // animation.
        if (cookies.activeInHierarchy == true)
        {
            StartCoroutine(guestjump());
        }
    }
    public void drinkJuice()
    {
        // All six biscuit entries must be inactive, and the array needs at least six elements or
        // this throws IndexOutOfRangeException.
        if(biscuit[0].activeInHierarchy == false && biscuit[1].activeInHierarchy == false && biscuit[2].activeInHierarchy == false && biscuit[3].activeInHierarchy == false && biscuit[4].activeInHierarchy == false && biscuit[5].activeInHierarchy == false)
        {
            juice[0].GetComponent<Button>().enabled = true;
            juice[1].GetComponent<Button>().enabled = true;
            juice[2].GetComponent<Button>().enabled = true;
        }
    }

    IEnumerator waitforguest()
    {
        yield return new WaitForSeconds(1f);
        character[1].SetActive(true);

        yield return new WaitForSeconds(1f);
        character[2].SetActive(true);

    }

    /// <summary>
    /// After 2 s, characters 1 and 2 switch from child 0 to child 1. The juice glass appears 2 s
    /// later, 4 s after pouring().
    /// </summary>
    IEnumerator guestjump()
    {
        yield return new WaitForSeconds(2f);
        character[1].transform.GetChild(1).gameObject.SetActive(true);
        character[1].transform.GetChild(0).gameObject.SetActive(false);

        character[2].transform.GetChild(1).gameObject.SetActive(true);
        character[2].transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(2f);
        juiceglass.SetActive(true);
    }

    IEnumerator MiaDancing()
    {
        yield return new WaitForSeconds(3f);
        character[0].transform.GetChild(1).gameObject.SetActive(true);
        character[0].transform.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// Waits 6 s after the third glass, shows lastScene and hides celebration, then loads Selection
    /// 5 s later, 11 s in all.
    /// </summary>
    IEnumerator last()
    {
        yield return new WaitForSeconds(6f);
        lastScene.SetActive(true);
        celebration.SetActive(false);

        yield return new WaitForSeconds(5f);
        PlayerPrefs.SetInt("findingObject", 1);
        SceneManager.LoadScene("Selection");

    }


}
