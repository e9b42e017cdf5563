using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they stay in this one class, each builds the scene
// anew through the example, and counts are compared before and after.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        GameManager1.isSoundMute = false;
        Console.SetOut(output);
        Program.build_scene();
    }

    // Runs the example's commands and returns what they printed.
    string run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Program.run(command);
        return output.ToString();
    }

    static int count(string text, string part) => text.Split(part).Length - 1;

    static bool animator(string soldier, string parameter) => GameObject.Find(soldier).transform.GetComponentInChildren<Animator>().GetBool(parameter);

    [Fact]
    public void Wounding_drops_the_fraction_spawns_blood_and_plays_the_hit()
    {
        var text = run("soldier1 damage_is 12.9", "soldier2 damage_is 30");
        Assert.Contains("instantiated: blood(Clone) at (0.00, 0.00, 30.00)", text);
        Assert.Contains("soldier1 0.88 | soldier2 0.70", text);
        Assert.True(animator("soldier1", "hit") && animator("soldier2", "hit"));
        Assert.DoesNotContain("has no receiver", text);
    }

    [Fact]
    public void Killing_counts_once_and_ignores_hits_after_death()
    {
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
        run("soldier1 golden_shot_stop_navmesh_agent", "soldier1 start_shooting", "soldier2 start_shooting");
        Assert.False(GameObject.Find("soldier1").GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
        Assert.True(animator("soldier1", "run"));
        Assert.False(animator("soldier1", "scared_run"));
        Assert.True(animator("soldier2", "fire") && animator("soldier2", "scared_run"));
        Assert.False(animator("soldier2", "run"));
    }
}
