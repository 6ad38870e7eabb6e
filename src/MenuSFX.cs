/*
 * Plays pause-in, pause-out or random menu-button clips on the AudioSource cached in Awake; each
 * call swaps the clip and restarts playback.
 */
using UnityEngine;
using UnityEngine.Audio;

public class MenuSFX : MonoBehaviour
{
    [SerializeField] private AudioClip pauseIn;
    [SerializeField] private AudioClip pauseOut;
    [SerializeField] private AudioClip[] menuButton;
    private AudioSource audioSource;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayPauseIn()
    {
        audioSource.clip = pauseIn;
        audioSource.Play();
    }

    public void PlayPauseOut()
    {
        audioSource.clip = pauseOut;
        audioSource.Play();
    }

    public void PlayMenuButton()
    {
        // Integer Range excludes 2: only indexes 0 and 1 play.
        audioSource.clip = menuButton[Random.Range(0, 2)];
        audioSource.Play();
    }
}
