/*
 * Set up from its tag, each settings slider starts from its saved PlayerPrefs value. Changes are
 * passed on: BGM volume goes to the persistent BGM object, and sensitivity is saved on pointer up.
 * The defaults -20, -16 and 0.18 match those read by BGM, SFX and EndlessTouchManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sliders : MonoBehaviour
{
    private BGM bgm;
    private float speed;

    private void Awake()
    {
        // This finds the BGM kept alive by DontDestroyOnLoad.
        bgm = FindObjectOfType<BGM>();

        if (tag == "bgmslider")
        {
            GetComponent<Slider>().value = PlayerPrefs.GetFloat("bgm", -20);

        }
        else if (tag == "sfxslider")
        {
            GetComponent<Slider>().value = PlayerPrefs.GetFloat("sfx", -16);
        }
        else if (tag == "sensitivitySlider")
        {
            speed = PlayerPrefs.GetFloat("sensitivity", 0.18f);
            GetComponent<Slider>().value = speed;
        }

    }

    public void CallSetVolumeOfBGM(float volume)
    {
        bgm.SetVolume(volume);
    }
    public void CallPointerUpOfBGM()
    {
        bgm.PointerUP();
    }


    public void SetSpeed(float sensitivity)
    {
        speed = sensitivity;
    }

    public void SensitivityOnPointerUp()
    {
        PlayerPrefs.SetFloat("sensitivity", speed);
    }
}
