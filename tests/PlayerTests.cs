/*
 * Tests the player plane through LevelBuilder.Player scenes: flight, strafing, limits, shooting,
 * damage and invincibility, terrain deaths, the laser, retry with checkpoints, ads and level
 * saving. Input is set per test with Input.SetAxis and Input.Hold. Static state shared across
 * these scripts, such as DIEHANDER.hitstaken, planecontroller.isalive and planerotator's
 * checkpoint fields, is read and set directly. The retry test subscribes to
 * SceneManager.activeSceneChanged to rebuild the player after a load, and the ad tests hook
 * GameDistribution events to observe pauses, failures and preloads.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The plane, its rig, damage, the laser, the retry, the ads and the level end.</summary>
public class PlayerTests : Stage
{
    static readonly Vector3 Origin = new Vector3(0, 0, 0);

    [Fact]
    public void Flight_moves_along_negative_up_turns_with_the_stick_and_unlocks_the_level()
    {
        var level = LevelBuilder.Player(Origin);
        Run(1);
        // The plane moves 0.8 along +x per step. Its first step stores 1 under "unlocked1".
        Near(new Vector3(0.8f, 0, 0), level.plane.transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("unlocked1"));

        Input.SetAxis("Horizontal", 1);
        Run(1);
        float y = level.plane.transform.localRotation.y;
        // A quaternion's y is the sine of half the angle, so sin(0.25 degrees) means a 0.5 degree
        // yaw per step. The gyro's z matches it.
        Near(MathF.Sin(0.25f * MathF.PI / 180), y, 1e-5f);
        Near(y, level.gyro.transform.rotation.z, 1e-5f);
    }

    [Theory]
    [InlineData("strafe", -1, false, 0.8f, 0.5f, 0)]
    [InlineData("strafe", 0.05f, false, 0.8f, 0, 0)]
    [InlineData("strafevertical", 1, false, 0.8f, 0, 0.5f)]
    [InlineData("boost", 1, false, 0.8f, 0, 0)]
    [InlineData("boost", 1, true, 3.2f, 0, 0)]
    public void Strafe_axes_slide_the_plane_and_boost_speeds_it_only_when_on(string axis, float value, bool boost, float x, float y, float z)
    {
        var level = LevelBuilder.Player(Origin);
        level.plane.GetComponent<planecontroller>().boost = boost;
        Input.SetAxis(axis, value);
        Run(1);
        Near(new Vector3(x, y, z), level.plane.transform.position);
    }

    [Fact]
    public void Flight_is_held_below_the_top_right_of_the_left_and_within_the_turn_limits()
    {
        var high = LevelBuilder.Player(new Vector3(0, 150, 0)).plane.transform;
        var left = LevelBuilder.Player(new Vector3(-200, 0, 0)).plane.transform;
        var turning = LevelBuilder.Player(Origin).plane.transform;
        Run(1);
        // The plane is held to y 100 at most and x -100 at least.
        Near(100, high.position.y);
        Near(-100, left.position.x);
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        Run(200);
        // A quaternion component of 0.5 is sin(30 degrees), so both turns stop at 60 degrees.
        Near(0.5f, turning.localRotation.y, 0.01f);
        Near(-0.5f, turning.localRotation.x, 0.01f);
    }

    [Fact]
    public void Shooting_fires_a_bullet_every_11_steps_that_flies_200_a_second_along_negative_up()
    {
        LevelBuilder.Player(Origin);
        Input.Hold("shoot");
        Run(12);
        var bullets = Engine.Objects.Where(o => o.name == "bullet(Clone)").ToArray();
        Assert.Equal(2, bullets.Length);
        // Shots come on steps 1 and 12. The first has flown 11 steps at 4 per step from the
        // plane's 0.8.
        Near(new Vector3(0.8f + 11 * 4, 0, 0), bullets[0].transform.position);
        Near(Quaternion.Euler(0, 0, 90), bullets[0].transform.rotation);
    }

    [Fact]
    public void A_bullet_is_gone_after_201_steps()
    {
        LevelBuilder.Player(Origin);
        Input.Hold("shoot");
        Run(1);
        Input.Clear();
        Run(200);
        Assert.Equal(1, Count("bullet(Clone)"));
        Run(1);
        Assert.Equal(0, Count("bullet(Clone)"));
    }

    [Theory]
    [InlineData("killer", 0)]
    [InlineData("water", 0)]
    [InlineData("eagleend", 0)]
    [InlineData("Untagged", 0)]
    [InlineData("enemy", 1)]
    public void A_bullet_is_gone_on_touching_killer_water_eagleend_or_untagged(string tag, int left)
    {
        LevelBuilder.Player(Origin);
        Thing("obstacle", tag, 1, 20);
        Input.Hold("shoot");
        Run(1);
        Input.Clear();
        Run(7);
        // Obstacles at x 20 stop a bullet within 8 steps unless they are tagged enemy.
        Assert.Equal(left, Count("bullet(Clone)"));
    }

    [Fact]
    public void Enemy_contact_takes_energy_flashes_and_gives_51_steps_of_invincibility_until_the_plane_explodes()
    {
        var level = LevelBuilder.Player(Origin);
        var light = level.directionallight.GetComponent<Light>();
        RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
        // Parenting the enemy to the rig keeps it in contact, so every hit after an invincibility
        // window is counted.
        Thing("enemy", "enemy", 1, 0).transform.parent = level.rig.transform;
        Run(1);
        Assert.Equal(1, DIEHANDER.hitstaken);
        var bar = level.energybar.GetComponent<Image>().color;
        // The energy bar turns to (0.4, 1.1, 0) after the first hit.
        Near(new Vector3(0.4f, 1.1f, 0), new Vector3(bar.r, bar.g, bar.b));
        Assert.True(level.plane.GetComponent<AudioSource>().isPlaying);
        Run(10);
        // The light and ambient flash at 100 for steps 2 to 11 and return on step 12.
        Assert.Equal(100, light.color.r);
        Assert.Equal(100, RenderSettings.ambientLight.r);
        Run(1);
        Assert.Equal(1, light.color.r);
        Assert.Equal(0.2f, RenderSettings.ambientLight.r);
        Run(39);
        Assert.Equal(1, DIEHANDER.hitstaken);
        Run(1);
        // The second hit lands on step 52, 51 steps after the first. Four more windows of 51 in
        // the next 208 steps bring the total to 6 and destroy the model but not the plane object.
        Assert.Equal(2, DIEHANDER.hitstaken);

        Run(52 * 4);
        Assert.False(planecontroller.isalive);
        Assert.Equal(6, DIEHANDER.hitstaken);
        Assert.Equal(1, Count("splosion(Clone)"));
        Assert.True(level.model == null);
        Assert.True(level.plane != null);
    }

    [Fact]
    public void A_green_wasp_ramming_the_plane_costs_it_one_hit()
    {
        var level = LevelBuilder.Player(Origin);
        // From behind, it meets the rig's sphere in the same step as the plane's.
        var wasp = Enemy(typeof(greenwasp), -30, player: level.plane);
        Run(10);
        Assert.True(wasp == null);
        Assert.Equal(1, DIEHANDER.hitstaken);
    }

    [Theory]
    [InlineData("killer")]
    [InlineData("water")]
    [InlineData("eagleend")]
    [InlineData("Untagged")]
    public void Touching_killer_water_eagleend_or_untagged_explodes_the_plane_once(string tag)
    {
        var level = LevelBuilder.Player(Origin);
        Thing("cliff", tag, 1, 3);
        Run(1);
        Assert.False(planecontroller.isalive);
        Assert.True(level.model == null);
        Assert.Equal(1, Count("splosion(Clone)"));
        Run(5);
        // The plane explodes once, and no more hits are counted afterward.
        Assert.Equal(1, DIEHANDER.hitstaken);
    }

    [Fact]
    public void The_laser_ray_that_meets_the_player_costs_a_hit_and_is_shortened_to_it()
    {
        LevelBuilder.Player(Origin);
        var laser = Thing("laser", "Untagged", 0, 0, 0, -100);
        var line = laser.AddComponent<LineRenderer>();
        var coll = new GameObject("coll").AddComponent<Text>();
        laser.AddComponent<drawlaser>().coll = coll;
        Run(2);
        Assert.Equal(1, DIEHANDER.hitstaken);
        Assert.Equal("coll", coll.text);
        // When the ray meets the player, one hit is taken and "coll" is shown.
        Near(100 / 87.95f, line.GetPosition(1).z);

        laser.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
        Run(1);
        Assert.Equal("not", coll.text);
        // Turned away, the ray misses, shows "not" and keeps its full length of 20000.
        Assert.Equal(20000f, line.GetPosition(1).z);
    }

    [Fact]
    public void Retry_shows_an_ad_and_reloads_the_level_with_the_rig_at_the_last_checkpoint()
    {
        var level = LevelBuilder.Player(Origin);
        Thing("cliff", "killer", 1, 3);
        Run(2);
        Assert.Equal("Press space to retry", level.framerate.GetComponent<Text>().text);
        planerotator.checkpointed = true;
        planerotator.checkpointpos = new Vector3(50, 5, 0);
        planerotator.checkpointrot = Quaternion.Euler(0, 0, 80);
        LevelBuilder retried = null;
        // Rebuilds the player scene on each load, so there is a new rig to move to the checkpoint.
        SceneManager.activeSceneChanged += (from, to) => retried = LevelBuilder.Player(Origin);
        int ads = 0;
        Action counting = () => ads++;
        GameDistribution.OnPauseGame += counting;
        Input.Hold("shoot");
        // Holding shoot after death shows one ad, loads level 1 and destroys the old rig.
        Run(1);
        GameDistribution.OnPauseGame -= counting;

        Assert.Equal(1, ads);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(level.rig == null);
        Run(1);
        Assert.True(planecontroller.isalive);
        Near(new Vector3(50, 5, 0), retried.rig.transform.position);
        Near(Quaternion.Euler(0, 0, 80), retried.rig.transform.rotation);
    }

    [Fact]
    public void The_rig_follows_the_plane_rolls_with_its_yaw_and_stores_a_checkpoint()
    {
        var level = LevelBuilder.Player(Origin);
        var checkpoint = Thing("checkpoint", "checkpoint", 1, 5);
        checkpoint.transform.rotation = Quaternion.Euler(0, 30, 0);
        Input.SetAxis("Horizontal", 1);
        float roll = 90;
        for (int i = 0; i < 10; i++)
        {
            // The rig's roll starts at 90 and loses four times the plane's yaw component each
            // step, so the expected roll is accumulated before each step.
            roll -= level.plane.transform.localRotation.y * 4;
            Run(1);
        }
        Near(level.plane.transform.position, level.rig.transform.position, 0.81f);
        Near(Quaternion.Euler(0, 0, roll), level.rig.transform.rotation);
        Assert.True(planerotator.checkpointed);
        // Touching the checkpoint stores its position and rotation and sets checkpointed.
        Near(new Vector3(5, 0, 0), planerotator.checkpointpos);
        Near(Quaternion.Euler(0, 30, 0), planerotator.checkpointrot);
    }

    [Fact]
    public void Ads_pause_and_resume_the_game_through_the_ad_service_events()
    {
        var level = LevelBuilder.Player(Origin);
        var controller = level.plane.GetComponent<planecontroller>();
        var music = new GameObject("music").AddComponent<AudioSource>();
        music.Play();
        bool paused = false;
        int failures = 0, preloaded = -1;
        // Evaluated while the pause event runs: time, volume and music must all be stopped at that
        // moment.
        Action pause = () => paused = Time.timeScale == 0 && AudioListener.volume == 0 && !music.isPlaying;
        Action failure = () => failures++;
        Action<int> preload = loaded => preloaded = loaded;
        GameDistribution.OnPauseGame += pause;
        GameDistribution.OnRewardedVideoFailure += failure;
        GameDistribution.OnPreloadRewardedVideo += preload;
        controller.ShowRewardedAd();
        controller.PreloadRewardedAd();
        GameDistribution.OnPauseGame -= pause;
        GameDistribution.OnRewardedVideoFailure -= failure;
        GameDistribution.OnPreloadRewardedVideo -= preload;

        Assert.True(paused);
        Assert.Equal(1, failures);
        // After the failure event, time, volume and both sounds are restored. Preloading reports
        // 0.
        Assert.Equal(0, preloaded);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(music.isPlaying && level.plane.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void The_level_end_keeps_the_hit_count_clears_the_checkpoint_and_loads_the_next_level_once()
    {
        LevelBuilder.Player(Origin);
        DIEHANDER.hitstaken = 3;
        planerotator.checkpointed = true;
        Thing("level end", "Finish", 1, 0).AddComponent<loadsavelevel>();
        Run(1);
        // The level end stores the hit count for level 1, saves level 2, clears the checkpoint,
        // resets hits to 0 and loads level 2.
        Assert.Equal(3, PlayerPrefs.GetInt("hitstaken1"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.False(planerotator.checkpointed);
        Assert.Equal(0, DIEHANDER.hitstaken);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory]
    [InlineData(2, 1, 1)]
    [InlineData(2, 5, 2)]
    public void Only_a_lower_hit_count_replaces_the_stored_best(int stored, int hits, int kept)
    {
        PlayerPrefs.SetInt("hitstaken1", stored);
        LevelBuilder.Player(Origin);
        DIEHANDER.hitstaken = hits;
        Thing("level end", "Finish", 1, 0).AddComponent<loadsavelevel>();
        Run(1);
        Assert.Equal(kept, PlayerPrefs.GetInt("hitstaken1"));
    }

    [Fact]
    public void The_boss_save_starts_the_next_level_at_zero_hits()
    {
        Engine.Reset(3);
        DIEHANDER.hitstaken = 3;
        // From level 3, save stores 3 under "hitstaken3" and loads level 4. Hits are reset, so the
        // level 4 end stores 0.
        loadsavelevel.save();
        Run(1);
        Assert.Equal(4, Application.loadedLevel);
        LevelBuilder.Player(Origin);
        Thing("level end", "Finish", 1, 0).AddComponent<loadsavelevel>();
        Run(1);
        Assert.Equal(3, PlayerPrefs.GetInt("hitstaken3"));
        Assert.Equal(0, PlayerPrefs.GetInt("hitstaken4"));
    }
}
