/*
 * Plays a friendship story as a chain of timed stages that are swapped in and out with SetActive.
 * The doorbell becomes tappable after five seconds, and the bell tap moves the scene indoors. The
 * door tap starts a dialogue, which ends in the cookie scene, followed by the oven, decoration,
 * playing, repairing and final views. Some stages advance from the named-button handler, and
 * others from the public methods next, playingmode and last, which are called from outside this
 * class. Both the final coroutine and the skip button set PlayerPrefs "outdoorPlay" to 1 and load
 * the selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Friendship : MonoBehaviour
{
    #region Instance
    private static Friendship _instance;

    public static Friendship Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Friendship>();
            }

            return _instance;
        }

        
    }

    #endregion////Instance

    /// <summary>
    /// These are stage roots and props. Each stage expects the one before it to have been shown, so
    /// the order of activation comes from the coroutine chain.
    /// </summary>
    public GameObject doorbell, bellpoint, door,doorOpen, outdoor, Indoor,cookieScene,ovenScene,decoreScene,
        servingScene, playingScene, repairingScene,friendship,departureScene,lastScene,closedoor,open,onbtn,baking,progress,clock,day,ovenhand, particle;

    public GameObject[] character, gossip, toy, sprinkle;

    private void Start()
    {
        Screen.SetResolution(960, 640, true);

      StartCoroutine(characterComing());
		    ConsoliAds.Instance.ShowBanner(0);
    }
    private void Update()
    {
      
    }
    public void onButtons()
    {
        // Disables the doorbell Button so a repeat tap cannot start indoor again, and swaps
        // character 0 for character 1.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "bellButton")
        {
            bellpoint.SetActive(false);
            doorbell.GetComponent<Button>().enabled = false;
            character[0].SetActive(false);
            character[1].SetActive(true);
            StartCoroutine(indoor());
        }
        // Starts the welcome dialogue. The door's Button only becomes enabled through opendoor,
        // after the move indoors.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "closedoorButton")
        {
            bellpoint.SetActive(false);
            doorOpen.SetActive(true);
            door.SetActive(false);
            StartCoroutine(welcome());
        }
        // Turns the oven on by enabling the baking and progress animators. waitforbake then moves
        // to decoration 6 plus 2 seconds later.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "powerButton")
        {
            onbtn.SetActive(true);

            ovenhand.SetActive(false);
            baking.GetComponent<Animator>().enabled = true;
            progress.GetComponent<Animator>().enabled = true;
            progress.SetActive(true);
            StartCoroutine(waitforbake());

        }



        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "homeButton")
        {
            SceneManager.LoadScene("MainView");
			ConsoliAds.Instance.ShowInterstitial(2);
		}
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name == "skipSceneButton")
        {
            PlayerPrefs.SetInt("outdoorPlay", 1);
            SceneManager.LoadScene("Selection");
			ConsoliAds.Instance.ShowInterstitial(2);
        }
    }


    IEnumerator characterComing()
    {
        yield return new WaitForSeconds(5);
        doorbell.GetComponent<Button>().enabled = true;
        bellpoint.SetActive(true);
    }


    /// <summary>
    /// Runs the playing stage over about 12 seconds (2, 5, 2 and 3). Characters 3 to 6 and the two
    /// toys are swapped in turn before the repairing stage replaces it. Using index 6 needs
    /// character to hold at least seven entries.
    /// </summary>
    IEnumerator playMode()
    {
        yield return new WaitForSeconds(2);
        character[3].SetActive(true);
        yield return new WaitForSeconds(5);
        character[2].transform.GetChild(0).gameObject.SetActive(false);
        character[2].transform.GetChild(1).gameObject.SetActive(true);
        character[3].SetActive(false);
        character[4].SetActive(true);
        toy[0].SetActive(false);
        toy[1].SetActive(true);
        yield return new WaitForSeconds(2);
        character[4].SetActive(false);
        character[2].SetActive(false);
        character[5].SetActive(true);
        character[6].SetActive(true);

        yield return new WaitForSeconds(3);

        playingScene.SetActive(false);
        repairingScene.SetActive(true);

    }

    /// <summary>
    /// Moves from outside to inside after 3 seconds and then chains opendoor. That enables the door
    /// Button 5 seconds later, which is 8 seconds after the bell tap.
    /// </summary>
    IEnumerator indoor()
    {  
        yield return new WaitForSeconds(3);
        outdoor.SetActive(false);
        Indoor.SetActive(true);
        StartCoroutine(opendoor());
    }
    IEnumerator opendoor()
    {

        yield return new WaitForSeconds(5);
        door.GetComponent<Button>().enabled = true;
        bellpoint.SetActive(true);
    }

    /// <summary>
    /// Shows dialogue bubbles 0, 1 and 6 three seconds apart. After one more three-second pause it
    /// swaps indoor for the cookie scene. gossip needs at least seven entries.
    /// </summary>
    IEnumerator welcome()
    {
        yield return new WaitForSeconds(1);
        gossip[0].SetActive(true);
        yield return new WaitForSeconds(3);
        gossip[0].SetActive(false);
        gossip[1].SetActive(true);
        
        yield return new WaitForSeconds(3);
        gossip[1].SetActive(false);
        gossip[6].SetActive(true);

        yield return new WaitForSeconds(3);
        gossip[6].SetActive(false);
        yield return new WaitForSeconds(3);
        Indoor.SetActive(false);
        cookieScene.SetActive(true);


    }
    public void last()
    {
        StartCoroutine(end());
    }
    IEnumerator end()
    {

        yield return new WaitForSeconds(0);
        lastScene.SetActive(true);
        repairingScene.SetActive(false);
        yield return new WaitForSeconds(5);
        // The flag is stored before LoadScene, so it is in place when the selection scene loads.
        PlayerPrefs.SetInt("outdoorPlay", 1);
        SceneManager.LoadScene("Selection");
    }
	/// <summary>
	/// next and playingmode only start their coroutines and do not check which stage is currently
	/// active.
	/// </summary>
	public void next()
	{
		StartCoroutine(waitforwhile());
	}
    public void playingmode()
    {
        StartCoroutine(playMode());
    }
	IEnumerator waitforwhile()
	{
		yield return new WaitForSeconds(1);
		cookieScene.SetActive(false);
		ovenScene.SetActive(true);
	
	}

    IEnumerator waitforbake()
    {
        yield return new WaitForSeconds(6);
        particle.SetActive(true);
        yield return new WaitForSeconds(2);
        decoreScene.SetActive(true);
        ovenScene.SetActive(false);
    }
}
