/*
 * Runs a carrot-picking, juicing and drinking sequence. There are two parallel tracks of three
 * carrots, indices 0–2 and 3–5, and each carrot is unlocked in turn. Tapping a carrot plays its
 * animation, disables its button and starts a coroutine. That coroutine changes the track's
 * character pose and enables the next carrot four seconds later. Once all six are counted,
 * nextApproach switches sub-scenes. cutting then moves on to the juicer while the carrot piece is
 * visible, and the power button leads through drinking to the selection scene, with PlayerPrefs
 * "RoomCleaning" set to 1. Sub-scenes 0 to 4 are shown in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Gardening : MonoBehaviour
{
    #region Instance
    private static Gardening _instance;

    /// <summary>
    /// Finds and caches the first Gardening in the scene on first access. It returns null if none
    /// is present.
    /// </summary>
    public static Gardening Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Gardening>();
            }

            return _instance;
        }
    }
    #endregion////Instance

    public GameObject[] carrot,character,subScene;
    public GameObject carrotpiece, powerbtn,onbtn, juice, machine;
    public GameObject[] poiter;
    /// <summary>
    /// Counts carrots picked; each carrot's button is disabled once tapped, and the picking
    /// sub-scene advances only when this reaches 6 on a carrot3 or carrot6 tap.
    /// </summary>
    int carrotCount;
    // Start is called before the first frame update
    void Start()
    {
        Screen.SetResolution(960, 640, true);
        ConsoliAds.Instance.ShowBanner(0);
			StartCoroutine(firstAttempt());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// One handler serves every button. The if blocks are not chained with else, so each one
    /// compares the selected object's name on its own.
    /// </summary>
    public void onbuttons()
    {

        
        if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "carrot1")
        {
            // Carrot 1 belongs to the track of character 0 and pointer 1. The carrot's first child
            // holds its Button, which is disabled here so the same carrot cannot be counted twice.
            carrot[0].GetComponent<Animator>().enabled = true;
            carrot[0].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = false;
            carrotCount++;
            StartCoroutine(secondAttemptAbigail());
            poiter[1].SetActive(false);
        }
        // Carrot 4 starts the second track, which is driven by character 1 and pointer 0.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "carrot4")
        {
            carrot[3].GetComponent<Animator>().enabled = true;
            carrot[3].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = false;
            carrotCount++;
              StartCoroutine(secondAttemptLeo());
            poiter[0].SetActive(false);
        }

        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "carrot2")
        {
            carrot[1].GetComponent<Animator>().enabled = true;
            carrot[1].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = false;
            carrotCount++;
            StartCoroutine(thirdAttemptAbigail());

        }
        if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "carrot5")
        {
            carrot[4].GetComponent<Animator>().enabled = true;
            carrot[4].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = false;
           // Here the coroutine starts before the increment. The order makes no difference because
           // thirdAttemptLeo does not read carrotCount.
           StartCoroutine(thirdAttemptLeo());
            carrotCount++;
        }

           if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "carrot3")
        {
            carrot[2].GetComponent<Animator>().enabled = true;
            carrot[2].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = false;
            carrotCount++;
            // Only the last carrot of each track checks the count; whichever of carrot3 and
            // carrot6 is tapped second sees 6 once the other five are counted.
            if (carrotCount == 6)
            {
                StartCoroutine(nextApproach());
            }
        }
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "carrot6")
        {
            carrot[5].GetComponent<Animator>().enabled = true;
            carrot[5].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = false;
       
            carrotCount++;
            if(carrotCount == 6)
            {
                StartCoroutine(nextApproach());
            }
        }
        // Hides the power button and shows the on state and the juice. It then runs the machine
        // animator and schedules the drinking stage.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "powerButton")
        {
            powerbtn.SetActive(false);
            onbtn.SetActive(true);
            juice.SetActive(true);
            machine.GetComponent<Animator>().enabled = true;
            StartCoroutine(drinking());
			
        }


        // The home button returns to MainView. The skip button also marks RoomCleaning as done
        // before loading Selection.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "homeButton")
        {
            SceneManager.LoadScene("MainView");
			ConsoliAds.Instance.ShowInterstitial(3);
		}
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "skipSceneButton")
        {
            PlayerPrefs.SetInt("RoomCleaning", 1);
            SceneManager.LoadScene("Selection");
			ConsoliAds.Instance.ShowInterstitial(3);
		}

    }

    /// <summary>
    /// Goes on only while carrotpiece is active in the hierarchy, and ignores the call otherwise.
    /// Each call that passes starts another juicer coroutine.
    /// </summary>
    public void cutting()
    {
        if (carrotpiece.activeInHierarchy == true)
        {
            StartCoroutine(juicer());
        }
    }

    /// <summary>
    /// After 5 seconds, unlocks the first carrot of each track (indices 0 and 3) and shows both
    /// pointers.
    /// </summary>
    IEnumerator firstAttempt()
    {
        yield return new WaitForSeconds(5);
        carrot[0].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = true;
        carrot[3].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = true;
        poiter[0].SetActive(true);
        poiter[1].SetActive(true);
    }

    /// <summary>
    /// Two seconds after carrot 1 is tapped, character 0 changes from pose child 0 to child 1. Four
    /// seconds after that, carrot 2 unlocks, so each step waits six seconds before the next tap is
    /// possible.
    /// </summary>
    IEnumerator secondAttemptAbigail()
    {
        yield return new WaitForSeconds(2);

        character[0].transform.GetChild(0).gameObject.SetActive(false);
        character[0].transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        carrot[1].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = true;
    }
    IEnumerator secondAttemptLeo()
    {
        yield return new WaitForSeconds(2);

        character[1].transform.GetChild(0).gameObject.SetActive(false);
        character[1].transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        carrot[4].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = true;
    }
    /// <summary>
    /// Repeats the pattern one step on: pose child 1 gives way to child 2, and then carrot 3
    /// unlocks. Its tap may be the one that brings the count to six.
    /// </summary>
    IEnumerator thirdAttemptAbigail()
    {
        yield return new WaitForSeconds(2);

        character[0].transform.GetChild(1).gameObject.SetActive(false);
        character[0].transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        carrot[2].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = true;
    }
    IEnumerator thirdAttemptLeo()
    {
        yield return new WaitForSeconds(2);

        character[1].transform.GetChild(1).gameObject.SetActive(false);
        character[1].transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        carrot[5].transform.GetChild(0).gameObject.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Three seconds after the sixth carrot, hides the picking sub-scene 0 and shows sub-scene 1.
    /// </summary>
    IEnumerator nextApproach()
    {
        yield return new WaitForSeconds(3);
        subScene[0].SetActive(false);
        subScene[1].SetActive(true);
    }

    /// <summary>
    /// After 3 seconds, replaces sub-scene 1 with sub-scene 2. After 2 more seconds it enables the
    /// power button and shows that button's first child.
    /// </summary>
    IEnumerator juicer()
    {
        yield return new WaitForSeconds(3);
        subScene[1].SetActive(false);
        subScene[2].SetActive(true);
        yield return new WaitForSeconds(2);
        powerbtn.GetComponent<Button>().enabled = true;
        powerbtn.transform.GetChild(0).gameObject.SetActive(true);

    }

    /// <summary>
    /// Waits 4 seconds, then shows sub-scene 3 and then sub-scene 4 for 5 seconds each, 14 seconds
    /// in all. It then stores the flag and loads Selection.
    /// </summary>
    IEnumerator drinking()
    {
        yield return new WaitForSeconds(4);
        subScene[2].SetActive(false);
        subScene[3].SetActive(true);
        yield return new WaitForSeconds(5);
        subScene[3].SetActive(false);
        subScene[4].SetActive(true);
        yield return new WaitForSeconds(5);
        
                

        PlayerPrefs.SetInt("RoomCleaning", 1);
        SceneManager.LoadScene("Selection");

    }

	
}
