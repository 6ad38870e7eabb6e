/*
 * Stretches an object's width in proportion to the camera's right-edge world x, using the same
 * reference width as RacketScaler. With keepBaseScaleY, the current y scale stays; otherwise y
 * equals x. In both cases the z scale becomes 0.
 */
using UnityEngine;

public class Scaler : MonoBehaviour
{
    [SerializeField] private float baseScaleX = 1f;

    [SerializeField] private bool keepBaseScaleY = true;

    private float baseScreenWidthInWorldPoint;

    private void Start()
    {
        baseScreenWidthInWorldPoint = 2.432432f;

        float targetWorldWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z)).x;

        float targetScaleX = (targetWorldWidth * baseScaleX) / baseScreenWidthInWorldPoint;

        if (keepBaseScaleY)
            transform.localScale = new Vector3(targetScaleX, transform.localScale.y);
        else
            transform.localScale = new Vector3(targetScaleX, targetScaleX);
    }
}
