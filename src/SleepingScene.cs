/*
 * Runs a timed bedtime scene. gossip() plays popups and swaps Leo and Bella pose objects for 18 s,
 * then enables the sofa, plant and cupboard buttons. Leo moves through stages leo[3]…leo[8]. A tap
 * on sofa, then plant, then cupboard advances one stage each, and only when the current stage's
 * third child is active. Each advance runs a Bella reaction coroutine, and the third one switches
 * to subscene[1]. There, the cap opens the lid and arms the spoon, the feeder starts mixing, and
 * suck() ends the scene back at Selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SleepingScene : MonoBehaviour
{
    public GameObject[] popup;
    public GameObject[] subscene;
    public GameObject[] leo;
    public GameObject[] bella;
    public GameObject[] Feedr;

    public GameObject lid;
    public GameObject point;
    public GameObject spoon;

    public GameObject mixing;
    public GameObject sucker;
    public GameObject Hand;

    public GameObject sofa;
    public GameObject cupboard;
    public GameObject plant;

    public RectTransform sofaEndpoint;
    public RectTransform cupboardEndpoint;
    public RectTransform plantEndpoint;

    public RectTransform sofaStartpoint;
    public RectTransform cupboardStartpoint;
    public RectTransform plantStartpoint;



    private static SleepingScene _instance;

    /// <summary>
    /// Finds the scene object with FindObjectOfType on first access and caches it. It stays null
    /// while no SleepingScene exists.
    /// </summary>
    public static SleepingScene Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SleepingScene>();
            }
            return _instance;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(gossip());

        ConsoliAds.Instance.ShowBanner(0);
    }

    // Update is called once per frame
    void Update()
    {
    }
   /// <summary>
   /// Tweens obj to the target's world x and y over time seconds with the given easing. Z is not
   /// passed in the hashtable.
   /// </summary>
   void MoveAction(GameObject obj, RectTransform pos, float time, iTween.EaseType actionType)
    {


        Hashtable hash = new Hashtable();
        hash.Add("x", pos.position.x);
        hash.Add("y", pos.position.y);
        hash.Add("time", time);
        hash.Add("easetype", actionType);
        iTween.MoveTo(obj, hash);

    }

    public void onbtns()
    {
        GameObject currentelement = EventSystem.current.currentSelectedGameObject;

        // The sofa slides out for 0.3 s and wait() slides it back after 1 s on every tap. Leo
        // advances from stage 3 to 4 only if child 2 of leo[3] is active.
        if (currentelement.name == "sofa")
        {
            MoveAction(sofa, sofaEndpoint, 0.3f, iTween.EaseType.linear);
            
            if (leo[3].transform.GetChild(2).gameObject.activeInHierarchy)
            {
                leo[4].SetActive(true);
                leo[3].SetActive(false);

                StartCoroutine(bellahappy());
            }
            StartCoroutine(wait());
        }
        // Checks leo[5], which only bellahappy() activates, so the plant can only advance Leo
        // after the sofa step has played out.
        if (currentelement.name == "plant")
        {
            MoveAction(plant, plantEndpoint, 0.3f, iTween.EaseType.linear);

            if (leo[5].transform.GetChild(2).gameObject.activeInHierarchy)
            {
                leo[6].SetActive(true);
                leo[5].SetActive(false);

                StartCoroutine(bellahappy1());
            }

            StartCoroutine(wait1());
        }
        // Checks leo[7], which only bellahappy1() activates, so the cupboard step depends on the
        // plant step.
        if (currentelement.name == "cupboard")
        {
            MoveAction(cupboard, cupboardEndpoint, 0.3f, iTween.EaseType.linear);

            if (leo[7].transform.GetChild(2).gameObject.activeInHierarchy)
            {
                leo[8].SetActive(true);
                leo[7].SetActive(false);

                StartCoroutine(bellahappy2());
            }
            StartCoroutine(wait2());
        }

        // Starts the lid animation and hides the pointer. The spoon's ApplicatorListener is
        // enabled 2 s later by lidopenwait().
        if (currentelement.name == "cap")
        {
            lid.GetComponent<Animator>().enabled = true;
            point.SetActive(false);

            StartCoroutine(lidopenwait());
        }

        // Hides seven feeder parts, so Feedr needs at least seven elements, then shows the mixing
        // object and starts the mixing sequence.
        if(currentelement.name == "feedr")
        {
            Feedr[0].SetActive(false);
            Feedr[1].SetActive(false);
            Feedr[2].SetActive(false);
            Feedr[3].SetActive(false);
            Feedr[4].SetActive(false);
            Feedr[5].SetActive(false);
            Feedr[6].SetActive(false);
            mixing.SetActive(true);

            StartCoroutine(waitformixing());
        }
        if (currentelement.name == "homeButton")
        {
            SceneManager.LoadScene("MainView");

            ConsoliAds.Instance.ShowInterstitial(2);
        }

        if (currentelement.name == "skipSceneButton")
        {
            SceneManager.LoadScene("Selection");

            ConsoliAds.Instance.ShowInterstitial(2);
        }
    }

    /// <summary>
    /// Starts the ending only while bella[5] is active in the hierarchy.
    /// </summary>
    public void suck()
    {
        if(bella[5].activeInHierarchy == true)
        {
            StartCoroutine(last());
        }
    }

    /// <summary>
    /// Timeline from start: popup 0 shows at 1 s and hides at 5 s, Leo reaches stage 1 at 6 s and
    /// stage 2 at 12 s. Popup 1 shows at 13 s, Bella switches to pose 1 at 15 s, and popup 1 hides
    /// at 17 s. At 18 s Leo reaches stage 3 and the three furniture buttons are enabled; at 19 s
    /// Bella switches to pose 3.
    /// </summary>
    IEnumerator gossip()
    {
        yield return new WaitForSeconds(1f);
        popup[0].SetActive(true);

        yield return new WaitForSeconds(4f);
        popup[0].SetActive(false);

        yield return new WaitForSeconds(1f);
        leo[0].SetActive(false);
        leo[1].SetActive(true);

        yield return new WaitForSeconds(6f);
        leo[1].SetActive(false);
        leo[2].SetActive(true);

        yield return new WaitForSeconds(1f);
        popup[1].SetActive(true);

        yield return new WaitForSeconds(2f);
        bella[0].SetActive(false);
        bella[1].SetActive(true);


        yield return new WaitForSeconds(2f);
        popup[1].SetActive(false);

        yield return new WaitForSeconds(1f);
        leo[2].SetActive(false);
        leo[3].SetActive(true);

        sofa.GetComponent<Button>().enabled = true;
        plant.GetComponent<Button>().enabled = true;
        cupboard.GetComponent<Button>().enabled = true;

        yield return new WaitForSeconds(1f);
        bella[1].SetActive(false);
        bella[3].SetActive(true);


    }
    /// <summary>
    /// One second after the sofa tap Bella switches to pose 2, 3 s later to pose 1, and 1 s after
    /// that Leo moves to stage 5. After one more second Bella returns to pose 3, 6 s in all.
    /// </summary>
    IEnumerator bellahappy()
    {
        yield return new WaitForSeconds(1f);

        bella[2].SetActive(true);
        bella[3].SetActive(false);

        yield return new WaitForSeconds(3f);
        bella[2].SetActive(false);
        bella[1].SetActive(true);

        yield return new WaitForSeconds(1f);
        leo[4].SetActive(false);
        leo[5].SetActive(true);

        yield return new WaitForSeconds(1f);

        bella[3].SetActive(true);
        bella[1].SetActive(false);
    }

    /// <summary>
    /// Same timing as bellahappy() but moves Leo from stage 6 to stage 7.
    /// </summary>
    IEnumerator bellahappy1()
    {
        yield return new WaitForSeconds(1f);

        bella[2].SetActive(true);
        bella[3].SetActive(false);

        yield return new WaitForSeconds(3f);
        bella[2].SetActive(false);
        bella[1].SetActive(true);

        yield return new WaitForSeconds(1f);
        leo[6].SetActive(false);
        leo[7].SetActive(true);

        yield return new WaitForSeconds(1f);

        bella[3].SetActive(true);
        bella[1].SetActive(false);
    }

    /// <summary>
    /// Unlike the first two reactions, Bella stays in pose 1. Popup 2 shows for 4 s, then subscene
    /// 0 gives way to subscene 1, 9 s after the cupboard tap.
    /// </summary>
    IEnumerator bellahappy2()
    {
        yield return new WaitForSeconds(1f);

        bella[2].SetActive(true);
        bella[3].SetActive(false);

        yield return new WaitForSeconds(3f);
        bella[2].SetActive(false);
        bella[1].SetActive(true);

        popup[2].SetActive(true);

        yield return new WaitForSeconds(4f);
        popup[2].SetActive(false);

        yield return new WaitForSeconds(1f);
        subscene[0].SetActive(false);
        subscene[1].SetActive(true);
    }
    /// <summary>
    /// Returns the sofa to its start point 1 s after it was pushed out; wait1 and wait2 do the same
    /// for the plant and cupboard.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        MoveAction(sofa, sofaStartpoint, 0.3f, iTween.EaseType.linear);
    }
    IEnumerator wait1()
    {
        yield return new WaitForSeconds(1f);
        MoveAction(plant, plantStartpoint, 0.3f, iTween.EaseType.linear);
    }
    IEnumerator wait2()
    {
        yield return new WaitForSeconds(1f);
        MoveAction(cupboard, cupboardStartpoint, 0.3f, iTween.EaseType.linear);
    }

    /// <summary>
    /// The 2 s delay matches the lid animation started on the cap tap before the spoon's
    /// ApplicatorListener is enabled.
    /// </summary>
    IEnumerator lidopenwait()
    {
        yield return new WaitForSeconds(2f);

        spoon.GetComponent<ApplicatorListener>().enabled = true;
    }

    /// <summary>
    /// After 3 s it returns to subscene 0, sets Bella to pose 4 and Leo from stage 8 to 9. Bella
    /// goes to pose 2 at 8 s and pose 1 at 11 s; the sucker appears at 12 s and the hand at 13 s.
    /// </summary>
    IEnumerator waitformixing()
    {
        yield return new WaitForSeconds(3f);

        subscene[0].SetActive(true);
        subscene[1].SetActive(false);

        bella[1].SetActive(false);
        bella[4].SetActive(true);

        leo[9].SetActive(true);
        leo[8].SetActive(false);

        yield return new WaitForSeconds(5f);

        bella[4].SetActive(false);
        bella[2].SetActive(true);

        yield return new WaitForSeconds(3f);

        bella[2].SetActive(false);
        bella[1].SetActive(true);

        yield return new WaitForSeconds(1f);

        sucker.SetActive(true);

        yield return new WaitForSeconds(1f);

        Hand.SetActive(true);
    }
 

    /// <summary>
    /// Switches from subscene 0 to subscene 2 after 4 s, then loads Selection 5 s later, 9 s in
    /// all. Unlike the Sharing scene, it sets no PlayerPrefs flag.
    /// </summary>
    IEnumerator last()
    {
        yield return new WaitForSeconds(4f);

        subscene[0].SetActive(false);
        subscene[2].SetActive(true);

        yield return new WaitForSeconds(5f);

        SceneManager.LoadScene("Selection");
    }
}
