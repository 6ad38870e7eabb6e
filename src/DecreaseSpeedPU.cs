/*
 * Power-up that, when touched by a "player1" collider, cuts the ball's speed by a percentage and
 * hands itself back to PUMover.
 */
using UnityEngine;

public class DecreaseSpeedPU : MonoBehaviour
{
    [SerializeField] private EndlessBall ball;
    [SerializeField] private float speedDecreasePercent = 30f;

    private PUMover puMover;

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
        float speed = ball.GetSpeed();
        // With speed 10 and 30 percent, the ball drops to 10 - 3 = 7.
        ball.SetSpeed(speed - (speed * speedDecreasePercent / 100));
    }
}
