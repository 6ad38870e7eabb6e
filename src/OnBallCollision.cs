/*
 * Adds the upgrade multiplier to this game's pong count each time this object's collider starts
 * touching another. The multiplier is cached in Start, after ActivesGiver has filled it in its
 * Awake.
 */
using UnityEngine;

public class OnBallCollision : MonoBehaviour
{
    private int multiplier;

    private ActivesGiver activesGiver;
    private OnePlayerUIManager uiManager;

    private void Awake()
    {
      uiManager = FindObjectOfType<OnePlayerUIManager>();
      activesGiver = FindObjectOfType<ActivesGiver>();
    }

    private void Start()
    {
      multiplier = activesGiver.activeMultiplier;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
      uiManager.IncreaseThisGamePongs(multiplier);
    }
}
