/*
 * While the left mouse button is held, moves both paddle objects sideways to follow the cursor's
 * world x, leaving their heights as they are.
 */
using UnityEngine;

public class MouseManager : MonoBehaviour
{
    [SerializeField] private GameObject p1;
    [SerializeField] private GameObject p1_2;
    private float touchDetectionHeight;

    private void Start()
    {
        touchDetectionHeight = p1.transform.localPosition.y + 1;
    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            SetTransform();
        }
    }

    private void SetTransform()
    {
            Vector3 mousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The Vector3 is built from x and y only, so the new local z is 0 for both paddles.
            p1.transform.localPosition = new Vector3(mousePoint.x, p1.transform.localPosition.y);
            p1_2.transform.localPosition = new Vector3(mousePoint.x, p1_2.transform.localPosition.y);
    }
}
