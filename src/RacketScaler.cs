/*
 * Scales a paddle uniformly so its width follows the camera's visible extent, using the size
 * upgrade as the base scale.
 */
using UnityEngine;

public class RacketScaler : MonoBehaviour
{
    private float baseScale;
    private float baseScreenWidthInWorldPoint;

    private ActivesGiver activesGiver;

    private void Awake()
    {
      activesGiver = FindObjectOfType<ActivesGiver>();
    }

    void Start()
    {
        baseScreenWidthInWorldPoint = 2.432432f;

        baseScale = activesGiver.activeSize;

        float targetWorldWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z)).x;

        // The screen's right-edge world x is measured against a reference of 2.432432: an edge at
        // 4.864864 with size 0.1 gives a scale of 0.2.
        float targetScaleX = (targetWorldWidth * baseScale) / baseScreenWidthInWorldPoint;

        transform.localScale = new Vector3(targetScaleX, targetScaleX);
    }
}
