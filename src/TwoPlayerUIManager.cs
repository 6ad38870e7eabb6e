/*
 * Drives the two-player HUD. It hides each player's ready prompt on that player's first touch and
 * shows the ball once both players are ready. It also turns HP icons red as hits land and shows
 * the finished panel when the game ends.
 */
using UnityEngine;
using TMPro;

public class TwoPlayerUIManager : MonoBehaviour
{

    [SerializeField]
    private GameObject ballPrefab;

    [Header("HP IMAGES")]
    [SerializeField]
    private GameObject[] p1hps = new GameObject[4];
    [SerializeField]
    private GameObject[] p2hps = new GameObject[4];

    [SerializeField]
    private GameObject p1Ready;
    [SerializeField]
    private GameObject p2Ready;
    [SerializeField]
    private GameObject finishedPanel;
    [SerializeField]
    private Sprite hpRed;

    private bool isP1Ready = false;
    private bool isP2Ready = false;

    private void Update()
    {
        // This check runs every frame, so once both flags are set the ball object is activated
        // again each frame, and it stays active.
        if (isP1Ready && isP2Ready)
            SpawnFirstBall();
    }
    public void PLayer1Ready()
    {
        isP1Ready = true;
        p1Ready.gameObject.SetActive(false);
    }
    public void PLayer2Ready()
    {
        isP2Ready = true;
        p2Ready.gameObject.SetActive(false);
    }
    private void SpawnFirstBall()
    {
        // This activates the object already referenced here rather than creating a new copy.
        ballPrefab.gameObject.SetActive(true);
    }
    /// <summary>
    /// hp is the count that remains after the hit and is used as an index. With four icons, the
    /// first hit passes 3 and reddens the last icon. Negative values are ignored, and hp must be
    /// below the array length.
    /// </summary>
    public void MakeHPRed(int player, int hp)
    {
        if (player == 1)
        {
            if (hp >= 0)
                p1hps[hp].GetComponent<SpriteRenderer>().sprite = hpRed;
        }
        else if (player == 2)
        {
            if (hp >= 0)
                p2hps[hp].GetComponent<SpriteRenderer>().sprite = hpRed;
        }

    }

    public void ShowFinishedPanel()
    {
        finishedPanel.gameObject.SetActive(true);
    }
}
