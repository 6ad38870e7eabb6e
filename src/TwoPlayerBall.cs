/*
 * Moves the two-player ball. After a real-time wait, it launches in a random diagonal direction.
 * Update then holds its velocity at the current speed, which grows by speedMultiplier at a fixed
 * interval. ResetBall centres the ball, stops it for waitTime and relaunches it at the start
 * speed.
 */
using System.Collections;

using UnityEngine;

public class TwoPlayerBall : MonoBehaviour
{
    private float speed;
    [SerializeField] private float timeAlive;
    [SerializeField] private float startSpeed = 6.0f;
    [SerializeField] private float waitTime = 1.5f;
    [SerializeField] private float speedMultiplier = 1.1f;
    [SerializeField] private float multiplySpeedEvery = 3f;
    [SerializeField] private int maxBallSpeed = 26;
    [SerializeField, Range(0.0f, 1.0f)] private float directionRange = 0.35f;

    void Start()
    {
        speed = startSpeed;
        StartCoroutine(BallStartRoutine());
        // The first increase is delayed by waitTime so that it comes multiplySpeedEvery seconds
        // after launch: with the defaults, at 4.5 s, then every 3 s.
        InvokeRepeating("IncreaseSpeed", multiplySpeedEvery + waitTime, multiplySpeedEvery);
    }

    void Update()
    {
        timeAlive += Time.deltaTime;
        // Physics sets only the direction, and the magnitude is forced to speed each frame. A zero
        // velocity normalizes to zero, so the ball stays still until a launch force gives it a
        // heading.
        GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized * speed;
    }

    private IEnumerator BallStartRoutine()
    {
        yield return new WaitForSecondsRealtime(waitTime);

        SetRandomDirection();

        timeAlive = 0;
    }

    private void SetRandomDirection()
    {
        Vector2 generatedDirection = GenerateRandomDirection();
        GetComponent<Rigidbody2D>().AddForce(generatedDirection);
    }

    private Vector2 GenerateRandomDirection()
    {
        // Each axis lies between directionRange and 1, so a launch is never close to horizontal or
        // vertical. Between them, the two branches cover all four diagonals, with the sign taken
        // from negative, which is -1 or 1.
        float dirX = Random.Range(directionRange, 1.0f);
        float dirY = Random.Range(directionRange, 1.0f);
        int negative = Random.Range(0, 2) * 2 - 1;

        if (Random.value < 0.5f)
            return new Vector2(negative * dirX, negative * dirY);
        else
            return new Vector2(-negative * dirX, negative * dirY);
    }

    private void IncreaseSpeed()
    {
        // The check comes before the multiply, so speed can pass maxBallSpeed once: 24 grows to
        // 26.4, and then growth stops.
        if (speed < maxBallSpeed)
            speed *= speedMultiplier;
    }

    public void ResetBall()
    {
        StartCoroutine(BallResetRoutine());
    }

    /// <summary>
    /// Zeroing speed makes Update zero the velocity during the wait, which discards the old
    /// heading, so a new random direction is needed.
    /// </summary>
    private IEnumerator BallResetRoutine()
    {
        transform.localPosition = Vector3.zero;
        speed = 0;
        yield return new WaitForSecondsRealtime(waitTime);

        timeAlive = 0;
        speed = startSpeed;

        SetRandomDirection();
    }
}
