/*
 * Manages the two-sided TPCO screen, where each player has a record prompt, a ready control and a
 * score label. A PLayer1Ready or PLayer2Ready call hides that side's prompt and shows its score.
 * Once both flags are set, Update activates the ball.
 */
using TMPro;
using UnityEngine;

public class TPCOUIManager : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI tryToBeat1;
    [SerializeField] private TextMeshProUGUI tryToBeat2;
    [SerializeField] private GameObject p1Ready;
    [SerializeField] private GameObject p2Ready;
    [SerializeField] private TextMeshPro highestScore;
    [SerializeField] private TextMeshPro finishedPanelScore;
    [SerializeField] private TextMeshPro p1score1;
    [SerializeField] private TextMeshPro p1score2;
    [SerializeField] private GameObject finishedPanel;
    [SerializeField] private GameObject[] hps = new GameObject[4];
    [SerializeField] private GameObject ballPrefab;
    [SerializeField] private Sprite hpRed;

    private bool isP1Ready = false;
    private bool isP2Ready = false;


    private void Awake()
    {
        // Both sides show the same stored record, read with a 0 default and not formatted.
        tryToBeat1.text = "Record:\n" + PlayerPrefs.GetFloat("TPCOHighest");
        tryToBeat2.text = "Record:\n" + PlayerPrefs.GetFloat("TPCOHighest");
    }

    private void Update()
    {
        // Neither flag is ever cleared, so once both players are ready this runs every frame.
        if (isP1Ready && isP2Ready)
        {
            SpawnFirstBall();
        }
    }

    public void PLayer1Ready()
    {
        isP1Ready = true;
        p1Ready.gameObject.SetActive(false);
        tryToBeat1.gameObject.SetActive(false);
        p1score1.gameObject.SetActive(true);
    }

    public void PLayer2Ready()
    {
        isP2Ready = true;
        p2Ready.gameObject.SetActive(false);
        tryToBeat2.gameObject.SetActive(false);
        p1score2.gameObject.SetActive(true);
    }

    private void SpawnFirstBall()
    {
        ballPrefab.gameObject.SetActive(true);
    }

    /// <summary>
    /// hp is the HP left after a loss and is also the icon index: going from 4 to 3 reddens hps[3].
    /// The guard skips negative values.
    /// </summary>
    public void hpSpriteUpdater(int hp)
    {
        if(hp >= 0)
        {
            hps[hp].GetComponent<SpriteRenderer>().sprite = hpRed;
        }
    }

    public void SetP1Score(float score)
    {
        // Both sides display the same shared time.
        p1score1.text = score.ToString("F2");
        p1score2.text = score.ToString("F2");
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
