/*
 * Power-up that, on contact with "player1", enables one inactive wall from puWalls, searching from
 * the last element down. WallPUwall reports back when a wall is hit.
 */
using UnityEngine;

public class WallPU : MonoBehaviour
{
    [SerializeField] private GameObject[] puWalls = new GameObject[5];

    private PUMover puMover;
    private int activeWalls;

    private void Awake()
    {
        puMover = GetComponent<PUMover>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "player1")
        {
            Activate();
            puMover.Ended();
        }
    }

    private void Activate()
    {
        if (activeWalls < 5)
        {

            // Reverse order fills the last slot first; if every wall is already active, nothing
            // changes.
            for (int i = puWalls.Length - 1; i >= 0; i--)
            {
                if (!puWalls[i].gameObject.activeSelf)
                {
                    puWalls[i].gameObject.SetActive(true);
                    return;
                }
            }
        }
    }

    public void Deactivate()
    {
        activeWalls--;
    }
}
