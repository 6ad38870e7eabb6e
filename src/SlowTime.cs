/*
 * Runs the slow-time skill: a press cuts the ball's speed to a percentage for a while, then
 * restores it. Meanwhile the button shows a countdown and refills over the cooldown. Duration and
 * cooldown come from the ActivesGiver on the same object. The UI manager calls ResetTimes on each
 * HP loss, which stops all of these coroutines at once.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class SlowTime : MonoBehaviour
{
    /// <summary>
    /// Percentage of the current speed kept while slowed: with 25, a speed of 12 becomes 3.
    /// </summary>
    [SerializeField] private float slowPercent = 25;
    private float slowDuration = 2.0f;
    private float slowCooldown = 19;
    [SerializeField, Range(0, 1)] private float skillAvailableImageAlpha = 0.7f;
    [SerializeField, Range(0, 1)] private float skillUnvailableImageAlpha = 0.39f;

    [SerializeField] private EndlessBall ball;

    [SerializeField] private GameObject slowTimeBtn;
    [SerializeField] private TextMeshPro slowTimeBtnTxt;

    private Image slowTimeBtnImg;

    private ActivesGiver activesGiver;

    private void Awake()
    {
        activesGiver = GetComponent<ActivesGiver>();
    }

    private void Start()
    {
        slowTimeBtnImg = slowTimeBtn.GetComponent<Image>();

        slowDuration = activesGiver.activeSlowDuration;
        slowCooldown = activesGiver.activeSlowCoolDown;
    }

    private void Update()
    {
        // Brings the button back to the available alpha once the ball moves and the fill is full;
        // this is what re-brightens it after ResetTimes dims it.
        if (ball.GetSpeed() != 0 && slowTimeBtnImg.fillAmount == 1)
            slowTimeBtnImg.color = new Color(slowTimeBtnImg.color.r, slowTimeBtnImg.color.g, slowTimeBtnImg.color.b, skillAvailableImageAlpha);
    }

    public void StartSlowRoutine()
    {
        // A press does nothing while the ball is stopped.
        if(ball.GetSpeed() != 0)
            StartCoroutine(SlowTimeRoutine());
    }

    private IEnumerator SlowTimeRoutine()
    {
        StartCoroutine(SlowTimeBtnAnimationRoutine());
        
        // The speed at the moment of the press is saved and restored after slowDuration real-time
        // seconds, so the wait ignores timeScale.
        float firstSpeed = ball.GetSpeed();
        ball.SetSpeed(firstSpeed * slowPercent / 100);

        StartCoroutine(SlowTimeBtnTimerRoutine());

        yield return new WaitForSecondsRealtime(slowDuration);
        ball.SetSpeed(firstSpeed);
    }

    private IEnumerator SlowTimeBtnTimerRoutine()
    {
        float timeLeft = slowDuration;
        slowTimeBtnTxt.gameObject.SetActive(true);
        slowTimeBtnTxt.text = timeLeft.ToString();

        // Counts down by scaled deltaTime, unlike the real-time wait, showing two decimals and
        // "0.0" on the last frame. The first text, set before the loop, uses default formatting.
        while (timeLeft >= 0)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft >= 0)
                slowTimeBtnTxt.text = timeLeft.ToString("F2");
            else
                slowTimeBtnTxt.text = "0.0";

            yield return null;
        }

        slowTimeBtnTxt.gameObject.SetActive(false);
    }

    private IEnumerator SlowTimeBtnAnimationRoutine()
    {
        slowTimeBtnImg.raycastTarget = false;

        Color imageColor = slowTimeBtnImg.color;

        imageColor.a = skillUnvailableImageAlpha;
        slowTimeBtnImg.color = imageColor;

        float timeElapsed = 0f;

        // The fill rises linearly from 0 to 1 over slowCooldown seconds: with 19 s, it is 0.5
        // after 9.5 s. Clicks stay blocked until the loop ends.
        while(timeElapsed < slowCooldown)
        {
            slowTimeBtnImg.fillAmount = Mathf.Lerp(0, 1, (timeElapsed / slowCooldown));
            timeElapsed += Time.deltaTime;

            yield return null;
        }

        slowTimeBtnImg.fillAmount = 1;
        imageColor.a = skillAvailableImageAlpha;
        slowTimeBtnImg.color = imageColor;

        slowTimeBtnImg.raycastTarget = true;
    }

    /// <summary>
    /// Stopping every coroutine also means SlowTimeRoutine never restores the saved speed. The
    /// button is left clickable at full fill but dimmed, until Update raises its alpha.
    /// </summary>
    public void ResetTimes()
    {
        StopAllCoroutines();

        slowTimeBtnTxt.gameObject.SetActive(false);
        slowTimeBtnImg.fillAmount = 1;
        slowTimeBtnImg.color = new Color(slowTimeBtnImg.color.r, slowTimeBtnImg.color.g, slowTimeBtnImg.color.b, skillUnvailableImageAlpha);
        slowTimeBtnImg.raycastTarget = true;
    }
}
