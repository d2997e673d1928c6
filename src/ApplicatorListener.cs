/****************************************************************************
Class Name   : ApplicatorListener
Description  : script for all applicators when drag and collide with respective object.
******************************************************************************/

using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A drag-and-drop item for a UI scene. The pointer drag callbacks move the item with the mouse and
/// put it back where the drag began. OnCollisionEnter2D picks a scripted reaction from this
/// object's name or tag and the other object's name. Each reaction toggles the inspector-assigned
/// obj to obj3, counts repeated hits, spawns particle prefabs, starts timed coroutines, or calls
/// the static Instance of a scene class such as Train or Friendship. The same component sits on
/// many items, so the meaning of obj to obj3 differs from item to item.
/// </summary>
public class ApplicatorListener : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// UnityEvent lists of the same type as a Button's onClick, filled in the inspector.
    /// </summary>
    public Button.ButtonClickedEvent OnEnterCollider;
    public Button.ButtonClickedEvent OnExitCollider;
    public Button.ButtonClickedEvent OnStayingCollider;
    public Button.ButtonClickedEvent OnBeginDragEnabled;
    public Button.ButtonClickedEvent OnDragEnabled;
    public Button.ButtonClickedEvent OnEndDragEnabled;

    /// <summary>
    /// While this is true, OnDrag neither moves the item nor hides Hand.
    /// </summary>
    bool Collided;
    /// <summary>
    /// Counts the waterCleaner's hits on water. Every second hit lowers the water's alpha, and the
    /// eighth clears the water and sets this back to 0.
    /// </summary>
    int Count = 0;
    /// <summary>
    /// Counts the towel's hits on dirt. It is not reset here, so the thresholds 5, 10, 15 and 20
    /// each fire once per component.
    /// </summary>
    int dirtCount = 0;
    /// <summary>
    /// Both knife branches add to this one counter, so hits on leaveCollider and on
    /// carrotCutCollider build the same total.
    /// </summary>
    int knifeCount = 0;
    /// <summary>
    /// Cached in Start and read by OnDrag, so a drag relies on Start having run on this component.
    /// </summary>
    RectTransform rectTransform;
    Vector3 startPosition;
    Vector3 startRotation;
    /// <summary>
    /// The anchoredPosition captured when a drag begins. OnEndDrag writes it back, which is what
    /// snaps a dropped item home.
    /// </summary>
    Vector2 anchorPos;

    /// <summary>
    /// Hidden as soon as a drag moves the item.
    /// </summary>
    public GameObject Hand;

    /// <summary>
    /// Inspector references whose role depends on which collision or drag branch this item's name
    /// selects. Each branch needs the ones it touches to be assigned.
    /// </summary>
    public GameObject obj, obj1, obj2, obj3;

    // Use this for initialization
    void Start()
    {
        // Caches the RectTransform on the first frame. startPosition keeps the local position and
        // startRotation the world Euler angles as they were then.
        rectTransform = this.gameObject.GetComponent<RectTransform>();
        startPosition = rectTransform.localPosition;
        startRotation = rectTransform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
    }

    
    /// <summary>
    /// Spawns a copy of the prefab part at a fixed world point with no rotation. The Vector2
    /// converts to a Vector3 with z 0, and the copy is not stored by this class.
    /// </summary>
    private void showparticle(GameObject part, Vector2 point)
    {
        GameObject.Instantiate(part, point, Quaternion.identity);

    }


    /// <summary>
    /// Every drag starts by forcing scale 1 and recording the start position. The name checks then
    /// give some items their own scale and swap which child of obj, obj1 or obj2 is shown;
    /// OnEndDrag undoes each swap.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Scale is reset first so that an item whose name matches none of the checks below ends up
        // at 1, 1, 1.
        this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        anchorPos = GetComponent<RectTransform>().anchoredPosition;

        // The name checks are separate if statements, but a name can equal only one of the
        // strings, so at most one branch runs. Each branch captures anchoredPosition again, which
        // gives the same value as the line above.
        if (this.gameObject.name == "bed")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.176852f, 0.176852f, 0.176852f);
            anchorPos = GetComponent<RectTransform>().anchoredPosition;
        }
        if (this.gameObject.name == "table")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.4615625f, 0.4615625f, 0.4615625f);
            anchorPos = GetComponent<RectTransform>().anchoredPosition;
        }
        if (this.gameObject.name == "cookie")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.8302937f, 0.8302937f, 0.8302937f);
            anchorPos = GetComponent<RectTransform>().anchoredPosition;
            // While the cookie is dragged, obj2 shows child 1 instead of child 0. OnEndDrag and
            // the cookie-on-lips collision both swap them back.
            obj2.transform.GetChild(0).gameObject.SetActive(false);
            obj2.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (this.gameObject.name == "cake")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            anchorPos = GetComponent<RectTransform>().anchoredPosition;
            // The cake and biscuit branches swap the same pair of children on all three of obj,
            // obj1 and obj2.
            obj.transform.GetChild(0).gameObject.SetActive(false);
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj1.transform.GetChild(0).gameObject.SetActive(false);
            obj1.transform.GetChild(1).gameObject.SetActive(true);
            obj2.transform.GetChild(0).gameObject.SetActive(false);
            obj2.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (this.gameObject.name == "biscuit")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            anchorPos = GetComponent<RectTransform>().anchoredPosition;
            obj.transform.GetChild(0).gameObject.SetActive(false);
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj1.transform.GetChild(0).gameObject.SetActive(false);
            obj1.transform.GetChild(1).gameObject.SetActive(true);
            obj2.transform.GetChild(0).gameObject.SetActive(false);
            obj2.transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Restores the scale and puts the item back at the anchoredPosition captured in OnBeginDrag,
    /// so an item that is still active after a drop returns to where it was picked up. The named
    /// branches then reverse the child swaps made when the drag began.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        GetComponent<RectTransform>().anchoredPosition = anchorPos;
        if (this.gameObject.name == "bed")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.176852f, 0.176852f, 0.176852f);
            GetComponent<RectTransform>().anchoredPosition = anchorPos;
        }
        if (this.gameObject.name == "table")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.4615625f, 0.4615625f, 0.4615625f);
            GetComponent<RectTransform>().anchoredPosition = anchorPos;
        }
        if (this.gameObject.name == "cookie")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.8302937f, 0.8302937f, 0.8302937f);
            GetComponent<RectTransform>().anchoredPosition = anchorPos;
            // This is the reverse of the OnBeginDrag step: child 1 is hidden and child 0 is shown
            // again.
            obj2.transform.GetChild(1).gameObject.SetActive(false);
            obj2.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (this.gameObject.name == "cake")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            GetComponent<RectTransform>().anchoredPosition = anchorPos;
            obj.transform.GetChild(1).gameObject.SetActive(false);
            obj.transform.GetChild(0).gameObject.SetActive(true);
            obj1.transform.GetChild(1).gameObject.SetActive(false);
            obj1.transform.GetChild(0).gameObject.SetActive(true);
            obj2.transform.GetChild(1).gameObject.SetActive(false);
            obj2.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (this.gameObject.name == "biscuit")
        {
            this.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            GetComponent<RectTransform>().anchoredPosition = anchorPos;
            obj.transform.GetChild(1).gameObject.SetActive(false);
            obj.transform.GetChild(0).gameObject.SetActive(true);
            obj1.transform.GetChild(1).gameObject.SetActive(false);
            obj1.transform.GetChild(0).gameObject.SetActive(true);
            obj2.transform.GetChild(1).gameObject.SetActive(false);
            obj2.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    

    /// <summary>
    /// Follows the mouse through Input.mousePosition rather than eventData, and only while Collided
    /// is false.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {

        if (!Collided)
        {
            // Hides the Hand object on every drag frame that moves the item.
            Hand.SetActive(false);

            // The camera converts the screen point to world space. The next line then forces z to
            // 0, so the item stays on the z = 0 plane whatever depth the conversion returns.
            rectTransform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            rectTransform.position = new Vector3(rectTransform.position.x, rectTransform.position.y, 0f);

        }

    }
    /// <summary>
    /// Starts an iTween scale of obj toward scaleLevel on x and y, with z set to 0. Speed, time,
    /// loop type and ease type are passed through a Hashtable of iTween's named arguments.
    /// </summary>
    void ScaleToFunction(GameObject obj, float speed, float time, float scaleLevel, iTween.EaseType easeType, iTween.LoopType loopType)
    {
        Hashtable temphash = new Hashtable();
        temphash.Add("scale", new Vector3(scaleLevel, scaleLevel, 0));
        temphash.Add("speed", speed);
        temphash.Add("looptype", loopType);
        temphash.Add("easetype", easeType);
        temphash.Add("time", time);
        iTween.ScaleTo(obj, temphash);
    }
    /// <summary>
    /// Starts an iTween move of obj to the world x and y of pos over the given time. No z key is
    /// passed.
    /// </summary>
    void MoveAction(GameObject obj, RectTransform pos, float time, iTween.EaseType actionType)
    {
        Hashtable tempHash = new Hashtable();
        tempHash.Add("x", pos.position.x);
        tempHash.Add("y", pos.position.y);
        tempHash.Add("time", time);
        tempHash.Add("easetype", actionType);
        iTween.MoveTo(obj, tempHash);
    }
    

    /// <summary>
    /// Unity sends this only when both objects have non-trigger 2D colliders and at least one has a
    /// Rigidbody2D. The checks below run in order and none returns early, so every branch whose
    /// name or tag test holds for this contact runs. Each pair of names drives one scripted step of
    /// a scene.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {

        // Dirt items are matched by tag rather than name, so any number of differently named
        // objects share this branch.
        if (this.gameObject.tag == "dirt" && collision.gameObject.name == "bin")
        {
            // The dropped item is removed and obj is shown in its place. The particle prefab obj3
            // spawns at a fixed world point, not at the contact point.
            this.gameObject.SetActive(false);
            obj.SetActive(true);

            showparticle(obj3, new Vector2(-5.49f, -26f));

            // The bin's Animator starts, and obj1 and obj2 appear, only once the bin's first six
            // children are all active in the hierarchy. The bin therefore needs at least six
            // children for GetChild to succeed.
            if (collision.transform.GetChild(0).gameObject.activeInHierarchy && collision.transform.GetChild(1).gameObject.activeInHierarchy && collision.transform.GetChild(2).gameObject.activeInHierarchy && collision.transform.GetChild(3).gameObject.activeInHierarchy && collision.transform.GetChild(4).gameObject.activeInHierarchy && collision.transform.GetChild(5).gameObject.activeInHierarchy)
            {
                collision.gameObject.GetComponent<Animator>().enabled = true;
                obj1.SetActive(true);
                obj2.SetActive(true);
                
            }
        }

        // Same pattern as the dirt branch, but the toybox checks three children and obj1 is the
        // particle prefab.
        if (this.gameObject.tag == "toy" && collision.gameObject.name == "toybox")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);

            showparticle(obj1, new Vector2(6f, -24f));

            if (collision.transform.GetChild(0).gameObject.activeInHierarchy && collision.transform.GetChild(1).gameObject.activeInHierarchy && collision.transform.GetChild(2).gameObject.activeInHierarchy)
            {
                collision.gameObject.GetComponent<Animator>().enabled = true;
                
            }
        }

        if (this.gameObject.name == "waterCleaner" && collision.gameObject.name == "water")
        {
            
            // Each new contact adds one. For example, hits 2, 4 and 6 set the water's alpha to 90,
            // 50 and 20 out of 255, and hit 8 sets it to 0 and deactivates the water.
            Count = Count + 1;

            if (Count == 2)
            {
                collision.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 90);

            }
            if (Count == 4)
            {
                collision.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 50);

            }
            if (Count == 6)
            {
                collision.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 20);

            }
            if (Count == 8)
            {
                
                collision.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                collision.gameObject.SetActive(false);
                // obj's collider is enabled here, so obj can only take part in collisions after
                // the water is gone.
                obj.GetComponent<Collider2D>().enabled = true;
                showparticle(obj2, new Vector2(-3f, -1f));
                
                // Resetting lets the same cleaner fade a later water object from zero.
                Count = 0;

                // The cleaner retires itself and starts obj3's Animator only if obj and obj1 are
                // both inactive at this point. Otherwise it stays in play.
                if (!obj.activeInHierarchy && !obj1.activeInHierarchy)
                {

                    this.gameObject.SetActive(false);
                    obj3.GetComponent<Animator>().enabled = true;
                }
            }
        }

        // Copies the dragged item's sprite onto the target of the same name and turns the target's
        // Image on, so the target can start with its Image disabled. The table and lamp branches
        // below work the same way.
        if (this.gameObject.name == "bed" && collision.gameObject.name == "bed")
        {
            collision.gameObject.GetComponent<Image>().sprite = this.gameObject.GetComponent<Image>().sprite;
            collision.gameObject.GetComponent<Image>().enabled = true;

        }
      
        if (this.gameObject.name == "table" && collision.gameObject.name == "table")
        {
            collision.gameObject.GetComponent<Image>().sprite = this.gameObject.GetComponent<Image>().sprite;
            collision.gameObject.GetComponent<Image>().enabled = true;
        }
      
        if (this.gameObject.name == "lamp" && collision.gameObject.name == "lamp")
        {
            collision.gameObject.GetComponent<Image>().sprite = this.gameObject.GetComponent<Image>().sprite;
            collision.gameObject.GetComponent<Image>().enabled = true;
        }

        // Each shape removes itself, shows obj and obj2, hides obj1, and disables the listener on
        // two of obj3's children 1 to 3. The child left untouched is 1 for Roundshape, 2 for
        // Starshape and 3 for Dollshape.
        if (this.gameObject.name == "Roundshape" && collision.gameObject.name == "doughCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            obj3.transform.GetChild(2).gameObject.GetComponent<ApplicatorListener>().enabled = false;
            obj3.transform.GetChild(3).gameObject.GetComponent<ApplicatorListener>().enabled = false;
        }
        if (this.gameObject.name == "Starshape" && collision.gameObject.name == "doughCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            obj3.transform.GetChild(1).gameObject.GetComponent<ApplicatorListener>().enabled = false;
            obj3.transform.GetChild(3).gameObject.GetComponent<ApplicatorListener>().enabled = false;
        }
        if (this.gameObject.name == "Dollshape" && collision.gameObject.name == "doughCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            obj3.transform.GetChild(1).gameObject.GetComponent<ApplicatorListener>().enabled = false;
            obj3.transform.GetChild(2).gameObject.GetComponent<ApplicatorListener>().enabled = false;
        }


        

        // The target takes the dough's sprite and loses its collider, so the same target cannot be
        // filled a second time. The listeners on obj1's children 1 to 3 are switched back on.
        if (this.gameObject.name == "dough (1)" && collision.gameObject.name == "cookie")
        {
            collision.gameObject.GetComponent<Image>().sprite = this.gameObject.GetComponent<Image>().sprite;
            collision.gameObject.GetComponent<Image>().enabled = true;
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
            collision.transform.GetChild(0).gameObject.SetActive(true);
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj2.SetActive(false);
            obj2.GetComponent<Image>().enabled = false;
            obj3.SetActive(true);
            obj1.transform.GetChild(1).gameObject.GetComponent<ApplicatorListener>().enabled = true;
            obj1.transform.GetChild(2).gameObject.GetComponent<ApplicatorListener>().enabled = true;
            obj1.transform.GetChild(3).gameObject.GetComponent<ApplicatorListener>().enabled = true;

        }

        // Same steps as the cookie branch, with one addition: it advances the Friendship scene
        // through next.
        if (this.gameObject.name == "dough (1)" && collision.gameObject.name == "cookie1")
        {
            collision.gameObject.GetComponent<Image>().sprite = this.gameObject.GetComponent<Image>().sprite;
            collision.gameObject.GetComponent<Image>().enabled = true;
            collision.gameObject.GetComponent<Collider2D>().enabled = false;
            collision.transform.GetChild(0).gameObject.SetActive(true);
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj2.SetActive(false);
            obj2.GetComponent<Image>().enabled = false;
            obj3.SetActive(true);
            obj1.transform.GetChild(1).gameObject.GetComponent<ApplicatorListener>().enabled = true;
            obj1.transform.GetChild(2).gameObject.GetComponent<ApplicatorListener>().enabled = true;
            obj1.transform.GetChild(3).gameObject.GetComponent<ApplicatorListener>().enabled = true;
            Friendship.Instance.next();



        }

        // Turns off the listeners on obj1 and obj2. sprinkle then shows obj3 after 2 seconds and
        // swaps the decorating scene for the serving scene 1 second later.
        if (this.gameObject.name == "candies" && collision.gameObject.name == "tray")
        {
            obj.SetActive(true);
            obj1.GetComponent<ApplicatorListener>().enabled = false;
            obj2.GetComponent<ApplicatorListener>().enabled = false;
            StartCoroutine(sprinkle());
            

        }

        // The cookie hides its Image and first child instead of deactivating itself. This keeps
        // the GameObject active, and Unity stops a component's coroutines when its GameObject is
        // deactivated, so the coroutines started here keep running.
        if (this.gameObject.name == "cookie" && collision.gameObject.name == "lips")
        {
            this.gameObject.GetComponent<Image>().enabled = false;
            this.transform.GetChild(0).gameObject.SetActive(false);
            obj.SetActive(true);
            // Reverses the obj2 child swap made in OnBeginDrag, the same way OnEndDrag does.
            obj2.transform.GetChild(1).gameObject.SetActive(false);
            obj2.transform.GetChild(0).gameObject.SetActive(true);
            showparticle(obj1, new Vector2(-0.3f, -0.09f));
            // wait hides obj again after 1 second.
            StartCoroutine(wait());
            // Only when child 0 of each of obj3's first five children is inactive does
            // waitforcookie switch to the playing scene, 3 seconds later.
            if (!obj3.transform.GetChild(0).GetChild(0).gameObject.activeInHierarchy && !obj3.transform.GetChild(1).GetChild(0).gameObject.activeInHierarchy && !obj3.transform.GetChild(2).GetChild(0).gameObject.activeInHierarchy && !obj3.transform.GetChild(3).GetChild(0).gameObject.activeInHierarchy && !obj3.transform.GetChild(4).GetChild(0).gameObject.activeInHierarchy)
            {
                StartCoroutine(waitforcookie());
            }
        }

        // As with the cookie, only the Image is hidden so that repair can run. After 3 seconds
        // repair shows obj1 and deactivates this item.
        if (this.gameObject.name == "glue" && collision.gameObject.name == "car")
        {
            this.gameObject.GetComponent<Image>().enabled = false;
            obj.SetActive(true);
            StartCoroutine(repair());

        }

        // obj is activated before the check, so if obj is one of the car's first three children,
        // this hit can complete the set. next then plays a long timed sequence.
        if (this.gameObject.name == "tools" && collision.gameObject.name == "car")
        {
            obj.SetActive(true);
            this.gameObject.GetComponent<Image>().enabled = false;
            showparticle(obj1, new Vector2(1f, -1f));
            if (collision.transform.GetChild(0).gameObject.activeInHierarchy && collision.transform.GetChild(1).gameObject.activeInHierarchy && collision.transform.GetChild(2).gameObject.activeInHierarchy)
            {
                StartCoroutine(next());
            }
            
        }

        // Shows obj and hides obj1 now. birthday hides obj and shows obj2 after 5 seconds.
        if (this.gameObject.name == "knife" && collision.gameObject.name == "cake")
        {
            this.gameObject.GetComponent<Image>().enabled = false;
            obj.SetActive(true);
            obj1.SetActive(false);
            StartCoroutine(birthday());
        }


        // Restores the children that OnBeginDrag swapped on obj, obj1 and obj2 before the cake is
        // deactivated. It then shows the lips' third child and hands control to
        // BirthdayCelebration.
        if (this.gameObject.name == "cake" && collision.gameObject.name == "lips")
        {
            obj.transform.GetChild(1).gameObject.SetActive(false);
            obj.transform.GetChild(0).gameObject.SetActive(true);
            obj1.transform.GetChild(1).gameObject.SetActive(false);
            obj1.transform.GetChild(0).gameObject.SetActive(true);
            obj2.transform.GetChild(1).gameObject.SetActive(false);
            obj2.transform.GetChild(0).gameObject.SetActive(true);
            this.gameObject.SetActive(false);
            collision.transform.GetChild(2).gameObject.SetActive(true);
            // Needs BirthdayCelebration.Instance to be set when the cake lands.
            BirthdayCelebration.Instance.giftCeremony();
            
        }

        // The pack removes itself, shows obj and calls Sharing.pouring, which needs
        // Sharing.Instance to be set.
        if (this.gameObject.name == "pack" && collision.gameObject.name == "plate")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            Sharing.Instance.pouring();
        }

        // The three juice branches differ only in the names they match. The Andy branch also hides
        // obj2.
        if (this.gameObject.name == "leojuice" && collision.gameObject.name == "leoCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(true);
        }

        if (this.gameObject.name == "Miajuice" && collision.gameObject.name == "MiaCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(true);
        }
        if (this.gameObject.name == "Andyjuice" && collision.gameObject.name == "andyCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(true);
            obj2.SetActive(false);
        }
        // Same restore as the cake branch, but the next step is Sharing.drinkJuice.
        if (this.gameObject.name == "biscuit" && collision.gameObject.name == "lips")
        {
            obj.transform.GetChild(1).gameObject.SetActive(false);
            obj.transform.GetChild(0).gameObject.SetActive(true);
            obj1.transform.GetChild(1).gameObject.SetActive(false);
            obj1.transform.GetChild(0).gameObject.SetActive(true);
            obj2.transform.GetChild(1).gameObject.SetActive(false);
            obj2.transform.GetChild(0).gameObject.SetActive(true);
            this.gameObject.SetActive(false);
            collision.transform.GetChild(2).gameObject.SetActive(true);
            Sharing.Instance.drinkJuice();
        }
        // Hides the Image and first child rather than deactivating, as glue does, so that repair
        // can finish.
        if (this.gameObject.name == "shower" && collision.gameObject.name == "carrot")
        {
            this.gameObject.GetComponent<Image>().enabled = false;
            this.transform.GetChild(0).gameObject.SetActive(false);
            obj.SetActive(true);
            StartCoroutine(repair());

        }
        if (this.gameObject.name == "towel" && collision.gameObject.name == "dirt")
        {
            // For example, hits 5, 10 and 15 set alpha 90, 40 and 20 on obj, obj1 and obj2. Hit 20
            // sets alpha 0 and deactivates all three.
            dirtCount = dirtCount + 1;
            if (dirtCount == 5)
            {
                obj.GetComponent<Image>().color = new Color32(255, 255, 255, 90);
                obj1.GetComponent<Image>().color = new Color32(255, 255, 255, 90);
                obj2.GetComponent<Image>().color = new Color32(255, 255, 255, 90);

            }
            if (dirtCount == 10)
            {
                obj.GetComponent<Image>().color = new Color32(255, 255, 255, 40);
                obj1.GetComponent<Image>().color = new Color32(255, 255, 255, 40);
                obj2.GetComponent<Image>().color = new Color32(255, 255, 255, 40);

            }
            if (dirtCount == 15)
            {
                obj.GetComponent<Image>().color = new Color32(255, 255, 255, 20);
                obj1.GetComponent<Image>().color = new Color32(255, 255, 255, 20);
                obj2.GetComponent<Image>().color = new Color32(255, 255, 255, 20);

            }
            if (dirtCount == 20)
            {
                obj.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                obj1.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                obj2.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                obj.SetActive(false);
                obj1.SetActive(false);
                obj2.SetActive(false);
            }
            // This check runs on every hit, not only the twentieth. The towel shows obj3 and
            // retires as soon as obj, obj1 and obj2 are all inactive, however that came about.
            if (!obj.activeInHierarchy && !obj1.activeInHierarchy && !obj2.activeInHierarchy)
            {
                obj3.SetActive(true);
                this.gameObject.SetActive(false);
            }
        }

        // Deactivates the drops object and disables the Image on its first eight children, so
        // drops needs at least eight children.
        if (this.gameObject.name == "towel" && collision.gameObject.name == "drops")
        {
            collision.gameObject.SetActive(false);
            collision.transform.GetChild(0).gameObject.GetComponent<Image>().enabled = false;
            collision.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
            collision.transform.GetChild(2).gameObject.GetComponent<Image>().enabled = false;
            collision.transform.GetChild(3).gameObject.GetComponent<Image>().enabled = false;
            collision.transform.GetChild(4).gameObject.GetComponent<Image>().enabled = false;
            collision.transform.GetChild(5).gameObject.GetComponent<Image>().enabled = false;
            collision.transform.GetChild(6).gameObject.GetComponent<Image>().enabled = false;
            collision.transform.GetChild(7).gameObject.GetComponent<Image>().enabled = false;
        }

        // Like the shower branch, except obj2 is also shown before repair runs.
        if (this.gameObject.name == "cutter" && collision.gameObject.name == "carrot")
        {
            this.gameObject.GetComponent<Image>().enabled = false;
            obj.SetActive(true);
            obj2.SetActive(true);
            StartCoroutine(repair());

        }
        if (this.gameObject.name == "knife" && collision.gameObject.name == "leaveCollider")
        {
            // For example, starting from 0, the second leaveCollider hit sets obj's gravityScale
            // to 1 and shows obj1. Three carrotCutCollider hits after that bring the shared count
            // to 5 for the branch below. Because the tests use ==, each threshold fires only on
            // the hit that reaches it.
            knifeCount = knifeCount + 1;

            if (knifeCount == 2)
            {
                obj.GetComponent<Rigidbody2D>().gravityScale = 1;
                obj1.SetActive(true);
            }

        }
        if (this.gameObject.name == "knife" && collision.gameObject.name == "carrotCutCollider")
        {
            // When the shared count reaches 5 through either collider, this hides obj2, shows obj3
            // and calls Gardening.cutting once.
            knifeCount = knifeCount + 1;

            if (knifeCount == 5)
            {
                obj2.SetActive(false);
                obj3.SetActive(true);
                Gardening.Instance.cutting();
            }

        }
        // The train parts share one pattern. The part disappears, obj appears, obj1 hides, obj2
        // shows, the prefab obj3 spawns at the same fixed point, and the matching Train step is
        // called.
        if (this.gameObject.name == "bridge" && collision.gameObject.name == "railCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.Bridgefixing();

        }

        if (this.gameObject.name == "signal" && collision.gameObject.name == "railCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.Signalfixing();

        }

        if (this.gameObject.name == "underpass" && collision.gameObject.name == "railCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.underPassfixing();

        }
        if (this.gameObject.name == "bridge1" && collision.gameObject.name == "railCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.Bridge1fixing();

        }
        if (this.gameObject.name == "signal1" && collision.gameObject.name == "railCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.Signal1fixing();

        }
        // Unlike the other rail parts, underpass1 leaves obj2 unchanged.
        if (this.gameObject.name == "underpass1" && collision.gameObject.name == "railCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.underPassfixed();

        }
        if (this.gameObject.name == "engine" && collision.gameObject.name == "railboxCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.Enginefixing();

        }
        // box does not touch obj1, and box1 below only shows obj before calling its Train step.
        if (this.gameObject.name == "box" && collision.gameObject.name == "railboxCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj2.SetActive(true);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.set1boxfixing();

        }
        if (this.gameObject.name == "box1" && collision.gameObject.name == "railboxCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            showparticle(obj3, new Vector2(3.79f, -24.5f));
            Train.Instance.boxfixing();

        }
        // Disables the iTween component on Train's background before calling trainRotation.
        if (this.gameObject.name == "trainRotation" && collision.gameObject.name == "engine")
        {
            this.gameObject.SetActive(false);

            Train.Instance.bg.GetComponent<iTween>().enabled = false;

            Train.Instance.trainRotation();
        }
        // The handle stops being draggable by turning off its own collider and this listener, and
        // it becomes a clickable Button. The tweens on the background and train box are disabled.
        if (this.gameObject.name == "handle" && collision.gameObject.name == "engine")
        {

            obj.SetActive(true);
            GetComponent<Collider2D>().enabled = false;
            GetComponent<ApplicatorListener>().enabled = false;
            GetComponent< Button > ().enabled = true;


            Train.Instance.bg.GetComponent<iTween>().enabled = false;


            Train.Instance.trainbox.GetComponent<iTween>().enabled = false;
            // Stops the Animator on tyre entries 0 through 22, so Train.tyre needs at least 23
            // entries.
            Train.Instance.tyre[0].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[1].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[2].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[3].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[4].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[5].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[6].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[7].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[8].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[9].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[10].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[11].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[12].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[13].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[14].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[15].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[16].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[17].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[18].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[19].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[20].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[21].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[22].GetComponent<Animator>().enabled = false;
        }
        // Same steps as the handle branch, applied to this signal.
        if (this.gameObject.name == "signal (1)" && collision.gameObject.name == "engine")
        {

            obj.SetActive(true);
            GetComponent<Collider2D>().enabled = false;
            GetComponent<ApplicatorListener>().enabled = false;
            GetComponent<Button>().enabled = true;


            Train.Instance.bg.GetComponent<iTween>().enabled = false;


            Train.Instance.trainbox.GetComponent<iTween>().enabled = false;
            Train.Instance.tyre[0].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[1].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[2].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[3].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[4].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[5].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[6].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[7].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[8].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[9].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[10].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[11].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[12].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[13].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[14].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[15].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[16].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[17].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[18].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[19].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[20].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[21].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[22].GetComponent<Animator>().enabled = false;
        }

        // Stops the tyres but leaves the tweens running, then disables this item's collider and
        // listener. After that it calls Train.destination and starts the gift Animator.
        if (this.gameObject.name == "track (1)" && collision.gameObject.name == "engine")
        {
            GetComponent<Collider2D>().enabled = false;
            GetComponent<ApplicatorListener >().enabled = false;
            Train.Instance.tyre[0].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[1].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[2].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[3].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[4].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[5].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[6].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[7].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[8].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[9].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[10].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[11].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[12].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[13].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[14].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[15].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[16].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[17].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[18].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[19].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[20].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[21].GetComponent<Animator>().enabled = false;
            Train.Instance.tyre[22].GetComponent<Animator>().enabled = false;
            Train.Instance.destination();
            Train.Instance.gift.GetComponent<Animator>().enabled = true;

        }
        if (this.gameObject.name == "jug" && collision.gameObject.name == "feedr")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(true);
            obj2.SetActive(true);

        }
        // Turns on the ApplicatorListener on obj1 as part of the spoon step.
        if (this.gameObject.name == "spoon" && collision.gameObject.name == "powder")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.GetComponent<ApplicatorListener>().enabled = true;
        }

        // Also enables the Button on the feedr, so it becomes clickable once the cap is placed.
        if (this.gameObject.name == "feedrcap" && collision.gameObject.name == "feedr")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            obj2.SetActive(true);
            obj3.SetActive(true);
            collision.gameObject.GetComponent<Button>().enabled = true;
            
        }
        // Removes the sucker, shows obj, hides obj1 and calls SleepingScene.suck.
        if (this.gameObject.name == "sucker" && collision.gameObject.name == "suckerCollider")
        {
            this.gameObject.SetActive(false);
            obj.SetActive(true);
            obj1.SetActive(false);
            SleepingScene.Instance.suck();
        }

    }
    /// <summary>
    /// Hides obj 1 second after the cookie reaches the lips. Like all coroutines here, it runs on
    /// this component and stops if this GameObject is deactivated first.
    /// </summary>
    private IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        obj.SetActive(false);
    }
    /// <summary>
    /// Shared by the glue, shower and cutter branches. After 3 seconds it shows obj1, then
    /// deactivates this item as its final step.
    /// </summary>
    private IEnumerator repair()
    {
        yield return new WaitForSeconds(3f);
        obj1.SetActive(true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Timed story sequence that runs once the car's three children are active. Its waits add up to
    /// 2+3+2+2+1+3+2+1+2+2+2+1+3+1 = 27 seconds before Friendship.last. It reads character 7 to 9,
    /// toy 2 and 3 and gossip 2 to 5, so those arrays need enough entries.
    /// </summary>
    private IEnumerator next()
    {
       
        yield return new WaitForSeconds(2f);
        obj2.SetActive(true);
        obj3.SetActive(false);
        yield return new WaitForSeconds(3f);
        // After 5 seconds in total, character 7 swaps child 0 for child 1, and toy 2 is replaced
        // by toy 3.
        Friendship.Instance.character[7].transform.GetChild(0).gameObject.SetActive(false);
        Friendship.Instance.character[7].transform.GetChild(1).gameObject.SetActive(true);
        Friendship.Instance.toy[2].SetActive(false);
        Friendship.Instance.toy[3].SetActive(true);
        yield return new WaitForSeconds(2f);
        Friendship.Instance.clock.SetActive(true);
        Friendship.Instance.day.SetActive(false);
        yield return new WaitForSeconds(2f);
        Friendship.Instance.clock.SetActive(false);
        Friendship.Instance.character[7].transform.GetChild(1).gameObject.SetActive(false);
        Friendship.Instance.character[7].transform.GetChild(2).gameObject.SetActive(true);
        Friendship.Instance.character[8].transform.GetChild(0).gameObject.SetActive(false);
        Friendship.Instance.character[8].transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        Friendship.Instance.gossip[2].SetActive(true);
        yield return new WaitForSeconds(3f);
        Friendship.Instance.gossip[2].SetActive(false);
        Friendship.Instance.gossip[3].SetActive(true);
        yield return new WaitForSeconds(2f);
        Friendship.Instance.gossip[3].SetActive(false);
        yield return new WaitForSeconds(1f);
        // About 16 seconds in, the friendship object is replaced by departureScene, and the rest
        // of the dialogue plays there.
        Friendship.Instance.friendship.SetActive(false);
        Friendship.Instance.departureScene.SetActive(true);
        yield return new WaitForSeconds(2f);
        Friendship.Instance.gossip[4].SetActive(true);
        yield return new WaitForSeconds(2f);
        Friendship.Instance.gossip[4].SetActive(false);
        Friendship.Instance.gossip[5].SetActive(true);
        yield return new WaitForSeconds(2f);
        Friendship.Instance.gossip[5].SetActive(false);
        yield return new WaitForSeconds(1f);
        Friendship.Instance.character[9].transform.GetChild(0).gameObject.SetActive(false);
        Friendship.Instance.character[9].transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        Friendship.Instance.closedoor.SetActive(true);
        Friendship.Instance.open.SetActive(false);
        yield return new WaitForSeconds(1f);
        Friendship.Instance.last();


    }

    /// <summary>
    /// 5 seconds after the knife reaches the cake, this swaps the shown child on
    /// BirthdayCelebration characters 1 and 2, hides obj and shows obj2.
    /// </summary>
    private IEnumerator birthday()
    {
        yield return new WaitForSeconds(5f);
        BirthdayCelebration.Instance.character[1].transform.GetChild(0).gameObject.SetActive(false);
        BirthdayCelebration.Instance.character[1].transform.GetChild(1).gameObject.SetActive(true);
        BirthdayCelebration.Instance.character[2].transform.GetChild(0).gameObject.SetActive(false);
        BirthdayCelebration.Instance.character[2].transform.GetChild(1).gameObject.SetActive(true);
        obj.SetActive(false);
        obj2.SetActive(true);

    }
    /// <summary>
    /// obj3 appears 2 seconds after the candies land, and the scene change follows 1 second later.
    /// </summary>
    private IEnumerator sprinkle()
    {
        yield return new WaitForSeconds(2f);
        obj3.SetActive(true);
        yield return new WaitForSeconds(1f);
        Friendship.Instance.decoreScene.SetActive(false);
        Friendship.Instance.servingScene.SetActive(true);


    }

    /// <summary>
    /// Activates the playing scene and hides the serving scene before calling playingmode, so that
    /// scene is already active when playingmode runs.
    /// </summary>
    private IEnumerator waitforcookie()
    {
        yield return new WaitForSeconds(3f);
        Friendship.Instance.playingScene.SetActive(true);
        Friendship.Instance.servingScene.SetActive(false);
        Friendship.Instance.playingmode();

    }
    void OnCollisionStay2D(Collision2D collision)
    {

    }

    void OnCollisionExit2D(Collision2D collision)
    {

    }
}
