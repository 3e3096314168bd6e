using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example host joins it, plays it with a player's commands and
// reads the result from the game's objects and from what the stand-in prints.
public class GameTests
{
    /// <summary>
    /// Every line that Engine prints during one test, in order. The sound, report, ad and scene
    /// assertions compare against it.
    /// </summary>
    readonly List<string> printed = new List<string>();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets an empty list. Seeding Random
    /// before Host.Start makes every random choice in the game repeat from run to run.
    /// </summary>
    public GameTests()
    {
        Engine.Output = printed.Add;
        UnityEngine.Random.InitState(1);
        Host.Start();
    }

    /// <summary>
    /// Each command goes to Host.Do in order. The forms used here are click, down, move and up with
    /// two coordinates, press and release with a KeyCode name, and wait with seconds.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Do(command);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    static T[] All<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>();

    /// <summary>
    /// Throws if no active object has that name or it has no sprite. GameObject.Find skips inactive
    /// objects, so callers can only read visible ones.
    /// </summary>
    static string Sprite(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;

    static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

    // Runs frame by frame until the condition holds, for at most the given seconds.
    static bool Until(System.Func<bool> condition, float seconds)
    {
        // The condition is checked before each frame and once more at the end, so a result of
        // false means it never held. With 6 seconds this is about 360 frames of 1/60 s.
        for (float t = 0; t < seconds && !condition(); t += Time.deltaTime)
            Engine.Run(Time.deltaTime);
        return condition();
    }

    /// <summary>
    /// Any click on the title loads MainMenu, as the first test shows with a click at 3 -2. The
    /// wait lets the load take effect, since it only happens at the end of a frame.
    /// </summary>
    static void ToMenu() => Do("click 0 0", "wait 0.1");

    // Ends on the frame that loads Base.
    static void ToRun(bool versus)
    {
        ToMenu();
        // The left point starts a one-player run and the right one a versus run. The 6 s cap
        // covers the 3 s intro that One_player_start measures.
        Do(versus ? "click 4 2" : "click -4 2");
        Assert.True(Until(() => Scene == "Base", 6));
    }

    // Without a jump, a wall pushes the runner back into the disposal.
    static void ToGameOver() => Assert.True(Until(() => GameObject.Find("Runner") == null, 40));

    [Fact]
    public void A_click_on_the_title_loads_the_main_menu()
    {
        Do("click 3 -2", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void The_menu_character_picks_two_or_three_times_then_looks_around()
    {
        // Until is not used here because the test records sprite changes over a fixed 40 s, which
        // is 2400 frames.
        ToMenu();
        var seen = new List<char>();
        for (int frame = 0; frame < 60 * 40; frame++)
        {
            // For a sprite whose name starts with P, the sixth character stands for the pick step.
            // Any other sprite counts as L. Only changes are kept, so a run such as 1,2,1,2,1,L
            // gives the string "12121L", which the regex needs five cycles of after the leading 1.
            char c = Sprite("Character")[0] == 'P' ? Sprite("Character")[5] : 'L';
            if (seen.Count == 0 || seen[^1] != c)
                seen.Add(c);
            Engine.Run(Time.deltaTime);
        }
        Assert.Matches("^1((21){2,3}L){5}", string.Concat(seen));
    }

    [Fact]
    public void One_player_start()
    {
        ToMenu();
        // The second click comes during the intro. The last assertion shows that it does not
        // switch the mode to Versus.
        Do("click -4 2", "wait 0.1", "click 4 2");
        Assert.True(Until(() => Sprite("Character") == "Startled", 3));
        // Later times are measured from the frame that shows Startled. Assert.Equal with precision
        // 1 rounds both sides to one decimal, so 1.22 s still matches 1.2.
        float arrived = Time.time;
        Assert.Equal("Cop 1", All<CopScript>().Single().name);
        Assert.Contains("sound: Startled Sound", printed);
        Assert.True(Until(() => GameObject.Find("Character Run") != null, 2));
        Assert.Equal(1.2, Time.time - arrived, 1);
        Assert.True(Until(() => GameObject.Find("Fade").GetComponent<SpriteRenderer>().color.a > 0, 2));
        Assert.Equal(2.5, Time.time - arrived, 1);
        Assert.True(Until(() => Scene == "Base", 1));
        Assert.Equal(3, Time.time - arrived, 1);
        Assert.Equal(PersistentData.GameMode.SinglePlayer, PersistentData.Instance.mode);
    }

    [Theory]
    [InlineData(0, "Cop 1")]
    [InlineData(1, "Cop 3")]
    public void A_chosen_cop_wins_once_the_PoliceMan_pref_is_set(int policeMan, string cop)
    {
        ToMenu();
        // Set after the menu loads but before the click that picks the cop. PoliceIndex is forced
        // to 2, so pref 0 expects Cop 1 whatever the index, while pref 1 expects Cop 3.
        PlayerPrefs.SetInt("PoliceMan", policeMan);
        MenuManager.Instance.PoliceIndex = 2;
        Do("click -4 2", "wait 0.1");
        Assert.Equal(cop, All<CopScript>().Single().name);
    }

    [Fact]
    public void Versus_start()
    {
        ToRun(true);
        Assert.Equal(PersistentData.GameMode.Versus, PersistentData.Instance.mode);
    }

    [Fact]
    public void Credits()
    {
        ToMenu();
        // Opening the letter at 7.5 4 reports the credits achievement at 100.
        Do("click 7.5 4", "wait 0.1");
        GameObject letter = GameObject.Find("Credits Letter");
        Assert.Contains("achievement reported: ACHIEVEMENT_ID_PLACEHOLDER 100", printed);
        // The letter is kept from before, because once a click at 0 -2 has closed it,
        // GameObject.Find no longer finds the inactive object.
        Do("click 0 -2", "wait 0.1");
        Assert.False(letter.activeSelf);
        // A press at -6 -4 grabs the Credits Note, whose spot the next test shows, and drags it to
        // the right. This re-enables the closed letter's Animator.
        Do("down -6 -4", "wait 0.1", "move 6 -4", "wait 0.1", "up", "wait 0.1");
        Assert.True(letter.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void A_drag_moves_the_object_on_its_axes_keeping_the_grab_offset()
    {
        ToMenu();
        Transform note = GameObject.Find("Credits Note").transform;
        // Grabbed at x -5.8 and moved to -2, the pointer travels 3.8. The note ends at -2.2, which
        // puts its start at -6.0 and keeps the -0.2 grab offset. Its y stays -4 although the
        // pointer's y moves by 1.
        Do("down -5.8 -4", "wait 0.1", "move -2 -3", "wait 0.1");
        Assert.Equal(-2.2, note.position.x, 3);
        Assert.Equal(-4, note.position.y, 3);
        // After the release, pointer moves no longer carry the note.
        Do("up", "wait 0.1", "move 3 -3", "wait 0.1");
        Assert.Equal(-2.2, note.position.x, 3);
    }

    [Fact]
    public void A_short_press_is_a_click_and_one_moved_past_the_threshold_a_drag()
    {
        ToRun(false);
        // Moving 0.2 from 7.4 to 7.6 stays a click and logs no DragRelease, while moving 0.4 to
        // 7.8 does. So the threshold lies between 0.2 and 0.4.
        Do("wait 0.1", "down 7.4 -4.3", "wait 0.1", "move 7.6 -4.3", "wait 0.1", "up", "wait 0.1");
        Assert.DoesNotContain("log: DragRelease", printed);
        Do("down 7.4 -4.3", "wait 0.1", "move 7.8 -4.3", "wait 0.1", "up", "wait 0.1");
        Assert.Contains("log: DragRelease", printed);
    }

    [Fact]
    public void The_open_letter_wins_a_press_over_the_button_under_it()
    {
        ToMenu();
        // The press at -3.5 2 lands where the one-player start is, but with the letter open only
        // the letter reacts. It closes and no cop appears.
        Do("click 7.5 4", "wait 0.1", "click -3.5 2", "wait 0.1");
        Assert.Null(GameObject.Find("Credits Letter"));
        Assert.Empty(All<CopScript>());
    }

    [Fact]
    public void Blocks_follow_edge_to_edge_scroll_left_and_go_past_the_left_border()
    {
        ToRun(false);
        var last = new Dictionary<TileBlockProperties, float>();
        TileBlockProperties newest = null;
        var names = new List<string>();
        for (int frame = 0; frame < 60 * 9; frame++)
        {
            Engine.Run(Time.deltaTime);
            // step is how far a block moves in one frame at the current speed, and left is the
            // border where blocks are dropped.
            float step = TileMovement.UNITS_PER_SECOND * Time.deltaTime, left = GameManager.Instance.LeftBorder;
            var now = All<TileBlockProperties>().ToDictionary(b => b, b => b.transform.position.x);
            foreach (KeyValuePair<TileBlockProperties, float> was in last)
                if (now.TryGetValue(was.Key, out float x))
                    Assert.Equal(was.Value - step, x, 3);
                else
                    Assert.InRange(was.Value + was.Key.width * TileBlockProperties.UNITS_PER_TILE, left - step, left);
            foreach (TileBlockProperties block in now.Keys.Except(last.Keys))
            {
                // A new block must start at the newest block's right edge. The very first one
                // starts one step left of the border, because the frame that placed it there has
                // already moved it.
                float expected = newest == null ? left - step : newest.transform.position.x + newest.width * TileBlockProperties.UNITS_PER_TILE;
                Assert.Equal(expected, block.transform.position.x, 3);
                newest = block;
                names.Add(block.name);
            }
            last = now;
        }
        Assert.Equal("InitialBlock(Clone)", names[0]);
        Assert.Contains("Wall 1(Clone)", names);
        Assert.All(names.Skip(1), n => Assert.Contains(n, new[] { "Floor(Clone)", "Wall 1(Clone)" }));
    }

    [Fact]
    public void Every_level_duration_the_level_speed_and_theme_advance()
    {
        ToRun(false);
        DifficultyConfiguration levels = All<DifficultyConfiguration>()[0];
        // ToRun ends on the frame that loads Base. The level must still be 0 after 14.9 s and turn
        // 1 within the next 0.3 s, so a level lasts about 15 s, after which the speed is 6.6.
        Do("wait 14.9");
        Assert.Equal(0, levels.GetCurrentDifficulty());
        Assert.True(Until(() => levels.GetCurrentDifficulty() == 1, .3f));
        Assert.Equal(6.6, TileMovement.UNITS_PER_SECOND, 3);
        Assert.True(Until(() => GameObject.Find("Level Change(Clone)") != null, 2));
        Transform change = GameObject.Find("Level Change(Clone)").transform;
        Assert.Equal(Themes.Warehouse, GameManager.Instance.CurrentTheme);
        // The background cut sits 4.8 to the right of the Level Change block and already shows the
        // new theme.
        Assert.Equal(change.position.x + 4.8, GameObject.Find("Background Cut").transform.position.x, 3);
        Assert.Equal("Warehouse Background", Sprite("Background Cut"));
        // After 1.5 s every themed tile left of the change still shows the old floor, and every
        // tile right of it shows the new one.
        Do("wait 1.5");
        foreach (ThemedTile tile in All<ThemedTile>())
            Assert.Equal(tile.transform.position.x < change.position.x ? "Office Floor" : "Warehouse Floor", tile.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Until(() => Sprite("Background") == "Warehouse Background", 3));
    }

    [Fact]
    public void The_level_loops_back_to_Level7_after_Level9_and_tiers_go_by_cumulative_chance()
    {
        // Enumerable.Repeat puts the same array in all nine rows. Only row 1 is replaced, so no
        // row is changed through another.
        float[][] rows = Enumerable.Repeat(new[] { 1f, 1, .5f, .3f, .2f }, 9).ToArray();
        rows[1] = new[] { 1f, 1, .25f, .25f };
        DifficultyConfiguration levels = Host.Difficulty(new GameObject("Levels"), rows);
        // Level8 goes to Level9 and then back to Level7, not to Level1.
        levels.ActiveDifficulty(Difficulty.Level8);
        levels.NextLevel();
        Assert.Equal(Difficulty.Level9, (Difficulty)levels.GetCurrentDifficulty());
        levels.NextLevel();
        Assert.Equal(Difficulty.Level7, (Difficulty)levels.GetCurrentDifficulty());

        // With the default row, a roll in [.5, .8) must give Tier2. With row 1, whose last two
        // values sum to .5, a roll of .5 or more must give Tier1, as the test name's cumulative
        // chance says.
        Roll(r => r >= .5f && r < .8f);
        Assert.Equal(Tier.Tier2, levels.GetRandomTier());
        levels.ActiveDifficulty(Difficulty.Level2);
        Roll(r => r >= .5f);
        Assert.Equal(Tier.Tier1, levels.GetRandomTier());
    }

    // Seeds Random so that its next value fits.
    static void Roll(System.Func<float, bool> fits)
    {
        // Tries seeds 0, 1, 2 and so on until the first Random.value from a seed fits, then
        // reseeds with that seed so the next draw is that value. The loop only ends once some seed
        // fits.
        int seed = 0;
        for (UnityEngine.Random.InitState(seed); !fits(UnityEngine.Random.value); UnityEngine.Random.InitState(++seed)) { }
        UnityEngine.Random.InitState(seed);
    }

    [Fact]
    public void The_runner_jumps_higher_while_the_key_is_held_and_slides_on_the_ground()
    {
        ToRun(true);
        Do("wait 1");
        Transform runner = GameObject.Find("Runner").transform;
        Animator animator = runner.GetComponent<Animator>();
        Assert.True(animator.GetBool("grounded"));
        Assert.True(animator.GetBool("canStand"));
        Assert.Equal(GameManager.SpeedMultiplier, animator.GetFloat("speed"));
        // The runner's resting y after 1 s on the ground, the base for both jump heights.
        float ground = runner.position.y;
        // Waits 0.1 s so the runner has left the ground before grounded is polled, then keeps the
        // highest y until it lands, for at most 3 s.
        float Apex()
        {
            float top = ground;
            Do("wait 0.1");
            Assert.True(Until(() =>
            {
                top = System.Math.Max(top, runner.position.y);
                return animator.GetBool("grounded");
            }, 3));
            return top - ground;
        }
        Do("press UpArrow");
        float held = Apex();
        Assert.True(animator.GetBool("jump"));
        Do("release UpArrow", "wait 0.3", "press W", "release W");
        float tapped = Apex();
        // A tapped jump must reach at least 1.5 and stay at least 2 below a held one.
        Assert.InRange(tapped, 1.5f, held - 2);
        Do("press DownArrow", "wait 0.1");
        Assert.True(animator.GetBool("slide"));
        Do("release DownArrow", "wait 0.3");
        Assert.False(animator.GetBool("slide"));
    }

    [Fact]
    public void A_key_press_stays_down_for_InputDuration_and_an_on_screen_button_holds_its_action()
    {
        ToRun(true);
        // S is held for only 0.05 s. The checks show GetActionDown still true 0.05 s after the
        // release but false 0.2 s later, so the down window lasts more than 0.1 s and less than
        // 0.3 s from the press.
        Do("wait 1", "press S", "wait 0.05", "release S", "wait 0.05");
        InputControl input = GameObject.Find("Runner").GetComponent<InputControl>();
        Assert.True(input.GetActionDown("slide"));
        Assert.False(input.GetAction("slide"));
        Do("wait 0.2");
        Assert.False(input.GetActionDown("slide"));
        // Holding the on-screen button at 7.4 -4.3 keeps jump active for the whole 0.5 s and lifts
        // the runner. Releasing it ends the action.
        Do("down 7.4 -4.3", "wait 0.5");
        Assert.True(input.GetAction("jump"));
        Assert.False(input.GetComponent<Animator>().GetBool("grounded"));
        Do("up", "wait 0.1");
        Assert.False(input.GetAction("jump"));
    }

    [Fact]
    public void A_runner_pushed_behind_its_gravitation_point_runs_back_at_RecoverSpeed()
    {
        ToRun(true);
        Do("wait 1");
        Transform runner = GameObject.Find("Runner").transform;
        // Placed left of the gravitation point, the runner must have an x speed of exactly 3 one
        // frame later. After 1 s it must stop within one frame's travel, 3/60 = 0.05, to the right
        // of the point.
        runner.position = new Vector3(-7, runner.position.y, 0);
        Do("wait 0.1");
        Assert.Equal(3, runner.GetComponent<Rigidbody2D>().velocity.x);
        Do("wait 1");
        float point = GameObject.Find("Gravitation Point").transform.position.x;
        Assert.InRange(runner.position.x, point, point + 3 * Time.deltaTime);
    }

    [Fact]
    public void Every_half_second_the_score_grows_by_the_level_plus_one_times_ten()
    {
        ToRun(true);
        // 0.55 s holds one tick at level index 0, which adds (0 + 1) * 10 = 10. Level3 then adds
        // 30, so it counts as index 2: (2 + 1) * 10 = 30, giving 40.
        Do("wait 0.55");
        Assert.Equal("10", Text("Score"));
        All<DifficultyConfiguration>()[0].ActiveDifficulty(Difficulty.Level3);
        Do("wait 0.5");
        Assert.Equal("40", Text("Score"));
    }

    [Fact]
    public void The_runner_reaching_the_disposal_ends_the_run()
    {
        ToRun(false);
        ToGameOver();
        string score = Text("Score");
        // Achievement lines are dropped, because only the order of the game-over sound, the score
        // report and the music is fixed.
        Assert.Equal(new[] { "sound: Game Over Sound", $"score reported: {score} to LEADERBOARD_ID", "sound: Game Over Music" },
            printed.SkipWhile(line => line != "sound: Game Over Sound").Where(line => !line.StartsWith("achievement")));
        Assert.Equal(score, PlayerPrefs.GetInt("Score").ToString());
        Assert.True(All<__RandomSelector>()[0].enabled);
        Do("wait 1.5");
        // After 1.5 s the panel has settled at y 4.8 and the score at 2.3.
        Assert.Equal(4.8, GameObject.Find("Game Over Panel").transform.position.y, 3);
        Assert.Equal(2.3, GameObject.Find("Score").transform.position.y, 3);
        Assert.Equal(score, Text("High Score"));
        Assert.Equal(score, Text("Score"));
    }

    [Fact]
    public void The_theme_wraps_to_Office_after_Rooftop()
    {
        ToRun(true);
        Do("wait 0.1");
        var themes = new List<Themes>();
        for (int i = 0; i < 3; i++)
        {
            GameManager.Instance.ApplyNewTheme();
            themes.Add(GameManager.Instance.CurrentTheme);
        }
        Assert.Equal(new[] { Themes.Warehouse, Themes.Rooftop, Themes.Office }, themes);
    }

    [Fact]
    public void Game_over_keeps_the_best_score_not_a_lower_one_and_runs_once()
    {
        ToRun(false);
        // A stored best far above any run score. The run must neither lower it nor print the
        // game-over sound twice when GameOver is called again.
        PlayerPrefs.SetInt("Score", 99999);
        ToGameOver();
        GameManager.Instance.GameOver();
        Do("wait 0.1");
        Assert.Equal(99999, PlayerPrefs.GetInt("Score"));
        Assert.Equal("99999", Text("High Score"));
        Assert.Single(printed, "sound: Game Over Sound");
    }

    [Fact]
    public void A_versus_game_over_keeps_the_players_best_shows_it_and_disables_the_block_panel()
    {
        ToRun(true);
        PersistentData.Instance.Player1Score = 5;
        // The stored 5 is below any finished run's score, so after game over Player1Score must
        // hold the new score. The click picks a block so the panel is in use.
        Do("wait 0.1", "click 7.59 0.2");
        ToGameOver();
        string score = Text("Score");
        Assert.Equal(score, PersistentData.Instance.Player1Score.ToString());
        Assert.Equal(score, Text("Player 1 Score"));
        Assert.False(ButtonManagerController.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void A_chosen_block_is_deployed_next_and_its_button_replaced()
    {
        ToRun(true);
        Do("wait 0.1");
        TileButtonController[] buttons = All<TileButtonController>();
        Assert.All(buttons, b => Assert.Equal("Wall 1 Miniature", b.GetComponent<SpriteRenderer>().sprite.name));
        Do("click 7.59 0.2", "wait 0.1", "click 7.59 1.5", "wait 0.1");
        Assert.Equal("Wall 1 Miniature", buttons[0].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Wall 1 Selected", buttons[1].GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Until(() => !buttons[1], 3));
        Assert.Equal("Wall 1(Clone)", All<TileBlockProperties>().OrderBy(b => b.transform.position.x).Last().name);
        Assert.Equal(4, All<TileButtonController>().Single(b => b.name == "Block Button(Clone)").transform.localPosition.y, 3);
        Assert.Equal("Light On", Sprite("Block Panel"));
        Do("wait 1.1");
        Assert.Equal("Light Off", Sprite("Block Panel"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Each_mode_removes_the_objects_of_the_other(bool versus)
    {
        ToRun(versus);
        Do("wait 0.1");
        Assert.Equal(versus, ButtonManagerController.Instance != null);
        Assert.Equal(versus, VersusScores.Instance != null);
        Assert.Equal(!versus, HighScore.Instance != null);
    }

    [Fact]
    public void A_chosen_block_is_used_once_then_floor_blocks_follow()
    {
        ToRun(true);
        Do("wait 0.1");
        int calls = 0;
        // The callback is registered after the choice, but only the first GetBlock after a choice
        // calls it. That call returns the chosen wall, and the next one returns a floor.
        TileGenerator.Instance.BlockSelected("Wall 3");
        TileGenerator.Instance.SetCallback(() => calls++);
        Assert.Equal("Wall 3(Clone)", TileGenerator.Instance.GetBlock().name);
        Assert.Equal("Floor(Clone)", TileGenerator.Instance.GetBlock().name);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void Replay_reloads_the_run_and_back_to_menu_restarts_the_menu_music()
    {
        ToRun(false);
        ToGameOver();
        GameManager first = GameManager.Instance;
        // The game-over panel needs 1.5 s. A click at -2 1.3 reloads Base with a new GameManager
        // and requests an ad.
        Do("wait 1.5", "click -2 1.3", "wait 0.1");
        Assert.Equal("Base", Scene);
        Assert.NotSame(first, GameManager.Instance);
        Assert.Contains("ad requested: AD_UNIT_ID_PLACEHOLDER", printed);
        ToGameOver();
        printed.Clear();
        // printed is cleared first, so the list must be exactly the menu music, the ad request and
        // the MainMenu load, in that order.
        Do("wait 1.5", "click 2 1.3", "wait 0.1");
        Assert.Equal(new[] { "sound: Menu Music", "ad requested: AD_UNIT_ID_PLACEHOLDER", "scene loaded: MainMenu" }, printed);
    }

    [Fact]
    public void Persistent_data_lives_across_scenes_plays_the_music_and_signs_in()
    {
        Do("wait 0.1");
        PersistentData data = PersistentData.Instance;
        // The first 0.1 s prints exactly these three lines in this order.
        Assert.Equal(new[] { "scene loaded: Title", "signed in", "sound: Menu Music" }, printed);
        Assert.True(data.LoggedIn);
        ToRun(false);
        Do("wait 0.1");
        Assert.Same(data, PersistentData.Instance);
        Assert.Contains("sound: In-Game Music", printed);
    }

    [Fact]
    public void Without_sound_nothing_plays_and_signed_out_nothing_is_reported()
    {
        ToMenu();
        // Both flags are turned off on the one object that lives across scenes, before the letter
        // is opened, so even the credits achievement is not reported. Menu Music is exempt because
        // it already played at start.
        PersistentData.Instance.SoundOn = false;
        PersistentData.Instance.LoggedIn = false;
        Do("click 7.5 4", "wait 0.1", "click 0 -2", "wait 0.1", "click -4 2");
        Assert.True(Until(() => Scene == "Base", 6));
        ToGameOver();
        Assert.DoesNotContain(printed, line => line.Contains("reported") || line.EndsWith("Music") && line != "sound: Menu Music" || line.EndsWith("Over Sound"));
    }
}
