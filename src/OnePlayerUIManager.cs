/*
 * Drives the one-player screen: the record prompt, the ready hint, the running score, the HP
 * icons, the pong counter and the finish panel. Update hides the prompts and activates the ball on
 * input. The score manager and the collision scripts call the public setters as play goes on.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OnePlayerUIManager : MonoBehaviour
{
    [SerializeField] private DataHolder dataHolder;

    [SerializeField] private TextMeshProUGUI tryToBeat;
    [SerializeField] private TextMeshPro highestScore;
    [SerializeField] private TextMeshPro finishedPanelScore;
    [SerializeField] private TextMeshPro p1score;
    [SerializeField] private GameObject finishedPanel;
    [SerializeField] private GameObject[] hps = new GameObject[8];
    [SerializeField] private GameObject ballPrefab;
    [SerializeField] private GameObject p1Ready;
    [SerializeField] private Sprite hpRed;
    [SerializeField] private TextMeshPro pongNumber;

    private SlowTime slowTime;

    public int thisGamesPongs;
    private int pongsYet;

    private void Awake()
    {
        // The record is appended as the raw float, with no two-decimal formatting.
        tryToBeat.text = "Record:\n" + PlayerPrefs.GetFloat("OnePlayerHighest");

        slowTime = GetComponent<SlowTime>();
    }

    private void Start()
    {
        // pongsYet holds the stored total, and the counter shows it beside this game's pongs as
        // "total + new", starting at "total + 0".
        pongsYet = dataHolder.GetPongs();

        SetPongsText(0);
    }

    private void Update()
    {
        if (Input.touchCount > 0 || Input.GetMouseButton(0))
        {
            if (Input.touchCount > 0)
            {
                // A touch dismisses the prompts only when it lands in the lower half of the
                // screen, while the ball is activated for any touch or click. Screen.height / 2 is
                // integer division: a height of 1081 gives 540.
                if (Input.GetTouch(0).position.y < Screen.height / 2)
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

            ballPrefab.gameObject.SetActive(true);
        }
    }
    public void IncreaseThisGamePongs(int amount)
    {
        thisGamesPongs += amount;
        SetPongsText(thisGamesPongs);
    }

    private void SetPongsText(int pongs)
    {
        pongNumber.text = pongsYet + " + " + pongs;
    }

    /// <summary>
    /// Receives the HP left after a loss, which is also the index of the icon to redden: going from
    /// 3 HP to 2 reddens hps[2]. Every loss also resets the slow-time skill.
    /// </summary>
    public void HpSpriteUpdater(int hp)
    {
        slowTime.ResetTimes();
        if (hp >= 0)
        {
            hps[hp].GetComponent<SpriteRenderer>().sprite = hpRed;
        }
    }

    public void SetP1Score(float score)
    {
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

    /// <summary>
    /// Switches on icons from index 2 up to hp - 1; for hp 5 that is hps[2], hps[3] and hps[4].
    /// Icons 0 and 1 are never switched on here.
    /// </summary>
    public void ActivateHPSprites(int hp)
    {
        for (int i = 3; i <= hp; i++)
        {
            hps[i - 1].gameObject.SetActive(true);
        }
    }
}
