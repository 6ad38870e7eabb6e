/*
 * On Awake, places the object in one of four random preset layouts: two unrotated positions, or a
 * 90-degree rotation at one of two x offsets.
 */
using UnityEngine;

public class MenuBalls : MonoBehaviour
{
    void Awake()
    {
        // The integer Range excludes its upper bound, so cases 0 to 3 are equally likely.
        switch (UnityEngine.Random.Range(0, 4))
        {
            case 0:
                transform.localPosition = Vector2.zero;
                break;

            case 1:
                transform.localPosition = new Vector2(0, 8.8f);
                break;

            case 2:
                transform.Rotate(new Vector3(0, 0, 90));
                transform.localPosition = new Vector2(-6.2f, 0);
                break;

            case 3:
                transform.Rotate(new Vector3(0, 0, 90));
                transform.localPosition = new Vector2(-2.6f, 0);
                break;
        }


    }
}
