/*
 * Goal line for two-player mode that picks whose HP to lower from its own object name: "Up Line"
 * costs player 2, "Down Line" costs player 1, and any other name costs nothing. The ball is reset
 * only while both players still have HP.
 */
using UnityEngine;

public class TwoPlayerLines : MonoBehaviour
{
    [SerializeField] private TwoPlayerBall twoPlayerBall;
    private TwoPlayerScoreManager scoreManager;

    private void Awake()
    {
        scoreManager = FindObjectOfType<TwoPlayerScoreManager>();
    }

    private void OnTriggerEnter2D()
    {
        if (name == "Up Line")
        {
            scoreManager.DecreaseHP(2);
        }
        else if (name == "Down Line")
        {
            scoreManager.DecreaseHP(1);
        }

        if (scoreManager.P1HPNumber > 0 && scoreManager.P2HPNumber > 0)
            twoPlayerBall.ResetBall();
    }
}
