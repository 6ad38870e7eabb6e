/*
 * Wraps PlayerPrefs keys for two high scores and for the saved screen positions of the slow-time
 * and wall-skill buttons. Scores are stored rounded to two decimals. When a key is absent, the
 * getters return fixed fallbacks.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public void SetEndlessHighestScore(float score)
    {
      // The "F2" round trip stores 7.456 as 7.46.
      PlayerPrefs.SetFloat("EndlessHighest", float.Parse(score.ToString("F2")));
    }

    public float GetEndlessHighestScore()
    {
      return PlayerPrefs.GetFloat("EndlessHighest", 0);
    }

    public void SetTPCOHighestScore(float score)
    {
      PlayerPrefs.SetFloat("TPCOHighest", float.Parse(score.ToString("F2")));
    }

    public float GetTPCOHighestScore()
    {
      return PlayerPrefs.GetFloat("TPCOHighest", 0);
    }

    /// <summary>
    /// Only the two score keys are deleted; the saved button positions stay.
    /// </summary>
    public void ResetHighScores()
    {
      PlayerPrefs.DeleteKey("EndlessHighest");
      PlayerPrefs.DeleteKey("TPCOHighest");
    }

    public void SetSlowTimeBtnPos(float x, float y)
    {
      PlayerPrefs.SetFloat("stbx", x);
      PlayerPrefs.SetFloat("stby", y);
    }

    public float GetSTBX()
    {
      // With nothing saved, the slow-time button falls back to (-530, 1013) and the wall-skill
      // button to (-530, 642).
      return PlayerPrefs.GetFloat("stbx", -530);
    }

    public float GetSTBY()
    {
      return PlayerPrefs.GetFloat("stby", 1013);
    }

    public void SetWallSskillBtnPos(float x, float y)
    {
      PlayerPrefs.SetFloat("wsbx", x);
      PlayerPrefs.SetFloat("wsby", y);
    }

    public float WSBX()
    {
      return PlayerPrefs.GetFloat("wsbx", -530);
    }

    public float WSBY()
    {
      return PlayerPrefs.GetFloat("wsby", 642);
    }
}
