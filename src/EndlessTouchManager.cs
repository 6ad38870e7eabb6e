/*
 * Slides the player paddle toward the first touch, or a held mouse position, each frame, and the
 * second paddle copies its x. Movement starts only after input has been held for 0.04 seconds, and
 * letting go resets that timer.
 */
using UnityEngine;

public class EndlessTouchManager : MonoBehaviour
{
    [SerializeField] private GameObject p1;
    [SerializeField] private GameObject p1_2;
    [SerializeField] private float moveSpeed = 20;

    private float speed;
    private float touchDetectionHeight;
    private float touchTimer;

    void Start()
    {
        speed = PlayerPrefs.GetFloat("sensitivity", 0.18f);
        touchDetectionHeight = p1.transform.localPosition.y + 1;
    }


    void Update()
    {
        GetTouchesAndTranslate();
    }

    private void GetTouchesAndTranslate()
    {
        if (Input.touchCount > 0 || Input.GetMouseButton(0))
        {
            // The timer builds up while input is held, so a quick tap shorter than 0.04 seconds
            // never moves the paddle.
            touchTimer += Time.deltaTime;

            Vector3 screenPos = new Vector3();
            if (Input.touchCount > 0)
            {
                screenPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            }
            else if (Input.GetMouseButton(0))
            {
                screenPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }


            if (touchTimer >= 0.04f)
            {


                // The step is proportional to the distance: a paddle at 0, a touch at 2 and
                // moveSpeed 20 give 40 units per second, slowing as the paddle closes in.
                var translation = (screenPos - p1.transform.localPosition).x * moveSpeed;
                p1.transform.localPosition += new Vector3(translation * Time.deltaTime, 0);
                // Only x is copied, so the second paddle keeps its own height.
                p1_2.transform.localPosition = new Vector3(p1.transform.localPosition.x, p1_2.transform.localPosition.y);


            }
        }
        else
        {
            touchTimer = 0;
        }
    }
}
