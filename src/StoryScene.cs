/*
 * Plays a timed intro cutscene by switching scene objects on and off on a fixed schedule, then
 * loads the "Selection" scene. Start sets a fullscreen resolution, launches the playing coroutine
 * and shows a banner ad. playing shows the gossip entries one at a time and swaps the character
 * objects, then hands off to Loading. skip goes straight to Loading and also shows an interstitial
 * ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class StoryScene : MonoBehaviour
{
    public GameObject play;
    public GameObject ballfalling;
    public GameObject waving;
    public GameObject Mia;
    public GameObject Abigail;
    public GameObject mia;
    public GameObject abigail;
    public GameObject front;
    public GameObject jump;
    public GameObject loading;
    public GameObject background;
    /// <summary>
    /// Needs at least eight entries, because playing uses indexes 0 through 7.
    /// </summary>
    public GameObject[] gossip;
    void Start()
    {
        Screen.SetResolution(960, 640, true);
        StartCoroutine(playing());
        ConsoliAds.Instance.ShowBanner(0);
    }
    void Update()
    {
    }
    /// <summary>
    /// The waits add up to 74 seconds, so without skip the scene changes about 79 seconds after
    /// Start, once Loading's 5 seconds are added.
    /// </summary>
    IEnumerator playing()
    {
        yield return new WaitForSeconds(5);
        play.SetActive(false);
        ballfalling.SetActive(true);
        yield return new WaitForSeconds(7);
        gossip[0].SetActive(true);
        yield return new WaitForSeconds(5);
        gossip[0].SetActive(false);
        gossip[1].SetActive(true);
        yield return new WaitForSeconds(5);
        gossip[1].SetActive(false);
        gossip[2].SetActive(true);
        Mia.SetActive(true);
        Abigail.SetActive(true);
        yield return new WaitForSeconds(5);
        gossip[2].SetActive(false);
        gossip[3].SetActive(true);
        yield return new WaitForSeconds(5);
        gossip[3].SetActive(false);
        yield return new WaitForSeconds(1);
        // The Animators are enabled here, after a one-second pause with no gossip shown, so the
        // two characters animate only from this point on.
        Mia.GetComponent<Animator>().enabled = true;
        Abigail.GetComponent<Animator>().enabled = true;
        waving.SetActive(true);
        ballfalling.SetActive(false);
        yield return new WaitForSeconds(5);
        waving.SetActive(false);
        front.SetActive(true);
        yield return new WaitForSeconds(3);
        gossip[4].SetActive(true);
        yield return new WaitForSeconds(8);
        gossip[4].SetActive(false);
        gossip[5].SetActive(true);
        yield return new WaitForSeconds(10);
        gossip[5].SetActive(false);
        gossip[6].SetActive(true);
        yield return new WaitForSeconds(6);
        gossip[6].SetActive(false);
        gossip[7].SetActive(true);
        // Swaps the Mia/Abigail pair for the mia/abigail pair in the same frame, so only one pair
        // is visible at a time.
        mia.SetActive(true);
        abigail.SetActive(true);
        Mia.SetActive(false);
        Abigail.SetActive(false);
        yield return new WaitForSeconds(4);
        gossip[7].SetActive(false);
        yield return new WaitForSeconds(1);
        jump.SetActive(true);
        mia.SetActive(false);
        front.SetActive(false);
        yield return new WaitForSeconds(2);
        // Hides only the first two children of jump. jump itself stays active while front returns.
        jump.transform.GetChild(0).gameObject.SetActive(false);
        jump.transform.GetChild(1).gameObject.SetActive(false);
        front.SetActive(true);
        yield return new WaitForSeconds(2);
        StartCoroutine(Loading());
        loading.SetActive(true);
    }
    IEnumerator Loading()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene("Selection");
    }
    /// <summary>
    /// Shows loading and hides background at once. The scene changes five seconds later through
    /// Loading.
    /// </summary>
    public void skip()
    {
        loading.SetActive(true);
        background.SetActive(false);
        StartCoroutine(Loading());
        ConsoliAds.Instance.ShowInterstitial(2);
    }
}
