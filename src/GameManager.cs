/*
 * Maps menu and in-game buttons to scene loads and time control. Each scene button fires the
 * animator's "start" trigger, waits one second, then loads the configured build index. The menu
 * and retry variants also set Time.timeScale back to 1 so that a paused or finished game can leave
 * its scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    [SerializeField] private int MenuSceneBI = 1;
    [SerializeField] private int OnePLayerSceneBI = 2;
    [SerializeField] private int UpgradeSceneBI = 3;
    [SerializeField] private int EndlessSceneBI = 4;
    [SerializeField] private int twoPlayerSceneBI = 5;
    [SerializeField] private int TPCOSceneBI = 6;

    [SerializeField] private Animator animator;
    private readonly float animatiorWaitTime = 1f;

    private SaveManager saveManager;

    void Awake()
    {
        saveManager = FindObjectOfType<SaveManager>();
    }

    /// <summary>
    /// The load itself is synchronous through LoadScene; only the delay before it is spread over
    /// frames.
    /// </summary>
    private IEnumerator LoadSceneAsync(int buildIndex)
    {

        animator.SetTrigger("start");
        // WaitForSeconds uses scaled time, so it would never end while timeScale is 0.
        yield return new WaitForSeconds(animatiorWaitTime);
        SceneManager.LoadScene(buildIndex);
    }

    public void TwoPlayerButton()
    {
        StartCoroutine(LoadSceneAsync(twoPlayerSceneBI));
    }

    public void EndlessButton()
    {
        StartCoroutine(LoadSceneAsync(EndlessSceneBI));
    }

    public void TPCOButton()
    {
        StartCoroutine(LoadSceneAsync(TPCOSceneBI));
    }

    public void OnePlayerButton()
    {
        StartCoroutine(LoadSceneAsync(OnePLayerSceneBI));
    }

    public void UpgradesButton()
    {
        StartCoroutine(LoadSceneAsync(UpgradeSceneBI));
    }

    public void MenuButton()
    {
        StartCoroutine(LoadSceneAsync(MenuSceneBI));
        // Setting timeScale right after starting the coroutine still works, because the wait only
        // starts counting on later frames.
        Time.timeScale = 1f;
    }

    public void BackButton()
    {
        // Resumes scaled time after PauseButton; no scene is loaded.
        Time.timeScale = 1f;
    }

    public void PauseButton()
    {
        // Freezes scaled time, which stops physics and deltaTime-driven movement; real-time waits
        // elsewhere keep running.
        Time.timeScale = 0f;
    }

    public void TwoPlayerAgainButton()
    {
        StartCoroutine(LoadSceneAsync(twoPlayerSceneBI));
        Time.timeScale = 1f;
    }

    public void EndlessAgainButton()
    {
        StartCoroutine(LoadSceneAsync(EndlessSceneBI));
        Time.timeScale = 1f;
    }

    public void TPCOAgainButton()
    {
        StartCoroutine(LoadSceneAsync(TPCOSceneBI));
        Time.timeScale = 1f;
    }

    public void OnePlayerAgainButton()
    {
        StartCoroutine(LoadSceneAsync(OnePLayerSceneBI));
        Time.timeScale = 1f;
    }

    public void ExitButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// Clearing is left to SaveManager, found in Awake.
    /// </summary>
    public void ResetHighscoreButton()
    {
        saveManager.ResetHighScores();
    }
}
