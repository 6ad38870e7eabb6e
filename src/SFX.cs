/*
 * Controls the "sfx" mixer level and lets the player hear it. StartPlaySFX plays a random clip
 * every 0.75 seconds until StopPlaySFX cancels it and saves the last volume set.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SFX : MonoBehaviour
{
    [SerializeField] private AudioMixer audioMixer;
    [SerializeField] private AudioClip[] sfx;

    private float volumeToSave;
    private AudioSource audioSource;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        SetVolume(PlayerPrefs.GetFloat("sfx", -16));
    }

    public void SetVolume(float volume)
    {
        volumeToSave = volume;
        audioMixer.SetFloat("sfx", volume);
    }

    public void StartPlaySFX()
    {
        // Zero delay plays the first clip at once, and each play replaces the previous clip on the
        // single AudioSource.
        InvokeRepeating("PlayRandomSFX", 0, 0.75f);
    }

    public void StopPlaySFX()
    {
        CancelInvoke("PlayRandomSFX");
        // The volume is saved only when the preview stops, not on every SetVolume.
        PlayerPrefs.SetFloat("sfx", volumeToSave);
    }

    private void PlayRandomSFX()
    { 
        audioSource.clip = sfx[UnityEngine.Random.Range(0, sfx.Length)];
        audioSource.Play();
    }
}
