/*
 * Power-up that, on contact with "player1", enlarges the player paddle by a percentage for a fixed
 * real-time period. It then restores the scale captured at Start and refreshes BoundPlayer's
 * half-width both times, so clamping matches the current size.
 */
using System.Collections;
using UnityEngine;

public class IncereaseSizePU : MonoBehaviour
{
    [SerializeField] private GameObject player1; //prefab
    [SerializeField] private float sizeIncreasePercent = 30f;
    [SerializeField] private float activeSecs = 7f;

    private Vector3 defaultSize;
    private BoundPlayer boundPlayer;
    private PUMover puMover;

    private void Awake()
    {
        puMover = GetComponent<PUMover>();
    }

    private void Start()
    {
        boundPlayer = player1.GetComponent<BoundPlayer>();
        defaultSize = player1.transform.localScale;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "player1")
        {
            Activate();
            puMover.Ended();
        }
    }

    private IEnumerator ActivateRoutine()
    {

        // Every axis grows: a scale of (2, 0.3, 1) at 30 percent becomes (2.6, 0.39, 1).
        Vector3 increasedSize = defaultSize + defaultSize * sizeIncreasePercent / 100;

        player1.transform.localScale = increasedSize;
        boundPlayer.SetSize();

        // A real-time wait, so the effect still ends while timeScale is 0.
        yield return new WaitForSecondsRealtime(activeSecs);

        Deactivate();
    }

    private void Deactivate()
    {

        player1.transform.localScale = defaultSize;
        boundPlayer.SetSize();
    }

    private void Activate()
    {
        StartCoroutine(ActivateRoutine());
    }
}
