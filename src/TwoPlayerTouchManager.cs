/*
 * Moves two paddles sideways from touches in the two-player scenes. A touch whose world y is below
 * screenHalfY drives p1, and any other touch drives p2. Each touch pulls its paddle toward its own
 * x by an amount proportional to the gap, and marks that player ready on whichever UI manager the
 * scene has. Only the first two touches are read, and nothing moves until fingers have been down
 * for 0.04 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Touch manager for two player mode
/// </summary>
public class TwoPlayerTouchManager : MonoBehaviour
{

    [SerializeField]
    private float moveSpeed = 20.0f;

    [SerializeField]
    private GameObject p1;
    [SerializeField]
    private GameObject p2;
    private float speed;
    private float screenHalfY;

    private float touchDetectionHeight;
    private bool isP1Ready = false;
    private bool isP2Ready = false;
    private float touchTimer = 0;

    private TwoPlayerUIManager twoPlayerUIManager;
    private TPCOUIManager tpcouiManager;
    private void Awake()
    {
        // Only one UI manager is looked up, chosen by scene name; the other stays null, and the ?.
        // calls below skip it.
        if (SceneManager.GetActiveScene().name == "TwoPlayer")
        {
            twoPlayerUIManager = FindObjectOfType<TwoPlayerUIManager>();
            return;
        }
        tpcouiManager = FindObjectOfType<TPCOUIManager>();
    }
    private void Start()
    {
        // Reads the stored sensitivity, and falls back to 0.18 when none has been saved.
        speed = PlayerPrefs.GetFloat("sensitivity", 0.18f);
    }
    private void Update()
    {
        GetTouchesAndTranslate();
    }
    private void GetTouchesAndTranslate()
    {
        if (Input.touchCount > 0)
        {
            // The timer builds up while any finger is down. At 60 fps a new touch acts on its
            // third frame, when about 0.05 seconds have gathered.
            touchTimer += Time.deltaTime;
            // Screen pixels become world coordinates through the main camera, so screenHalfY is
            // compared in world units.
            Vector3 touch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position); //reseba touch konvortacia
            if (touchTimer >= 0.04)
            {
                if (touch.y < screenHalfY)
                {
                    //moZravis ganx.
                    float translation = (touch.x - p1.transform.localPosition.x) * moveSpeed;
                    p1.transform.localPosition += new Vector3(translation * Time.deltaTime, 0);
                    twoPlayerUIManager?.PLayer1Ready(); // Using "?" because it might'nt find the twoPlayerUImanager since we are in different scene
                    tpcouiManager?.PLayer1Ready();
                }
                    
                else
					{
                    //momdebare modzravis aq
                    float translation = (touch.x - p2.transform.localPosition.x) * moveSpeed;
                    p2.transform.localPosition += new Vector3(translation * Time.deltaTime, 0);
                    twoPlayerUIManager?.PLayer2Ready();
                    tpcouiManager?.PLayer2Ready();
                }
                // The second touch is handled on its own. Two touches in the same half both pull
                // the same paddle in one frame.
                if (Input.touchCount > 1) // tu orze vdvav
                {
                    Vector3 touch2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position); //reseba touch konvortacia

                    if (touch2.y < screenHalfY)
                    {
                        //modzravis ganxorcileba mxares tu motxovna
                        float translation = (touch2.x - p1.transform.localPosition.x) * moveSpeed;
                        p1.transform.localPosition += new Vector3(translation * Time.deltaTime, 0);
                        twoPlayerUIManager?.PLayer1Ready();
                        tpcouiManager?.PLayer1Ready();
                    }
                    else
                    {
                        //modzravis ganxorcileba mxares tu motxovna
                        float translation = (touch2.x - p2.transform.localPosition.x) * moveSpeed;
                        p2.transform.localPosition += new Vector3(translation * Time.deltaTime, 0);
                        twoPlayerUIManager?.PLayer2Ready();
                        tpcouiManager?.PLayer2Ready();
                    }
                }
            }
        }
        else
        {
            // Lifting every finger restarts the 0.04-second wait for the next touch.
            touchTimer = 0f;
        }
    }
}
