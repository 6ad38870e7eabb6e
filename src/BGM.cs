/*
 * Keeps one music-volume controller alive across scene loads and drives the mixer's "bgm"
 * parameter. SetVolume changes the mixer live, and PointerUP saves the last value that was set.
 */
using UnityEngine;
using UnityEngine.Audio;

public class BGM : MonoBehaviour
{
    public static BGM Instance { get; private set; }

    [SerializeField] private AudioMixer audioMixer;

    void Awake()
    {
        // The first instance stays, and any later copy destroys its whole object.
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    private void Start()
    {
        SetVolume(PlayerPrefs.GetFloat("bgm", -20));
    }

    private float volumeToSave;

    public void SetVolume(float volume)
    {
        volumeToSave = volume;
        audioMixer.SetFloat("bgm", volume);
    }

    public void PointerUP()
    {
        //Save into file/PlayerPrefs
        PlayerPrefs.SetFloat("bgm", volumeToSave);
    }
}
