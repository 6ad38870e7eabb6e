/*
 * Owns the endless-mode display. The first touch or mouse press enables the ball and starts the
 * power-up spawner once, and it hides the ready prompts for lower-half touches or mouse input.
 * EndlessScoreManager pushes score, HP and final results into it.
 */
using TMPro;
using UnityEngine;

public class EndlessUIManager : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI tryToBeat;
    [SerializeField] private TextMeshPro highestScore;
    [SerializeField] private TextMeshPro finishedPanelScore;
    [SerializeField] private TextMeshPro p1score;


    [SerializeField] private GameObject finishedPanel;
    [SerializeField] private GameObject ballPrefab;
    [SerializeField] private GameObject p1Ready;


    [SerializeField] private GameObject[] hps = new GameObject[4];
    [SerializeField] private Sprite hpRed;

    private PUManager puManager;
    private bool firstTimeStarted = false;

    private void Awake()
    {
        tryToBeat.text = "Record:\n" + PlayerPrefs.GetFloat("EndlessHighest").ToString();
        puManager = GetComponent<PUManager>();
    }

    private void Update()
    {
        if (Input.touchCount > 0 || Input.GetMouseButton(0))
        {
            if (Input.touchCount > 0)
            {
                // Screen.height / 2 is integer division, so a height of 1081 gives a threshold of
                // 540.
                if (Input.GetTouch(0).position.y < (Screen.height / 2))
                {
                    p1Ready.gameObject.SetActive(false);
                    tryToBeat.gameObject.SetActive(false);
                }

            }
            else
            {
                p1Ready.gameObject.SetActive(false);
                tryToBeat.gameObject.SetActive(false);
            }



            // This runs for any touch, even in the upper half where the prompts stay visible.
            ballPrefab.gameObject.SetActive(true);

            // The spawner is started only here; later spawns chain from PUManager.OnPowerupEnd.
            if (!firstTimeStarted)
            {
                puManager.FirstTimeStart();
                firstTimeStarted = true;
            }
        }
    }


    public void hpSpriteUpdater(int hp)
    {

        // hp is the count left after the loss, so index hp is the heart just lost: going from 4 to
        // 3 recolours hps[3]. A negative value is skipped.
        if (hp >= 0)
        {
            hps[hp].GetComponent<SpriteRenderer>().sprite = hpRed;
        }

    }

    public void SetP1Score(float score)
    {
        // F2 gives two decimals, so 12.3456 shows as 12.35.
        p1score.text = score.ToString("F2");
    }
    public void SetFinishedPanelScore(float score)
    {
        finishedPanelScore.text = score.ToString("F2");
    }
    public void SetHighestScore(float score)
    {
        highestScore.text = score.ToString("F2");
    }
    public void ShowFinishedPanel()
    {
        finishedPanel.gameObject.SetActive(true);
    }
}
