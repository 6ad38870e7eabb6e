/*
 * Plays the four modes end to end from the menu. Screen touches steer the paddles, the ball is
 * placed past an end line to cost a life, and the checks read paddle positions, power-up state,
 * hit-point sprites, finished panels and saved records. Falling treats a power-up as in flight
 * when its private speed field is positive, and Catch launches a power-up and expects it back at
 * its parking spot (0, 5.2). Private members are reached by reflection, so renaming speed or
 * SpawnPowerUp breaks these tests.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ModesTests : Game
{
    private static readonly string[] powerUps = { "DecreaseSpeedPU", "WallPU", "IncreaseSizePU" };

    private static bool Falling() => powerUps.Any(name => (float)Field(Get<PUMover>(name), "speed") > 0);

    private static void Miss(int times, float y = -6.3f)
    {
        // Each call places the ball at (0, y) already moving outward at |y| per second, so y -6.3
        // gives velocity -6.3; the sign of y picks the end.
        for (int i = 0; i < times; i++)
            Send(0, y, y);
    }

    [Fact]
    public void Endless_steers_both_paddles_on_screen_drops_power_ups_and_keeps_its_record()
    {
        PlayerPrefs.SetFloat("EndlessHighest", 0.25f);
        Open("EndlessButton");
        Assert.Equal("Record:\n0.25", Get<TMP_Text>("TryToBeat").text);
        Assert.False(Falling());
        Run("touch 1080 300", "wait 1");
        // One touch at screen x 1080 moves both Endless paddles to the same x, 1.83.
        Assert.Equal((1.83, 1.83), (X("p1"), X("p1_2")));
        Assert.Equal((true, false), (Obj("Ball").activeSelf, Obj("P1Ready").activeSelf));
        // Rally stops as soon as Falling reports a power-up, or after 7 s; the next assertion
        // fails if none spawned in that time.
        Rally(7, Falling);
        Assert.True(Falling());
        Run("untouch");
        Rally(3);
        Assert.False(Falling());
        // Three seconds after the release the falling power-up is done, and the wall one sits at
        // (0, 5.2), the spot Catch expects.
        Assert.Equal(new Vector3(0, 5.2f), Obj("WallPU").transform.position);
        Rally(7.5f, Falling);
        Assert.True(Falling());

        Miss(3);
        Assert.Equal(("hpRed", false), (Get<SpriteRenderer>("HP 2").sprite.name, Obj("FinishedPanel").activeSelf));
        // Three misses at y -6.3 only turn HP 2 red; one more at the other end ends the run.
        Miss(1, 6.3f);
        float score = Get<EndlessBall>("Ball").scoreTime;
        // The record equals the score rounded to two decimals, so a scoreTime of 12.3456 saves
        // 12.35, because it beats 0.25.
        Assert.Equal((true, 0f, float.Parse(score.ToString("F2"))), (Obj("FinishedPanel").activeSelf, Time.timeScale, PlayerPrefs.GetFloat("EndlessHighest")));
        Assert.Equal((score.ToString("F2"), score.ToString("F2")), (Get<TMP_Text>("FinishedScore").text, Get<TMP_Text>("HighestScore").text));
    }

    private static PUMover Catch(string name)
    {
        PUMover powerUp = Get<PUMover>(name);
        powerUp.MoveStart(0, -3.4f);
        Run("wait 0.2");
        Assert.Equal(new Vector3(0, 5.2f), powerUp.transform.position);
        return powerUp;
    }

    [Fact]
    public void Power_ups_slow_the_ball_enlarge_the_paddle_for_seven_seconds_and_raise_a_wall()
    {
        Open("EndlessButton");
        Run("touch 540 300", "wait 1.7");
        Catch("WallPU");
        Assert.True(Obj("PU Wall 4").activeSelf && !Obj("PU Wall 3").activeSelf);
        // Only Wall 4 is raised, and sending the ball down onto it at x 2 removes it, so the wall
        // stops one hit.
        Send(2, -4.05f, -1);
        Assert.False(Obj("PU Wall 4").activeSelf);
        float speed = Get<EndlessBall>("Ball").GetSpeed();
        Catch("DecreaseSpeedPU");
        // The slowdown scales the speed by 0.7, for example 10 to 7.
        Assert.Equal(speed * 0.7f, Get<EndlessBall>("Ball").GetSpeed(), 3);
        Catch("IncreaseSizePU");
        Assert.Equal(0.13f, Obj("p1").transform.localScale.x, 3);
        Run("wait 6.5");
        // Scale x is 0.13 against the normal 0.1 and still holds 6.5 s later, but half a second
        // after that it is back.
        Assert.Equal(0.13f, Obj("p1").transform.localScale.x, 3);
        Run("wait 0.5");
        Assert.Equal(0.1f, Obj("p1").transform.localScale.x, 3);

        Get<PUMover>("WallPU").MoveStart(2, -5.1f);
        Run("wait 0.1");
        Assert.Equal(new Vector3(0, 5.2f), Obj("WallPU").transform.position);
    }

    [Fact]
    public void The_size_power_up_is_not_chosen_again_for_three_spawns()
    {
        Open("EndlessButton");
        PUManager manager = Get<PUManager>("Manager");
        int sinceSize = 3;
        for (int i = 0; i < 60; i++)
        {
            // SpawnPowerUp is private, so it is called through reflection; Single then fails
            // unless exactly one power-up is falling.
            typeof(PUManager).GetMethod("SpawnPowerUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(manager, null);
            PUMover chosen = powerUps.Select(Get<PUMover>).Single(p => (float)Field(p, "speed") > 0);
            Assert.True(chosen.name != "IncreaseSizePU" || sinceSize >= 3);
            sinceSize = chosen.name == "IncreaseSizePU" ? 0 : sinceSize + 1;
            // Ending the chosen one means the next Single sees only the new pick; the counter
            // starting at 3 lets the first pick be the size power-up.
            chosen.Ended();
        }
        // The size power-up must have come up at least once in 60 spawns.
        Assert.True(sinceSize < 60);
    }

    [Fact]
    public void Two_players_steer_their_own_half_and_play_to_the_finished_panel()
    {
        Open("TwoPlayerButton");
        Run("touch 900 300", "wait 0.5");
        Assert.Equal((1.62, 0.0), (X("p1"), X("p2")));
        // A touch low on the screen (y 300) moves only p1, and the ball waits until P2 is also
        // ready.
        Assert.Equal((false, true, false), (Obj("P1Ready").activeSelf, Obj("P2Ready").activeSelf, Obj("Ball").activeSelf));
        Run("touch 180 300 180 1900", "wait 0.5");
        // The second touch at y 1900 steers p2, both paddles take x -1.62, and with both players
        // ready the ball appears.
        Assert.Equal((-1.62, -1.62), (X("p1"), X("p2")));
        Assert.Equal((false, true), (Obj("P2Ready").activeSelf, Obj("Ball").activeSelf));
        Run("untouch", "wait 1.6");
        Assert.True(Get<Rigidbody2D>("Ball").velocity.magnitude > 5);

        Miss(1, 6.3f);
        // A miss at y 6.3 costs P1 its fourth point and recentres the ball.
        Assert.Equal(("hpRed", Vector3.zero), (Get<SpriteRenderer>("P1 HP 4").sprite.name, Obj("Ball").transform.position));
        Miss(3);
        Assert.Equal(("hpRed", false), (Get<SpriteRenderer>("P2 HP 2").sprite.name, Obj("FinishedPanel").activeSelf));
        Miss(1);
        // After three misses at y -6.3 have taken P2 down to HP 2, a fourth finishes the game: the
        // panel shows, time stops and the ball fades to alpha 0.
        Assert.Equal((true, 0f, 0f), (Obj("FinishedPanel").activeSelf, Time.timeScale, Get<SpriteRenderer>("Ball").color.a));
    }

    [Fact]
    public void Co_op_shares_the_score_and_keeps_its_record()
    {
        PlayerPrefs.SetFloat("TPCOHighest", 0.5f);
        Open("TPCOButton");
        Assert.Equal(("Record:\n0.5", "Record:\n0.5"), (Get<TMP_Text>("TryToBeat1").text, Get<TMP_Text>("TryToBeat2").text));
        Run("touch 900 300", "wait 0.2");
        Assert.False(Obj("Ball").activeSelf);
        Run("touch 900 300 180 1900", "wait 0.2", "untouch", "wait 2");
        // After both touches, a release and 2 s, the ball runs, Score1 is shown and TryToBeat2 is
        // hidden.
        Assert.Equal((true, true, false), (Obj("Ball").activeSelf, Obj("Score1").activeSelf, Obj("TryToBeat2").activeSelf));
        Miss(3);
        Assert.False(Obj("FinishedPanel").activeSelf);
        Miss(1);
        float score = Get<EndlessBall>("Ball").scoreTime;
        // Co-op reuses EndlessBall's scoreTime, which shows the same on both score labels and on
        // the highest-score label.
        Assert.Equal((score.ToString("F2"), score.ToString("F2"), score.ToString("F2")), (Get<TMP_Text>("Score1").text, Get<TMP_Text>("Score2").text, Get<TMP_Text>("HighestScore").text));
        Assert.Equal((true, float.Parse(score.ToString("F2"))), (Obj("FinishedPanel").activeSelf, PlayerPrefs.GetFloat("TPCOHighest")));
    }

    [Fact]
    public void Every_mode_pauses_resumes_and_opens_the_menu_or_itself_again()
    {
        foreach ((string open, string again, string scene) in new[] { ("OnePlayerButton", "OnePlayerAgainButton", "OnePlayer"),
            ("EndlessButton", "EndlessAgainButton", "Endless"), ("TwoPlayerButton", "TwoPlayerAgainButton", "TwoPlayer"), ("TPCOButton", "TPCOAgainButton", "TPCO") })
        {
            Open(open);
            Run("click GameManager PauseButton");
            Assert.Equal(0, Time.timeScale);
            Run("click GameManager BackButton");
            Assert.Equal(1, Time.timeScale);
            GameObject ball = Obj("Ball");
            Run("click GameManager PauseButton");
            // Open's 1.1 s wait runs while paused, yet the scene reloads with time back at 1 and a
            // new Ball object.
            Open(again);
            Assert.Equal((1f, scene), (Time.timeScale, SceneManager.GetActiveScene().name));
            Assert.NotSame(ball, Obj("Ball"));
            Run("click GameManager PauseButton");
            Open("MenuButton");
            Assert.Equal((1f, "Menu"), (Time.timeScale, SceneManager.GetActiveScene().name));
        }
    }
}
