/*
 * Moves a UI button with a single touch. Trigger contacts with "btn"-tagged colliders track
 * whether it overlaps another button, and CheckOverlap forwards that flag to BtnPosSaver's
 * warning.
 */
using UnityEngine;

public class DragBtn : MonoBehaviour
{
    [SerializeField] private BtnPosSaver btnPosSaver;

    private bool overlaps = false;

    public void Move()
    {
        if (Input.touchCount == 1)
        {

            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            // ScreenToWorldPoint gives the camera's depth as z, so z is reset to keep the button
            // on the z = 0 plane.
            worldPoint.z = 0;
            transform.position = worldPoint;
        }
    }

    public void CheckOverlap()
    {
        if (overlaps)
        {
            btnPosSaver.ShowOverlapWarninig();
        }
        else
        {
            btnPosSaver.HideOverlapWarning();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders tagged "btn" count, so touching other objects does not set the flag.
        if (other.transform.tag == "btn")
        {
            overlaps = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.tag == "btn")
        {
            overlaps = false;
        }
    }
}
