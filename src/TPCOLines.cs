/*
 * Goal line for TPCO mode: each trigger entry costs one shared HP, and the ball is reset only
 * while HP stays above zero.
 */
using UnityEngine;

public class TPCOLines : MonoBehaviour
{
    [SerializeField] private EndlessBall endlessBall;
    private TPCOScoreManager scoreManager;

    private void Awake()
    {
        scoreManager = FindObjectOfType<TPCOScoreManager>();
    }

    private void OnTriggerEnter2D()
    {
        scoreManager.DecreaseHP();

        if (scoreManager.Hp > 0)
            endlessBall.ResetBall();
    }
}
