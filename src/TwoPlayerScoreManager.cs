using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// Score manager for two player mode
/// </summary>
public class TwoPlayerScoreManager : MonoBehaviour
{
    private TwoPlayerUIManager uiManager;

    [SerializeField] private TwoPlayerBall ball;

    public int P1HPNumber { get; private set; } = 4;
    public int P2HPNumber { get; private set; } = 4;
    
    private void Awake()
    {
        uiManager = FindObjectOfType<TwoPlayerUIManager>();
    }
    public void DecreaseHP(int player)
    {
        if (player == 2)
        {
            P1HPNumber--;
            uiManager.MakeHPRed(1, P1HPNumber);
        }
        else if (player == 1)
        {
            P2HPNumber--;
            uiManager.MakeHPRed(2, P2HPNumber);
        }
        if (P1HPNumber == 0 || P2HPNumber == 0)
        {
            var color = ball.GetComponent<SpriteRenderer>().color;
            color.a = 0;
            ball.GetComponent<SpriteRenderer>().color = color;
            Time.timeScale = 0f;
            uiManager.ShowFinishedPanel();
            ball.gameObject.SetActive(false);
        }
    }
}
