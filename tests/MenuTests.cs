/*
 * Drives the boot menu through typed host commands and checks what each control leaves behind: the
 * active scene, animator triggers, audio clips, mixer levels, slider values and PlayerPrefs keys.
 * Timing is checked through waits. A second Host.Start within a test acts as a restart on the same
 * data folder, so values read after it must have been saved. The exit command goes through
 * Host.Run directly, because Run fails on any command that ends the game.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void Boot_opens_the_menu_with_the_saved_pongs_and_keeps_the_music_across_scenes()
    {
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(Host.Mixer.GetFloat("bgm", out float bgm) && bgm == -20);
        Host.Data.SetPongs(321);
        // Saving and then booting again on the same folder is what makes the 321 label prove the
        // count was written and read back, not just kept in memory.
        Object.FindObjectOfType<GameDataManager>().Save();
        Host.Start();
        Assert.Equal("321", Get<TMP_Text>("Pongs").text);
        // Taken before the load: afterwards the only BGM found must be this same object, so it
        // outlived the scene change and the Upgrade scene added no second one.
        BGM music = BGM.Instance;
        Open("UpgradesButton");
        Assert.Equal("Upgrade", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { music }, Object.FindObjectsOfType<BGM>());
    }

    [Fact]
    public void Each_scene_button_sets_the_start_trigger_and_opens_its_scene_a_second_later()
    {
        foreach ((string button, string scene) in new[] { ("OnePlayerButton", "OnePlayer"), ("UpgradesButton", "Upgrade"),
            ("EndlessButton", "Endless"), ("TwoPlayerButton", "TwoPlayer"), ("TPCOButton", "TPCO") })
        {
            // 0.9 s is just short of the delay, so the start trigger is set but Menu is still
            // active; the next 0.2 s crosses it.
            Run("click GameManager " + button, "wait 0.9");
            Assert.Equal(("start", "Menu"), (Get<Animator>("GameManager").lastTrigger, SceneManager.GetActiveScene().name));
            Run("wait 0.2");
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Open("MenuButton");
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void Pause_stops_time_back_restarts_it_and_exit_quits()
    {
        Run("click GameManager PauseButton");
        Assert.Equal(0, Time.timeScale);
        Run("click GameManager BackButton");
        Assert.Equal(1, Time.timeScale);
        // A false result from Host.Run means the game ended, which Run would reject.
        Assert.False(Host.Run("click GameManager ExitButton"));
    }

    [Fact]
    public void Menu_transitions_sounds_balls_and_light_play()
    {
        foreach ((string method, string trigger) in new[] { ("OnOPClick", "op"), ("OnBOPClick", "bop"), ("OnTPClick", "tp"), ("OnBTPClick", "btp") })
        {
            Run("click MenuTransitions " + method);
            Assert.Equal(trigger, Get<Animator>("MenuTransitions").lastTrigger);
        }
        AudioSource audio = Get<AudioSource>("MenuSFX");
        Run("click MenuSFX PlayPauseIn");
        Assert.Equal("pauseIn1", audio.clip.name);
        Run("click MenuSFX PlayPauseOut");
        Assert.Equal("pauseOut1", audio.clip.name);
        Run("click MenuSFX PlayMenuButton");
        Assert.StartsWith("menuButton", audio.clip.name);
        Assert.Contains((Vector2)Obj("MenuBalls").transform.localPosition, new[] { Vector2.zero, new Vector2(0, 8.8f), new Vector2(-6.2f, 0), new Vector2(-2.6f, 0) });

        RectTransform light = (RectTransform)Obj("Light").transform;
        light.anchoredPosition = new Vector2(1, 1);
        Run("wait 0.1");
        // Worked value: starting from 1, x is 1.1^6 ≈ 1.772 after 0.1 s, compared to three
        // decimals.
        Assert.Equal(1.1f * 1.1f * 1.1f * 1.1f * 1.1f * 1.1f, light.anchoredPosition.x, 3);
        Run("wait 0.5");
        // The expected 0.5 × 1.1^20 ≈ 3.364 shows that x after the longer wait is not simply 1.772
        // grown further.
        Assert.Equal(0.5f * System.MathF.Pow(1.1f, 20), light.anchoredPosition.x, 3);
    }

    [Fact]
    public void Settings_sliders_set_the_mixer_and_save_on_release()
    {
        Assert.Equal((-20f, -16f, 0.18f), (Get<Slider>("BGMSlider").value, Get<Slider>("SFXSlider").value, Get<Slider>("SensitivitySlider").value));
        Run("click BGMSlider CallSetVolumeOfBGM -5");
        Assert.True(Host.Mixer.GetFloat("bgm", out float bgm) && bgm == -5);
        // Dragging changes the mixer at once but writes nothing to PlayerPrefs, hence the -20
        // fallback; saving waits for the release call.
        Assert.Equal(-20, PlayerPrefs.GetFloat("bgm", -20));
        Run("click BGMSlider CallPointerUpOfBGM");

        AudioSource audio = Get<AudioSource>("SFX");
        Run("click SFXSlider StartPlaySFX", "click SFXSlider SetVolume -3", "wait 0.1");
        Assert.True(audio.isPlaying && audio.clip.name.StartsWith("sfx"));
        Assert.True(Host.Mixer.GetFloat("sfx", out float sfx) && sfx == -3);
        Run("click SFXSlider StopPlaySFX");
        // The flag is cleared by hand, so the one-second wait checks that nothing starts the
        // sample again after StopPlaySFX.
        audio.isPlaying = false;
        Run("wait 1");
        Assert.False(audio.isPlaying);

        Run("click SensitivitySlider SetSpeed 0.4", "click SensitivitySlider SensitivityOnPointerUp");
        Host.Start();
        // The SFX slider gets no release call before the restart, so its -3 was saved somewhere in
        // the StartPlaySFX, SetVolume, StopPlaySFX sequence.
        Assert.Equal((-5f, -3f, 0.4f), (Get<Slider>("BGMSlider").value, Get<Slider>("SFXSlider").value, Get<Slider>("SensitivitySlider").value));
        Assert.True(Host.Mixer.GetFloat("bgm", out bgm) && bgm == -5);
        Run("click BGMSlider CallPointerUpOfBGM", "click SFXSlider StartPlaySFX", "click SFXSlider StopPlaySFX", "click SensitivitySlider SensitivityOnPointerUp");
        Assert.Equal((-5f, -3f, 0.4f), (PlayerPrefs.GetFloat("bgm"), PlayerPrefs.GetFloat("sfx"), PlayerPrefs.GetFloat("sensitivity")));
    }

    [Fact]
    public void Reset_high_scores_deletes_the_endless_and_co_op_records()
    {
        PlayerPrefs.SetFloat("EndlessHighest", 12);
        PlayerPrefs.SetFloat("TPCOHighest", 8);
        PlayerPrefs.SetFloat("OnePlayerHighest", 5);
        Run("click GameManager ResetHighscoreButton");
        // The -1 fallbacks show that both keys were deleted, while OnePlayerHighest keeps 5.
        Assert.Equal((-1f, -1f, 5f), (PlayerPrefs.GetFloat("EndlessHighest", -1), PlayerPrefs.GetFloat("TPCOHighest", -1), PlayerPrefs.GetFloat("OnePlayerHighest")));
    }
}
