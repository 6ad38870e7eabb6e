/*
 * Drives one-player mode through scripted presses, waits and ball sends, then reads scene objects,
 * PlayerPrefs and the save file to check the game's rules. A game is traced from the ready screen,
 * through ball launch and speed growth, pong counting and lost lives, to the finished panel, the
 * record and the banked pongs. Upgrade nodes are set and saved before a game starts, so that the
 * game reads them when it opens. Skill-button drags and their saved positions are checked after
 * the host restarts.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OnePlayerTests : Game
{
    private static EndlessBall Ball => Get<EndlessBall>("Ball");

    /// <summary>
    /// Callers get a game whose ball is already moving: the default press plus 1.6 s matches the
    /// 0.1 s and 1.5 s waits that the first test needs before the ball has speed 6.
    /// </summary>
    private static void Start(string press = "press 540 300")
    {
        Open("OnePlayerButton");
        Run(press, "wait 1.6");
    }

    [Fact]
    public void One_player_plays_to_the_finished_panel_and_banks_the_pongs_once()
    {
        // A record of 0.5 is low enough that the finished score replaces it, and the label shows
        // it unformatted.
        PlayerPrefs.SetFloat("OnePlayerHighest", 0.5f);
        Open("OnePlayerButton");
        Assert.Equal(("Record:\n0.5", true, false), (Get<TMP_Text>("TryToBeat").text, Obj("P1Ready").activeSelf, Obj("Ball").activeSelf));
        Run("press 900 300", "wait 0.1");
        Assert.False(Obj("TryToBeat").activeSelf || Obj("P1Ready").activeSelf);
        // After the press, both paddles are at the same x of 1.62, so the paddle hit sent below
        // lands at that x.
        Assert.Equal((1.62, 1.62), (X("p1"), X("p1_2")));
        Run("wait 1.5");
        Assert.Equal(6, Ball.GetSpeed());
        Assert.True(Get<Rigidbody2D>("Ball").velocity.y > 0);
        Run("wait 2");
        // Two seconds after launch the speed has grown from 6 to 6.6, checked to three decimals.
        Assert.Equal(6.6f, Ball.GetSpeed(), 3);

        // The expected total is the game's count so far plus the one pong from the next send.
        int pongs = Get<OnePlayerUIManager>("Manager").thisGamesPongs + 1;
        Send(1.62f, 3.5f, 1);
        Assert.Equal("0 + " + pongs, Get<TMP_Text>("PongNumber").text);
        Assert.True(Get<Rigidbody2D>("Ball").velocity.y < 0);
        // Each send past the bottom at y -6.3 costs a life: two misses redden HP 3 and HP 2, and
        // the ball resets to the origin with speed 0 while the game goes on.
        Send(0, -6.3f, -1);
        Send(0, -6.3f, -1);
        Assert.Equal(("hpRed", "hpRed", "hp"), (Get<SpriteRenderer>("HP 3").sprite.name, Get<SpriteRenderer>("HP 2").sprite.name, Get<SpriteRenderer>("HP 1").sprite.name));
        Assert.Equal((Vector3.zero, 0f, false, 1f), (Obj("Ball").transform.position, Ball.GetSpeed(), Obj("FinishedPanel").activeSelf, Time.timeScale));
        Run("wait 1.6");
        // The third miss ends the default three-life game, and the score shown is the ball's
        // scoreTime to two decimals.
        Send(0, 6.3f, 1);
        float score = Ball.scoreTime;
        Assert.Equal(score.ToString("F2"), Get<TMP_Text>("Score").text);

        Assert.Equal((0f, 0f, true), (Get<SpriteRenderer>("Ball").color.a, Time.timeScale, Obj("FinishedPanel").activeSelf));
        Assert.Equal((score.ToString("F2"), score.ToString("F2")), (Get<TMP_Text>("FinishedScore").text, Get<TMP_Text>("HighestScore").text));
        // The stored record equals the two-decimal rounding of the score, so the formatted text is
        // parsed back before comparing.
        Assert.Equal(float.Parse(score.ToString("F2")), PlayerPrefs.GetFloat("OnePlayerHighest"));
        // The release and the extra press after the panel must not bank the pongs a second time,
        // so both the data and the file hold exactly one game's count.
        Run("release", "wait 1", "press 540 300", "wait 1");
        Assert.Equal(pongs, Host.Data.GetPongs());
        // The save file starts with the pong count as a four-byte integer.
        Assert.Equal(pongs, new BinaryReader(File.OpenRead(Path.Combine(folder, "SaveFile.AlmeTo"))).ReadInt32());
    }

    [Fact]
    public void A_record_is_kept_only_when_beaten()
    {
        // Three misses end a default game far below 100, so the stored record stays 100 and is
        // shown as "100.00".
        PlayerPrefs.SetFloat("OnePlayerHighest", 100);
        Start();
        for (int i = 0; i < 3; i++)
            Send(0, -6.3f, -1);
        Assert.Equal((100f, "100.00"), (PlayerPrefs.GetFloat("OnePlayerHighest"), Get<TMP_Text>("HighestScore").text));
    }

    [Fact]
    public void Bought_upgrades_apply_to_the_game()
    {
        // Every node is made active and saved before Start. The game then gets 5 HP, paddle scale
        // 0.15, a flipped p1 with a 210 degree arc, and 2 pongs per hit.
        Host.Data.nodes.ForEach(n => n.state = Node.State.ACTIVE);
        Object.FindObjectOfType<GameDataManager>().Save();
        Start();
        Assert.Equal((5, true, false), (Get<OnePlayerScoreManager>("Manager").Hp, Obj("HP 5").activeSelf, Obj("HP 6").activeSelf));
        Assert.Equal(0.15f, Obj("p1").transform.localScale.x, 3);
        Assert.Equal((new Vector3(0, 180, 180), Vector3.zero), (Obj("p1").transform.localEulerAngles, Obj("p1_2").transform.localEulerAngles));
        Assert.Equal((180f, 210f), (Get<PlatformEffector2D>("p1").rotationalOffset, Get<PlatformEffector2D>("p1").surfaceArc));
        Send(0, 3.5f, 1);
        Assert.Equal("0 + 2", Get<TMP_Text>("PongNumber").text);

        Run("click SlowTimeBtn StartSlowRoutine");
        // With bought slow time lasting 3 s, the ball is still slow at 2.75 s and back to full
        // speed at 3.25 s. The button is clickable again by 12.25 s, after the 12 s cooldown.
        Rally(2.75f);
        Assert.InRange(Ball.GetSpeed(), 1.5f, 1.7f);
        Rally(0.5f);
        Assert.InRange(Ball.GetSpeed(), 6, 7);
        Rally(9);
        Assert.True(Get<Image>("SlowTimeBtn").raycastTarget);

        Run("click WallSkillBtn SpawnWalls");
        // Bought walls give pairs 0 and 1 but no pair 2, and one of the two usages remains.
        Assert.Equal((true, true, false), (Obj("Up Wall 1").activeSelf, Obj("Down Wall 1").activeSelf, Obj("Up Wall 2").activeSelf));
        Assert.Equal("1", Get<TMP_Text>("WallSkillTxt").text);
    }

    [Fact]
    public void Slow_time_slows_the_ball_counts_down_and_refills_before_the_next_click()
    {
        Start();
        Run("click SlowTimeBtn StartSlowRoutine");
        // A click drops the speed to 1.5, shows the countdown and blocks further clicks on the
        // button.
        Assert.Equal((1.5f, true, false), (Ball.GetSpeed(), Obj("SlowTimeTxt").activeSelf, Get<Image>("SlowTimeBtn").raycastTarget));
        Rally(1);
        // One second into the default 2 s slow, the countdown reads about 1.
        Assert.Equal(1, float.Parse(Get<TMP_Text>("SlowTimeTxt").text), 1);
        Assert.Equal(0.39f, Get<Image>("SlowTimeBtn").color.a, 2);
        Run("click SlowTimeBtn StartSlowRoutine");
        // A click during the slow is refused and logged in the host output.
        Assert.Contains("refused", Host.Output.ToString());
        Rally(1.25f);
        Assert.Equal((6f, false), (Ball.GetSpeed(), Obj("SlowTimeTxt").activeSelf));
        // At 2.25 s after the click, the fill of about 0.12 matches 2.25 of the default 19 s
        // cooldown, counted from the click.
        Assert.InRange(Get<Image>("SlowTimeBtn").fillAmount, 0.1f, 0.15f);
        // At 19.25 s the cooldown is over: fill is full, the button is clickable and its alpha
        // returns from 0.39 to 0.7.
        Rally(17);
        Assert.Equal((1f, true), (Get<Image>("SlowTimeBtn").fillAmount, Get<Image>("SlowTimeBtn").raycastTarget));
        Assert.Equal(0.7f, Get<Image>("SlowTimeBtn").color.a, 2);
    }

    [Fact]
    public void Wall_skill_raises_walls_that_go_when_hit_and_comes_back_while_usages_last()
    {
        // The wallusages2 node allows two uses, while the default wall count gives only pair 0.
        Tree("wallusages2").state = Node.State.ACTIVE;
        Object.FindObjectOfType<GameDataManager>().Save();
        Start();
        Run("click WallSkillBtn SpawnWalls");
        Assert.Equal((true, true, false, "1"), (Obj("Up Wall 0").activeSelf, Obj("Down Wall 0").activeSelf, Obj("Up Wall 1").activeSelf, Get<TMP_Text>("WallSkillTxt").text));
        Run("click WallSkillBtn SpawnWalls");
        Assert.Contains("refused", Host.Output.ToString());
        Send(2, 4.05f, 1);
        // The button stays blocked while either wall of the pair is still standing.
        Assert.Equal((false, false), (Obj("Up Wall 0").activeSelf, Get<Image>("WallSkillBtn").raycastTarget));
        Send(2, -4.05f, -1);
        Assert.Equal((false, true), (Obj("Down Wall 0").activeSelf, Get<Image>("WallSkillBtn").raycastTarget));
        Run("click WallSkillBtn SpawnWalls");
        // The second use leaves no usages, so after both walls are hit the button stays blocked.
        Assert.Equal("0", Get<TMP_Text>("WallSkillTxt").text);
        Send(2, 4.05f, 1);
        Send(2, -4.05f, -1);
        Assert.False(Get<Image>("WallSkillBtn").raycastTarget);
    }
}

public class ButtonPositionTests : Game
{
    private static Vector2 At(string button) => ((RectTransform)Obj(button).transform).anchoredPosition;

    [Fact]
    public void Dragged_skill_buttons_warn_on_overlap_and_open_where_they_were_saved()
    {
        Open("OnePlayerButton");
        // These are the default anchored positions before any drag.
        Assert.Equal((new Vector2(-530, 1013), new Vector2(-530, 642)), (At("SlowTimeBtn"), At("WallSkillBtn")));
        // Dragging the slow button onto the wall button's area raises the overlap warning.
        Run("touch 60 1751", "click SlowTimeBtn Move", "wait 0.1", "click SlowTimeBtn CheckOverlap");
        Assert.True(Obj("OverlapWarning").activeSelf);
        // A drag clear of the other button hides the warning, and SavePos stores the new spot.
        Run("touch 700 1500", "click SlowTimeBtn Move", "wait 0.1", "click SlowTimeBtn CheckOverlap", "untouch", "click BtnPosSaver SavePos");
        Assert.False(Obj("OverlapWarning").activeSelf);
        Vector2 saved = At("SlowTimeBtn");
        // After the host restarts, only the moved button reopens at its saved position, and the
        // other button keeps its default.
        Host.Start();
        Open("OnePlayerButton");
        Assert.Equal((saved, new Vector2(-530, 642)), (At("SlowTimeBtn"), At("WallSkillBtn")));
        Assert.Equal(160, saved.x, 2);
    }
}
