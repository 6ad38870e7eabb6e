/*
 * Acts as the one-player goal line: any trigger entry costs one HP, and the ball is reset only
 * while HP remains, so the final loss leaves the ball to the game-over code.
 */
using UnityEngine;

public class OnePlayerLine : MonoBehaviour
{
    [SerializeField] private EndlessBall ballPrefab;
    private OnePlayerScoreManager scoreManager;

    private void Awake()
    {
        scoreManager = FindObjectOfType<OnePlayerScoreManager>();
    }

    void OnTriggerEnter2D()
    {
        scoreManager.DecreaseHP();

        if (scoreManager.Hp > 0)
            ballPrefab.ResetBall();
    }
}
