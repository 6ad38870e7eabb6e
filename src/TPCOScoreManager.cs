/*
 * Holds the shared lives and score for TPCO mode, starting from a fixed 4 HP. Update copies the
 * ball's scoreTime into the score labels each frame. DecreaseHP reddens an icon. At exactly zero
 * HP, it hides and disables the ball, freezes time and records a new best through SaveManager.
 */
using TMPro;
using UnityEngine;

public class TPCOScoreManager : MonoBehaviour
{
    public int Hp { get; private set; } = 4;

    [SerializeField] private EndlessBall ball;
    [SerializeField] private float score;

    private TPCOUIManager tpcouiManager;
    private SaveManager saveManager;

    private void Awake()
    {
        tpcouiManager = FindObjectOfType<TPCOUIManager>();
        saveManager = FindObjectOfType<SaveManager>();
    }

    private void Update()
    {
        score = ball.scoreTime;
        tpcouiManager.SetP1Score(score);
    }

    public void DecreaseHP()
    {
        Hp--;

        tpcouiManager.hpSpriteUpdater(Hp);

        if (Hp == 0)
        {
            Color ballColor = ball.GetComponent<SpriteRenderer>().color;
            ballColor.a = 0;
            ball.GetComponent<SpriteRenderer>().color = ballColor;

            Time.timeScale = 0;
            tpcouiManager.SetFinishedPanelScore(score);
            if (saveManager.GetTPCOHighestScore() < score)
            {
                saveManager.SetTPCOHighestScore(score);
            }
            // The record is read again after saving, so the panel shows the rounded stored value.
            tpcouiManager.SetHighestScore(saveManager.GetTPCOHighestScore());
            tpcouiManager.ShowFinishedPanel();
            ball.gameObject.SetActive(false);
        }
    }

}
