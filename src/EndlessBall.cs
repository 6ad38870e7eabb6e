/*
 * Drives the endless-mode ball. After a real-time delay it launches at startSpeed in a random
 * upward direction, and its speed is multiplied every multiplySpeedEvery seconds. scoreTime grows
 * while the ball is alive, for EndlessScoreManager, and ResetBall recentres and relaunches it.
 */
using System.Collections;
using UnityEngine;

public class EndlessBall : MonoBehaviour
{
    [SerializeField] private float startSpeed = 6;
    [SerializeField] private float waitTime = 1.5f;
    [SerializeField] private float speedMultiplier = 1.1f;
    [SerializeField] private float multiplySpeedEvery = 2;
    [SerializeField] private int maxBallSpeed = 26;
    [SerializeField, Range(0, 1)] private float directionRange = 0.35f;

    private float speed;
    private bool isAlive;
    [SerializeField] private float timeAlive;
    public float scoreTime;

    private void Start()
    {
        StartCoroutine(BallStartRoutine());
        // The first increase waits an extra waitTime so that it comes multiplySpeedEvery seconds
        // after launch.
        InvokeRepeating("IncreaseSpeed", multiplySpeedEvery + waitTime, multiplySpeedEvery);
    }

    private void Update()
    {
        if (isAlive)
        {
            timeAlive += Time.deltaTime;
            scoreTime += Time.deltaTime;
        }

        // Normalising keeps the direction the physics gives after bounces, while the size comes
        // only from speed. The launch force therefore sets just the direction.
        GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized * speed;
    }



    private IEnumerator BallStartRoutine()
    {
        // A real-time wait runs even when timeScale is 0.
        yield return new WaitForSecondsRealtime(waitTime);
        speed = startSpeed;
        SetRandomDirection();
        timeAlive = 0;
        isAlive = true;
    }

    private void SetRandomDirection()
    {
        Vector2 direction = GenerateRandomDirection();
        GetComponent<Rigidbody2D>().AddForce(direction);

    }

    private Vector2 GenerateRandomDirection()
    {
        float x = UnityEngine.Random.Range(directionRange, 1); //takes random value from 0.35-1
        float y = UnityEngine.Random.Range(directionRange, 1); //takes random value from 0.35-1


        // Range(0, 2) returns 0 or 1, mapped to -1 or +1 to choose left or right; y is always
        // positive.
        return new Vector2(((UnityEngine.Random.Range(0, 2) * 2) - 1) * x, y);
    }

    private void IncreaseSpeed()
    {
        // The check comes before multiplying, so speed can pass the cap once: 25 * 1.1 = 27.5 with
        // a cap of 26.
        if (speed < maxBallSpeed)
        {
            speed *= speedMultiplier;
        }

    }

    public void ResetBall()
    {
        StartCoroutine(BallResetRoutine());
    }

    /// <summary>
    /// Speed 0 holds the ball still at the centre during the wait, and isAlive false stops the
    /// score timers.
    /// </summary>
    private IEnumerator BallResetRoutine()
    {
        isAlive = false;
        transform.localPosition = Vector3.zero;
        speed = 0;
        yield return new WaitForSecondsRealtime(waitTime);
        timeAlive = 0;
        isAlive = true;
        speed = startSpeed;
        SetRandomDirection();
    }

    public float GetSpeed()
    {
        return speed;
    }

    public void SetSpeed(float speed)
    {
        this.speed = speed;
    }
}
