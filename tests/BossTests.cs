/*
 * Builds boss scenes from plain game objects, advances them step by step and checks how the boss
 * scripts move from one weak point or phase to the next. Part and Shot make the pieces every boss
 * needs: child objects under the boss, and prefabs whose clones the assertions count by their
 * "(Clone)" names. Boss one is driven by destroying its four weak points in order. The ducky boss
 * tests set the static duckyboss.phase through the DuckyBoss helper before building, so each test
 * starts the fight at a different phase.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Boss one with its eagle end, and the ducky boss with its final head.</summary>
public class BossTests : Stage
{
    /// <summary>
    /// Makes an untagged object at the given x and makes it a child of the boss's transform, so
    /// guns, heads and weak points belong to the boss they serve.
    /// </summary>
    static GameObject Part(GameObject boss, string name, float x = 0)
    {
        var part = Thing(name, "Untagged", 0, x);
        part.transform.parent = boss.transform;
        return part;
    }

    /// <summary>
    /// Builds a prefab tagged "enemy" that carries a Rigidbody and the script T. The bosses hold
    /// these prefabs, and the tests later find their copies by name plus "(Clone)" and read the
    /// copied script's fields.
    /// </summary>
    static GameObject Shot<T>(string name) where T : MonoBehaviour, new()
    {
        var prefab = LevelBuilder.Prefab(name, "enemy", 0);
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<T>();
        return prefab;
    }

    [Fact]
    public void Boss_one_goes_through_four_weak_points_firing_on_its_counts_and_saves_in_phase_5()
    {
        var player = Thing("player", "Player", 0, 0);
        var boss = Thing("bossone", "eagleend", 10, 100);
        var b = boss.AddComponent<bossone>();
        b.player = b.target = player;
        b.gun1 = Part(boss, "gun1");
        b.gun2 = Part(boss, "gun2");
        b.gun3 = Part(boss, "gun3");
        b.gun4 = Part(boss, "gun4");
        b.gun5 = Part(boss, "gun5");
        b.cannon1 = Part(boss, "cannon1");
        b.cannon2 = Part(boss, "cannon2");
        // Keeping the four weak points in an array lets one assertion check that only the first is
        // active after the opening step.
        var points = new[] { b.weakpoint1 = Part(boss, "weakpoint1"), b.weakpoint2 = Part(boss, "weakpoint2"), b.weakpoint3 = Part(boss, "weakpoint3"), b.weakpoint4 = Part(boss, "weakpoint4") };
        b.bullet1 = LevelBuilder.Prefab("bullet1", "enemy", 0);
        b.wasp = Shot<homingwaspfast>("wasp");
        b.followbullet = Shot<followbullet>("homing");
        Thing("eagle end", "Untagged", 5, 100).AddComponent<eagleend>();

        Run(1);
        Assert.Equal(new[] { true, false, false, false }, points.Select(p => p.active));
        // By step 60 boss one has fired two bullet1 spreads and has moved to y 59.
        Run(59);
        Assert.Equal(2, Count("bullet1(Clone)"));
        Near(59, boss.transform.position.y);

        Object.Destroy(b.weakpoint1);
        Run(101);
        Assert.True(b.weakpoint2.active);
        // The two earlier clones plus three more fired while the second weak point is the active
        // one.
        Assert.Equal(2 + 3, Count("bullet1(Clone)"));
        // The wasp clone must have been handed the boss's player.
        Assert.Same(player, Engine.Objects.Single(o => o.name == "wasp(Clone)").GetComponent<homingwaspfast>().player);

        Object.Destroy(b.weakpoint2);
        Run(2);
        Assert.True(b.weakpoint3.active);
        // The homing shot is tied to gun5 as the gun it follows.
        Assert.Same(b.gun5, Engine.Objects.Single(o => o.name == "homing(Clone)").GetComponent<followbullet>().gun);

        Object.Destroy(b.weakpoint3);
        Run(61);
        Assert.True(b.weakpoint4.active);
        // Five earlier clones plus four more. The two homing clones include the one from the third
        // weak point.
        Assert.Equal(5 + 4, Count("bullet1(Clone)"));
        Assert.Equal(2, Count("homing(Clone)"));

        Object.Destroy(b.weakpoint4);
        Run(2);
        // Destroying the last weak point ends the fight: level 2 is loaded and 2 is stored as the
        // saved "level".
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
    }

    /// <summary>
    /// Builds a complete ducky boss scene with three guns, heads, two weak points, two respawn
    /// points and a final head that has its own gun and weak point.
    /// </summary>
    class DuckyBoss
    {
        public GameObject player, boss;
        public duckyboss script;
        public finalhead head;

        public DuckyBoss(int phase)
        {
            // The phase is static and shared by every duckyboss, so it is set before the boss is
            // built. The phase 2 and 3 tests show that it picks the respawn point and the parts
            // that start active.
            duckyboss.phase = phase;
            // Placing the player 5000 away along z gives the far player that phase 1 is expected
            // to send a green wasp at.
            player = Thing("player", "Player", 0, 0, 0, -5000);
            boss = new GameObject("duckyboss");
            script = boss.AddComponent<duckyboss>();
            script.player = player;
            // Putting the guns at x 1, 2 and 3 lets the phase 2 test tell which gun fired from a
            // bullet's x.
            script.gun1 = Part(boss, "gun1", 1);
            script.gun2 = Part(boss, "gun2", 2);
            script.gun3 = Part(boss, "gun3", 3);
            script.secondhead = Part(boss, "secondhead");
            script.thirdhead = Part(boss, "thirdhead");
            script.weakpoint1 = Part(boss, "weakpoint1");
            script.weakpoint2 = Part(boss, "weakpoint2");
            // The respawn points sit at y 100 and 200, the positions the phase 2 and 3 tests
            // expect the player to be moved to.
            script.respawn1 = Thing("respawn1", "Untagged", 0, 0, 100);
            script.respawn2 = Thing("respawn2", "Untagged", 0, 0, 200);
            script.bullet1 = Shot<baddiebullet>("bullet1");
            script.green = Shot<greenwasp>("green");
            script.Finalhead = Part(boss, "finalhead");
            // The final head reuses the boss's bullet and green wasp prefabs.
            head = script.Finalhead.AddComponent<finalhead>();
            head.player = player;
            head.bullet = script.bullet1;
            head.green = script.green;
            head.gun = Part(script.Finalhead, "head gun");
            head.weakpoint = Part(script.Finalhead, "head weakpoint");
        }
    }

    [Fact]
    public void Ducky_boss_phase_1_fires_25_bullet_spreads_every_301_steps_and_sends_a_green_wasp_at_a_far_player()
    {
        var ducky = new DuckyBoss(1);
        Run(300);
        Assert.Equal(0, Count("bullet1(Clone)"));
        Run(1);
        var spread = Engine.Objects.Where(o => o.name == "bullet1(Clone)").Select(o => o.GetComponent<baddiebullet>()).ToArray();
        // A spread is 25 bullets with pairwise different speed pairs, all starting at gun1's
        // position.
        Assert.Equal(25, spread.Select(s => (s.xspeed, s.yspeed)).Distinct().Count());
        Assert.All(spread, s => Near(ducky.script.gun1.transform.position, s.transform.position));
        Run(200);
        Assert.Same(ducky.player, Engine.Objects.Single(o => o.name == "green(Clone)").GetComponent<greenwasp>().player);
        Object.Destroy(ducky.script.weakpoint1);
        Run(1);
        Assert.True(ducky.script.weakpoint2.active);
    }

    [Fact]
    public void Ducky_boss_phase_2_starts_at_respawn1_and_fires_from_two_guns()
    {
        var ducky = new DuckyBoss(2);
        Run(300);
        Near(new Vector3(0, 100, 0), ducky.player.transform.position);
        Assert.True(ducky.script.weakpoint2.active);
        Assert.False(ducky.script.weakpoint1.active || ducky.script.Finalhead.active);
        // In phase 2 the first spread comes from gun3 (x 3), and the next one, 301 steps later,
        // comes from gun2 (x 2).
        Assert.Equal(25, Engine.Objects.Count(o => o.name == "bullet1(Clone)" && o.transform.position.x == 3));
        Run(301);
        Assert.Equal(25, Engine.Objects.Count(o => o.name == "bullet1(Clone)" && o.transform.position.x == 2));
        Object.Destroy(ducky.script.weakpoint2);
        Run(1);
        Assert.True(ducky.script.Finalhead.active);
    }

    [Fact]
    public void Ducky_boss_phase_3_starts_at_respawn2_and_its_final_head_flies_fires_and_loads_the_next_level()
    {
        var ducky = new DuckyBoss(3);
        Run(1);
        Assert.True(ducky.script.Finalhead.active);
        Near(new Vector3(0, 200, 0), ducky.player.transform.position);
        Run(20);
        // After 21 steps the final head has flown to z 10000.
        Near(new Vector3(0, 0, 10000), ducky.head.transform.position);
        Run(248);
        Assert.Equal(0, Count("bullet1(Clone)"));
        Run(1);
        // The head's first bullet appears exactly on step 270, and the green wasp appears by step
        // 320.
        Assert.Equal(1, Count("bullet1(Clone)"));
        Run(50);
        Assert.Equal(1, Count("green(Clone)"));
        Object.Destroy(ducky.head.weakpoint);
        Run(1);
        Assert.Equal(2, Application.loadedLevel);
    }
}
