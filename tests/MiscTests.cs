/*
 * Covers the music manager across level loads, tutorial prompt triggers, the timed scene, scripts
 * that only need to run without error, and a full example run of Program.Main. The music test
 * builds two managers and expects the first one to be kept as musicmanager.mang. The example test
 * feeds Program.Main input lines through Console.In, captures Console.Out, and searches the output
 * for expected event lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Music, tutorial prompts, the timed scene, and the scripts that only hold or ignore data.</summary>
public class MiscTests : Stage
{
    [Fact]
    public void Music_survives_level_loads_plays_the_river_track_on_level_2_and_stops_on_level_0()
    {
        var river = new AudioClip();
        musicmanager first = null, copy = null;
        foreach (string name in new[] { "music", "music copy" })
        {
            var music = new GameObject(name);
            music.AddComponent<AudioSource>();
            copy = music.AddComponent<musicmanager>();
            copy.rivermusic = river;
            // Keeps the first manager created. The second is the copy that must not replace it.
            first ??= copy;
        }
        var source = first.GetComponent<AudioSource>();
        Run(1);
        Application.LoadLevel(2);
        Run(1);
        Assert.Same(first, musicmanager.mang);
        Assert.Same(river, source.clip);
        Assert.True(source.isPlaying);
        Application.LoadLevel(0);
        Run(1);
        Assert.False(source.isPlaying);
        // Both objects still exist after the level loads.
        Assert.True(first != null && copy != null);
    }

    [Fact]
    public void Tutorial_prompts_show_and_hide_on_the_players_touch_only()
    {
        var prompt = new GameObject("prompt");
        // The prompt starts hidden, so showing it is an observable change.
        prompt.SetActive(false);
        Thing("show", "Untagged", 1, 0).AddComponent<tutorialactivate>().thing = prompt;
        Thing("hide", "Untagged", 1, 10).AddComponent<totorialdeactivate>().thing = prompt;
        var enemy = Thing("enemy", "enemy", 1, 10);
        var player = Thing("player", "Player", 1, 0);
        Run(1);
        Assert.True(prompt.active);
        // The enemy is moved onto the show trigger and the player onto the hide trigger. Only the
        // player's touch counts, so the prompt ends hidden.
        enemy.transform.position = new Vector3(0, 0, 0);
        player.transform.position = new Vector3(10, 0, 0);
        Run(1);
        Assert.False(prompt.active);
    }

    [Fact]
    public void The_timed_scene_loads_level_1_after_3000_steps()
    {
        // Starts at level 0, so the load of level 1 on step 3001 is visible.
        Engine.Reset(0);
        new GameObject("counter").AddComponent<counter>();
        Run(3000);
        Assert.Equal(0, Application.loadedLevel);
        Run(1);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Fade_playmovie_and_particlebeam_run_without_error()
    {
        var scenery = new GameObject("scenery");
        var look = scenery.AddComponent<fade>();
        scenery.AddComponent<playmovie>().file = "intro.mp4";
        scenery.AddComponent<particlebeam>();
        Run(2);
        Assert.Null(look.tex);
    }

    [Fact]
    public void The_example_flies_its_level_past_the_checkpoint_shoots_the_wasp_and_reaches_the_level_end()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Three command lines for Program.Main. Console.Out is restored before the asserts so
        // failures still reach the real console.
        Console.SetIn(new StringReader("100\n60 shoot\n400\n"));
        Console.SetOut(output);
        Program.Main();
        Console.SetOut(console);
        Assert.Contains("step 70: checkpoint taken at (60, 0, 0)", output.ToString());
        Assert.Contains("step 101: made bullet(Clone)", output.ToString());
        Assert.Contains("step 118: destroyed wasp", output.ToString());
        Assert.Contains("step 492: level 2 loaded", output.ToString());
        Assert.Contains("PlayerPrefs level = 2", output.ToString());
        Assert.Contains("PlayerPrefs hitstaken1 = 0", output.ToString());
    }
}
