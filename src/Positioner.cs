/*
 * At Start, sets x to baseX scaled by the screen's world half-width relative to
 * baseScreenWidthInWorldPoint, keeping placement proportional across widths; y is set to 0.
 */
using UnityEngine;

public class Positioner : MonoBehaviour
{
    [SerializeField] private readonly float baseScreenWidthInWorldPoint = 2.432432f;
    public float baseX;

    void Start()
    {
        Vector2 cornerPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));

        transform.localPosition =
            new Vector3((cornerPoint.x * baseX) / baseScreenWidthInWorldPoint, 0);
    }
}
