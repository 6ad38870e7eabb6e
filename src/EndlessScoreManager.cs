/*
 * Tracks endless-mode score and HP. Each frame it copies the ball's scoreTime into the UI.
 * DecreaseHP, called by EndlessLine, lowers HP and ends the run at zero.
 */
using UnityEngine;

public class EndlessScoreManager : MonoBehaviour
{
    [SerializeField] private EndlessBall ball;
    [SerializeField] private float score;

    public int Hp { get; private set; } = 4;

    private EndlessUIManager endlessUIManager;
    private SaveManager saveManager;
    private OnePlayerUIManager onePlayerUIManager;

    private void Awake()
    {
        endlessUIManager = FindObjectOfType<EndlessUIManager>();
        saveManager = FindObjectOfType<SaveManager>();
    }


    private void Update()
    {
        score = ball.scoreTime;
        endlessUIManager.SetP1Score(score);
    }

    public void DecreaseHP()
    {

        Hp--;
        endlessUIManager.hpSpriteUpdater(Hp);

        // Game over: the ball is hidden and disabled, time is frozen, the stored best is updated
        // and the final panel is shown.
        if (Hp == 0)
        {

            var color = ball.GetComponent<SpriteRenderer>().color;
            color.a = 0;
            ball.GetComponent<SpriteRenderer>().color = color;

            // With time frozen, scoreTime stops growing, so the score Update keeps copying stays
            // at its final value.
            Time.timeScale = 0;

            endlessUIManager.SetFinishedPanelScore(score);

            // Only a strictly higher score replaces the stored best, so a tie leaves it unchanged.
            if (saveManager.GetEndlessHighestScore() < score)
            {
                saveManager.SetEndlessHighestScore(score);
            }



            endlessUIManager.SetHighestScore(saveManager.GetEndlessHighestScore());
            endlessUIManager.ShowFinishedPanel();
            ball.gameObject.SetActive(false);
        }


    }
}
