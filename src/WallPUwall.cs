/*
 * A wall that disables itself after one hit by the ball and notifies the WallPU found in Awake.
 * Once disabled, WallPU can enable it again.
 */
using UnityEngine;

public class WallPUwall : MonoBehaviour
{
    private WallPU wallPU;

    private void Awake()
    {
        wallPU = FindObjectOfType<WallPU>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "ball")
        {
            wallPU.Deactivate();
            gameObject.SetActive(false);
        }
    }
}
