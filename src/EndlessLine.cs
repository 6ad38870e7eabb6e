/*
 * A trigger line that costs one HP when the ball crosses it.
 */
using UnityEngine;

public class EndlessLine : MonoBehaviour
{
    [SerializeField] private EndlessBall ballPrefab;
    private EndlessScoreManager scoreManager;

    private void Awake()
    {
        scoreManager = FindObjectOfType<EndlessScoreManager>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "ball")
        {
            scoreManager.DecreaseHP();
            // At zero HP the score manager ends the run, so no relaunch is started.
            if (scoreManager.Hp > 0)
            {
                ballPrefab.ResetBall();
            }
        }

    }
}
