using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Train scene: the rail pieces, the engine and the boxes are placed, then the train sets off,
/// turns, stops at the signals and reaches its destination, where the gift opens.
/// </summary>
public class Train : MonoBehaviour
{
    #region Instance
    private static Train _instance;

    public static Train Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Train>();
            }

            return _instance;
        }
    }
    #endregion////Instance

    public GameObject bg, trainbox, gift;
    /// <summary>
    /// ApplicatorListener stops tyre 0 to 22, so tyre needs at least 23 entries.
    /// </summary>
    public GameObject[] tyre;

    /// <summary>
    /// Counts the placed pieces; the train sets off at the ninth.
    /// </summary>
    int pieceCount;

    public void Bridgefixing()
    {
        fixing();
    }
    public void Signalfixing()
    {
        fixing();
    }
    public void underPassfixing()
    {
        fixing();
    }
    public void Bridge1fixing()
    {
        fixing();
    }
    public void Signal1fixing()
    {
        fixing();
    }
    public void underPassfixed()
    {
        fixing();
    }
    public void Enginefixing()
    {
        fixing();
    }
    public void set1boxfixing()
    {
        fixing();
    }
    public void boxfixing()
    {
        fixing();
    }

    /// <summary>
    /// At the ninth piece the tyres turn, bg scrolls in a loop and trainbox rocks; ApplicatorListener
    /// later switches these iTween components off.
    /// </summary>
    void fixing()
    {
        pieceCount++;
        if (pieceCount == 9)
        {
            foreach (GameObject t in tyre)
            {
                t.GetComponent<Animator>().enabled = true;
            }

            Hashtable bgHash = new Hashtable();
            bgHash.Add("x", bg.transform.position.x - 10f);
            bgHash.Add("time", 5f);
            bgHash.Add("easetype", iTween.EaseType.linear);
            bgHash.Add("looptype", iTween.LoopType.loop);
            iTween.MoveTo(bg, bgHash);

            Hashtable boxHash = new Hashtable();
            boxHash.Add("y", trainbox.transform.position.y + 0.1f);
            boxHash.Add("time", 0.5f);
            boxHash.Add("easetype", iTween.EaseType.linear);
            boxHash.Add("looptype", iTween.LoopType.pingPong);
            iTween.MoveTo(trainbox, boxHash);
        }
    }

    /// <summary>
    /// The caller has halted the background; the train turns half a turn about y.
    /// </summary>
    public void trainRotation()
    {
        trainbox.transform.eulerAngles = new Vector3(0, 180, 0);
    }

    /// <summary>
    /// The caller has stopped the tyres; Selection loads 5 s later.
    /// </summary>
    public void destination()
    {
        StartCoroutine(last());
    }

    IEnumerator last()
    {
        yield return new WaitForSeconds(5);
        // Marks the next scene, Sharing, as open, as every scene's ending does.
        PlayerPrefs.SetInt("Sharing", 1);
        SceneManager.LoadScene("Selection");
    }
}
