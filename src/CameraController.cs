/*
 * Moves and zooms the main camera in an orthographic view. A mouse-button drag pans it, and a
 * two-finger pinch or the scroll wheel changes its orthographic size; the pan limits are
 * recomputed from that size. Awake centres the camera before Start computes the first limits.
 * lastTouches records whether the current gesture began as a press (1) or as a pinch (2), so a
 * drag that continues after a pinch does not pan until a new press sets it back to 1.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public int lastTouches = 0;
    [SerializeField] private float zoomOutMin = 4;
    [SerializeField] private float zoomOutMax = 25.1f;
    [SerializeField] private float zoomSpeed;
    [SerializeField] private float maxOrthographicSize;
    [SerializeField] private float xOfPositionEqualOrtho;
    private float maxX;
    private float maxY;

    Vector3 touchStart;
    Camera mainCamera;
    private void Awake()
    {
        mainCamera = Camera.main;
        mainCamera.transform.position = new Vector3(0, 0, transform.position.z);
    }
    private void Start()
    {
        SetMaxXY();
    }
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The world point under the press is stored once; each dragging frame then moves the
            // camera by the gap between it and the pointer's current world point, which keeps the
            // grabbed spot under the pointer.
            touchStart = mainCamera.ScreenToWorldPoint(Input.mousePosition);
            lastTouches = 1;
        }
        if (Input.touchCount == 2)
        {
            //Save touches
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            //position of touches in last frame
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            //difference between touches
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Positive when the fingers spread: a distance of 200 last frame and 220 now gives
            // +20, which Zoom subtracts (times zoomSpeed) from the orthographic size, so the view
            // zooms in.
            float deltaMagnitudeDiff = touchDeltaMag - prevTouchDeltaMag;

            //zooming camera view
            SetMaxXY();
            ClampPosition();
            Zoom(deltaMagnitudeDiff * zoomSpeed);
            lastTouches = 2;
        }
        else if (Input.GetMouseButton(0) && lastTouches == 1)
        {

            //drags camera
            Vector3 direction = touchStart - mainCamera.ScreenToWorldPoint(Input.mousePosition);
            mainCamera.transform.position += direction;
            ClampPosition();
            
        }
        // Runs every frame, also after a pinch; a zero scroll value still clamps the size into
        // [zoomOutMin, zoomOutMax].
        Zoom(Input.GetAxis("Mouse ScrollWheel"));
    }
    /// <summary>
    /// A positive increment shrinks the size, which zooms in. For example, size 5 with increment 2
    /// gives 3, which is clamped up to zoomOutMin (4 by default).
    /// </summary>
    void Zoom(float increment)
    {
        mainCamera.orthographicSize = Mathf.Clamp(mainCamera.orthographicSize - increment, zoomOutMin, zoomOutMax);
    }

    void SetMaxXY()
    {
        // maxY narrows as the view widens: maxOrthographicSize 25 with size 10 gives 15.
        maxY = maxOrthographicSize - mainCamera.orthographicSize;
        // The branch is chosen by the previous maxX, not by the current size. With
        // xOfPositionEqualOrtho 10, a starting maxX of 0 and size 6, the result is 10 + (10 - 6) /
        // 2 = 12.
        maxX = maxX <= xOfPositionEqualOrtho ? xOfPositionEqualOrtho + (xOfPositionEqualOrtho - mainCamera.orthographicSize) / 2 : xOfPositionEqualOrtho - (mainCamera.orthographicSize - xOfPositionEqualOrtho) / 2;
    }
    void ClampPosition()
    {
        // This clamps this component's own transform to a box centred on the origin, from -max to
        // +max on each axis.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -maxX, maxX),  // x
                                        Mathf.Clamp(transform.position.y, -maxY, maxY),  // y 
                                         transform.position.z);                         // z
    }
}
