/*
 * Tracks lives and score for one-player mode and runs the end of the game. Start reads the
 * starting HP from the ActivesGiver on the same object. Each frame, Update copies the ball's
 * scoreTime into score and the display. DecreaseHP lowers HP and reddens an icon. When HP reaches
 * exactly zero, it saves the pongs, freezes time and shows the results.
 */
using UnityEngine;

public class OnePlayerScoreManager : MonoBehaviour
{
    [SerializeField] private DataHolder dataHolder;
    [SerializeField] private EndlessBall ball;
    [SerializeField] private float score;

    private OnePlayerUIManager onePlayerUIManager;
    private ActivesGiver activesGiver;
    private GameDataManager gameDataManager;

    [field: SerializeField] public int Hp { get; private set; }

    private void Awake()
    {
      onePlayerUIManager = GetComponent<OnePlayerUIManager>();
      activesGiver = GetComponent<ActivesGiver>();
      gameDataManager = GetComponent<GameDataManager>();
    }

    private void Start()
    {
        Hp = activesGiver.activeHP;
        onePlayerUIManager.ActivateHPSprites(Hp);
    }

    private void Update()
    {
        score = ball.scoreTime;
        onePlayerUIManager.SetP1Score(score);
    }
    
    public void DecreaseHP()
    {
        Hp--;

        onePlayerUIManager.HpSpriteUpdater(Hp);

        CheckGameFinish();
    }

    private void CheckGameFinish()
    {
        // Because this is an equality test, the end sequence runs once, when HP goes from 1 to 0;
        // a call that pushes HP below zero skips it.
        if (Hp == 0)
        {
            Color ballColor = ball.GetComponent<SpriteRenderer>().color;
            ballColor.a = 0;
            ball.GetComponent<SpriteRenderer>().color = ballColor;

            dataHolder.AddPongs(onePlayerUIManager.thisGamesPongs);
            gameDataManager.Save();
            
            Time.timeScale = 0;
            onePlayerUIManager.SetFinishedPanelScore(score);
            if (PlayerPrefs.GetFloat("OnePlayerHighest", 0) < score)
            {
                // The score is rounded to two decimals through a string before storing, e.g.
                // 12.3456 is saved as 12.35.
                PlayerPrefs.SetFloat("OnePlayerHighest", float.Parse(score.ToString("F2")));
            }
            // The record is read back after it may have been raised, so a beaten record shows the
            // new value.
            onePlayerUIManager.SetHighestScore(PlayerPrefs.GetFloat("OnePlayerHighest", 0));
            onePlayerUIManager.ShowFinishedPanel();
            ball.gameObject.SetActive(false);
        }
    }
}
