/*
 * Exercises the game scripts end to end: each test builds the example scene, feeds it the same
 * text commands the console accepts, and then checks the printed lines, component fields and
 * static counters. Console output goes to a StringWriter that run empties before each batch, so
 * each returned string holds only that batch's lines. Timing is counted in frames, each adding
 * 1/60 s of unscaled time and 1/60 s times the time scale of scaled time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they stay in this one class, each builds the scene
// anew through the example, and counts are compared before and after.
public class GameTests
{
    /// <summary>
    /// Captures everything printed; xUnit builds a new instance for each test, so the constructor
    /// below runs before every test.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // The mute flag is static and build_scene does not reset it, so a test that turned it on
        // would otherwise silence later tests.
        GameManager1.isSoundMute = false;
        Console.SetOut(output);
        Program.build_scene();
    }

    // Runs the example's commands and returns what they printed.
    string run(params string[] commands)
    {
        // Emptying the buffer first means the returned text holds only the output of these
        // commands.
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Program.run(command);
        return output.ToString();
    }

    /// <summary>
    /// Counts non-overlapping occurrences by splitting: for example, a text with " plays " twice
    /// splits into three parts and gives 2.
    /// </summary>
    static int count(string text, string part) => text.Split(part).Length - 1;

    /// <summary>
    /// Finds the soldier's Animator through its model child; a parameter never set reads false, and
    /// a soldier that is no longer found makes this throw.
    /// </summary>
    static bool animator(string soldier, string parameter) => GameObject.Find(soldier).transform.GetComponentInChildren<Animator>().GetBool(parameter);

    [Fact]
    public void Wounding_drops_the_fraction_spawns_blood_and_plays_the_hit()
    {
        // The status line shows each health bar's x scale to two decimals, and blood appears at
        // the hit soldier's position.
        var text = run("soldier1 damage_is 12.9", "soldier2 damage_is 30");
        Assert.Contains("instantiated: blood(Clone) at (0.00, 0.00, 30.00)", text);
        Assert.Contains("soldier1 0.88 | soldier2 0.70", text);
        Assert.True(animator("soldier1", "hit") && animator("soldier2", "hit"));
        Assert.DoesNotContain("has no receiver", text);
    }

    [Fact]
    public void Killing_counts_once_and_ignores_hits_after_death()
    {
        // The kill counter is static and is not reset between builds, so the test compares it with
        // its value before the hits; the third hit lands after death and must add neither blood
        // nor a ragdoll.
        int killed = GameManager.soldier_killed;
        var text = run("soldier2 damage_is 60", "soldier2 damage_is 60", "soldier2 damage_is 60");
        Assert.Equal(killed + 1, GameManager.soldier_killed);
        Assert.Contains($"gui {killed + 1}", text);
        Assert.Equal(2, count(text, "instantiated: blood"));
        Assert.Equal(1, count(text, "instantiated: ragdoll(Clone) at (10.00, 0.00, 30.00)"));
        var soldier = GameObject.Find("soldier2");
        Assert.Equal("dead_soldier", soldier.tag);
        Assert.False(soldier.GetComponent<enemy_attacking_1>().enabled);
        Assert.True(soldier.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
        // Destroy takes effect only at the end of a frame, so the dead soldier remains findable
        // until one frame runs; afterwards it compares equal to null.
        Assert.Contains("destroyed: soldier2", run("frames 1"));
        Assert.True(soldier == null);
    }

    [Fact]
    public void Barrel_explosion_and_air_strike_kill_and_spawn_their_explosion()
    {
        int killed = GameManager.soldier_killed;
        var soldier1 = GameObject.Find("soldier1");
        var text = run("soldier1 die_with_barrel_explosion", "soldier2 die_with_air_strike");
        Assert.Contains("instantiated: barrel_explosion(Clone) at (0.00, 0.00, 30.00)", text);
        Assert.Contains("instantiated: explosion(Clone) at (10.00, 0.00, 30.00)", text);
        Assert.Equal(killed + 2, GameManager.soldier_killed);
        Assert.False(soldier1.GetComponent<enemy_movement2>().enabled);
        Assert.False(animator("soldier1", "run"));
    }

    [Fact]
    public void Start_shooting_alerts_each_kind_of_soldier()
    {
        // The agent is stopped first, so the assertion shows that start_shooting starts it again
        // for the soldier that runs.
        run("soldier1 golden_shot_stop_navmesh_agent", "soldier1 start_shooting", "soldier2 start_shooting");
        Assert.False(GameObject.Find("soldier1").GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
        Assert.True(animator("soldier1", "run"));
        Assert.False(animator("soldier1", "scared_run"));
        Assert.True(animator("soldier2", "fire") && animator("soldier2", "scared_run"));
        Assert.False(animator("soldier2", "run"));
    }

    [Fact]
    public void Golden_bullet_freezes_slows_flies_and_kills_its_target()
    {
        int killed = GameManager.soldier_killed;
        var camera = GameObject.Find("camera");
        // Instantiate wakes the bullet's scripts at once, and the one frame runs their Start and
        // first Update before time scale, zoom panel, the other soldier and the camera animation
        // are checked.
        var text = run("golden soldier1", "frames 1");
        foreach (var sound in new[] { "fire_sound", "moving_sound" }) Assert.Contains("golden_bullet(Clone) plays " + sound, text);
        Assert.Contains("sound: sound plays golden_bullet_", text);
        Assert.InRange(Time.timeScale, 0.1f, 0.5f);
        Assert.Contains("zoom panel hidden", text);
        Assert.True(GameObject.Find("soldier2").GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
        Assert.True(camera.GetComponent<Animation>().isPlaying);
        // The bullet is kept now because Find no longer returns it once it is destroyed.
        var bullet = GameObject.Find("golden_bullet(Clone)");
        run("frames 10");
        Assert.InRange(bullet.GetComponent<Renderer>().material.color.a, 0.5f, 0.99f);
        text = run("frames 60");
        Assert.Equal(killed + 1, GameManager.soldier_killed);
        Assert.Contains("golden_bullet(Clone) plays hit_sound", text);
        Assert.Contains("destroyed: golden_bullet(Clone)", text);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("soldier1 destroyed | soldier2 1.00 | zoom panel shown", text);
        // The camera starts at z 0 and the target stands at z 30, so a negative z shows that the
        // camera moved back, away from the target's side.
        Assert.True(camera.transform.parent == null && camera.transform.position.z < 0);
        Assert.False(camera.GetComponent<Animation>().isPlaying);
        Assert.DoesNotContain("has no receiver", text);
    }

    [Fact]
    public void Fade_in_after_fade_out_comes_back_to_full_alpha()
    {
        var shot = new GameObject("shot");
        var material = (shot.AddComponent<fade_in_out>().render_to_fade = shot.AddComponent<Renderer>()).material;
        // At time scale 1, 30 frames are half a second; the alpha is expected to fall to 0.75 by
        // then and to stop at 0.5 after 40 more frames.
        run("shot fade_out", "frames 30");
        Assert.Equal(0.75f, material.color.a, 2);
        run("frames 40");
        Assert.Equal(0.5f, material.color.a, 3);
        run("shot fade_in", "frames 70");
        Assert.Equal(1f, material.color.a, 3);
    }

    [Fact]
    public void Each_voice_line_plays_the_clip_its_name_says_once()
    {
        // Each pair names a command and the clip name it must play; a name ending in _ matches any
        // of an array field's three clips, which give_clips names with suffixes _0 to _2.
        var lines = new[] {
            ("play_mans_left 1", "mans_left_1"), ("play_looser", "looser"), ("play_mission_accomplished", "mission_accom_"),
            ("play_open_fire", "open_fire"), ("play_random_military_sound", "random_military_sound"),
            ("play_request_air_support", "request_air_support"), ("play_under_heavyfire", "under_heavy_fire"),
            ("play_spotted_sound", "spotted_sound"), ("play_generic_mission_fail", "generic_mission_fail_"),
            ("play_wave_sound", "wave_sounds_"), ("play_youare_notforjob", "you_not_forjob"), ("play_you_spotted", "you_are_spotted_"),
            ("play_youare_notgood", "you_are_notgood"), ("play_dont_waste_bulet", "dont_waste_bullet_"), ("play_golden_shot", "golden_bullet_"),
            ("play_head_shot", "head_shot"), ("play_kill_em_all", "kill_them_all_"), ("play_kill_them_all", "kill_them_all_"),
            ("play_shoot_for_head", "shoot_for_head"), ("play_try_again", "try_again"), ("try_some_othertime", "try_some_time"),
            ("barrel_shot_sound", "barrel_blast") };
        foreach (var (method, clip) in lines)
        {
            // 200 frames, over three seconds of unscaled time, outlast any 2 s clip, so a late or
            // queued line would also be counted, and exactly one sound may be printed.
            var text = run("sound " + method, "frames 200");
            Assert.Equal(1, count(text, "sound: sound plays " + clip));
            Assert.Equal(1, count(text, " plays "));
        }
    }

    [Fact]
    public void Mute_silences_voice_lines_and_the_golden_bullet()
    {
        // With mute on, no sound may print, but the golden shot must still run to the end and
        // destroy its bullet.
        var text = run("mute on", "sound play_looser", "sound play_open_fire", "sound play_mission_accomplished",
            "sound play_under_heavyfire", "sound play_fire_sound", "golden soldier1", "frames 80");
        Assert.DoesNotContain("plays", text);
        Assert.Contains("destroyed: golden_bullet(Clone)", text);
    }

    [Fact]
    public void Mans_left_past_the_end_only_prints_its_message()
    {
        // The argument 3 lies past the three-clip array, whose last index is 2.
        var text = run("sound play_mans_left 3");
        Assert.Contains("check mans left array! there is a problem", text);
        Assert.DoesNotContain("plays", text);
    }

    [Fact]
    public void Generic_player_queues_one_line_behind_the_current_clip()
    {
        // The queued line must not play within 110 frames (about 1.83 s) and must play within the
        // next 20, once the 2 s clip has ended.
        var text = run("sound play_open_fire", "sound play_youare_notgood", "sound play_try_again");
        Assert.Contains("plays open_fire", text);
        Assert.Contains("plays try_again", text);
        Assert.DoesNotContain("you_are_notgood", text + run("frames 110"));
        Assert.Contains("plays you_are_notgood", run("frames 20"));
    }

    [Fact]
    public void Fire_sound_plays_about_one_call_in_three()
    {
        // Random is not seeded, so the count varies between runs; 60 to 140 out of 300 leaves room
        // around the expected 100.
        var text = run(Enumerable.Repeat("sound play_fire_sound", 300).ToArray());
        Assert.InRange(count(text, "plays fire_sound"), 60, 140);
    }
}
