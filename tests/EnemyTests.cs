/*
 * Checks the enemy, enemy-shot and scenery scripts through small scenes: a few objects placed at
 * known positions, a fixed number of steps, then the positions, velocities, counts or destructions
 * that result. Many tests are theories over script types, and they set public fields through
 * reflection. A `?.` after GetField skips types that don't declare that field, so those types keep
 * their own values. Counting "splosion(Clone)" objects shows how many explosions were spawned.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Enemies shot down, escorts, chasers, shooters, enemy shots, motion and hazards.</summary>
public class EnemyTests : Stage
{
    /// <summary>
    /// Puts the player at x 300, away from enemies at the origin, so only the test's bullet reaches
    /// them.
    /// </summary>
    static GameObject Far() => Thing("player", "Player", 0, 300);

    [Theory]
    [InlineData(typeof(FISH))]
    [InlineData(typeof(bluewasp))]
    [InlineData(typeof(cannon))]
    [InlineData(typeof(duckbomb))]
    [InlineData(typeof(duckydie))]
    [InlineData(typeof(eagle))]
    [InlineData(typeof(greenwasp))]
    [InlineData(typeof(gun))]
    [InlineData(typeof(homer))]
    [InlineData(typeof(homingwasp))]
    [InlineData(typeof(homingwaspfast))]
    [InlineData(typeof(lasermove))]
    [InlineData(typeof(leftandright))]
    [InlineData(typeof(wasp))]
    [InlineData(typeof(mine))]
    [InlineData(typeof(multihitenemy))]
    public void A_player_bullet_shoots_the_enemy_down(Type type)
    {
        var enemy = Enemy(type, 0, player: Far());
        var rock = Thing("rock", "Untagged", 0, 0, 50);
        // Only types that declare a public rock field get one. Of these, only mine is expected to
        // take the rock with it when it is shot.
        type.GetField("rock")?.SetValue(enemy, rock);
        Thing("bullet", "bullet", 1, 0);
        Run(1);
        Assert.True(enemy == null);
        // The player bullet is used up on the hit.
        Assert.Equal(0, Count("bullet"));
        Assert.Equal(1, Count("splosion(Clone)"));
        Assert.Equal(type == typeof(mine), rock == null);
    }

    [Fact]
    public void Multihitenemy_takes_its_hits_and_weakpoint_126_fading_from_green_to_red()
    {
        // With hits set to 3, the enemy must survive the first two bullets and go on the third.
        // The weak point at x 100 survives 125 bullets and goes on the 126th.
        var tough = (multihitenemy)Enemy(typeof(multihitenemy), 0);
        tough.hits = 3;
        var point = Enemy(typeof(weakpoint), 100);
        var material = point.gameObject.AddComponent<Renderer>().material;
        Run(1);
        // After one step the weak point's material color has a green channel of 1.3. After its
        // hits it has turned red (r above 2, g below 0.3).
        Assert.Equal(1.3f, material.GetColor("_Color").g);
        for (int i = 1; i <= 126; i++)
        {
            Thing("bullet", "bullet", 1, 100);
            if (i <= 3)
            {
                Thing("bullet", "bullet", 1, 0);
            }
            Run(1);
            // The enemy is still alive for bullets 1 and 2 only.
            Assert.Equal(i < 3, tough != null);
            Assert.Equal(i < 126, point != null);
            Assert.Equal(0, Count("bullet"));
        }
        var red = material.GetColor("_Color");
        Assert.True(red.r > 2 && red.g < 0.3f);
    }

    [Theory]
    [InlineData(typeof(eagle), "killer", true)]
    [InlineData(typeof(eagle), "killer", false)]
    [InlineData(typeof(duckbomb), "killer", true)]
    [InlineData(typeof(duckbomb), "water", true)]
    public void Eagle_and_duckbomb_blow_up_on_killer_and_duckbomb_on_water(Type type, string tag, bool trigger)
    {
        var enemy = Enemy(type, 0, player: Far());
        var ground = Thing("ground", tag, 1, 0, -2);
        // The enemy and the ground share one trigger setting, so both trigger contact and solid
        // contact are covered.
        enemy.GetComponent<SphereCollider>().isTrigger = ground.GetComponent<SphereCollider>().isTrigger = trigger;
        Run(1);
        Assert.True(enemy == null);
        Assert.Equal(1, Count("splosion(Clone)"));
    }

    [Fact]
    public void Duckbomb_blows_up_once_on_water_and_a_bullet_in_one_step()
    {
        var bomb = Enemy(typeof(duckbomb), 0);
        Thing("water", "water", 1, 0, -2);
        Thing("bullet", "bullet", 1, 0, 2);
        Run(1);
        Assert.True(bomb == null);
        Assert.Equal(1, Count("splosion(Clone)"));
    }

    [Theory]
    [InlineData(typeof(backupduck), 250)]
    [InlineData(typeof(followwasp), 0)]
    [InlineData(typeof(followhomingwasp), 0)]
    public void Escorts_swallow_bullets_and_keep_to_the_players_x_until_the_endpoint(Type type, float offset)
    {
        var player = Thing("player", "Player", 0, 0);
        // The player moves along x by itself, so the escort has a moving x to keep to.
        player.AddComponent<straightline>();
        var escort = Enemy(type, offset + 1, player: player);
        // The endpoint sits 19 beyond the escort's start. After 10 steps the escort is expected at
        // offset+10, and after 40 it is expected to have stopped within 0.5 of offset+20.
        type.GetField("endpoint").SetValue(escort, Thing("endpoint", "Untagged", 0, offset + 20));
        // This bullet is placed on the escort's path and must be swallowed.
        Thing("bullet", "bullet", 1, offset);
        Run(10);
        Assert.Equal(0, Count("bullet"));
        Near(10 + offset, escort.transform.position.x);
        Run(30);
        Near(20 + offset, escort.transform.position.x, 0.5f);
    }

    [Theory]
    [InlineData(typeof(bluewasp), 400, 50)]
    [InlineData(typeof(greenwasp), 1000, 200)]
    [InlineData(typeof(homer), 200, 60)]
    [InlineData(typeof(homingwasp), 200, 20)]
    [InlineData(typeof(homingwaspfast), 400, 50)]
    [InlineData(typeof(eagle), 300, 30)]
    public void Chasers_turn_toward_a_player_in_range_and_fly_at_their_speed(Type type, float distance, float speed)
    {
        var enemy = Enemy(type, 0, player: Thing("player", "Player", 0, 0, 0, distance));
        // Facing +x while the player lies on +z, so a correct chaser must turn a quarter turn
        // within one step.
        enemy.transform.rotation = Quaternion.Euler(0, 90, 0);
        type.GetField("speed")?.SetValue(enemy, speed);
        Run(1);
        Near(new Vector3(0, 0, 1), enemy.transform.forward);
        // The velocity's part along the new forward must equal the speed from the data row. Types
        // without a speed field must already fly at that speed.
        Near(speed, Vector3.Dot(enemy.GetComponent<Rigidbody>().velocity, enemy.transform.forward), 0.1f);
    }

    [Theory]
    [InlineData(typeof(bluewasp), 600, "stops")]
    [InlineData(typeof(homingwasp), 300, "stops")]
    [InlineData(typeof(eagle), 500, "stops")]
    [InlineData(typeof(homer), 300, "drifts")]
    [InlineData(typeof(homingwaspfast), 600, "gone")]
    public void Chasers_out_of_range_do_what_their_comments_say(Type type, float distance, string outcome)
    {
        var enemy = Enemy(type, 0, player: Thing("player", "Player", 0, 0, 0, distance));
        var body = enemy.GetComponent<Rigidbody>();
        // The dot product with (1,1,1) is 3 while this velocity is left alone, and 0 once it is
        // zeroed. Destroyed enemies are the "gone" case.
        body.velocity = new Vector3(1, 1, 1);
        Run(1);
        Assert.Equal(outcome == "gone", enemy == null);
        Assert.Equal(outcome == "stops" ? 0 : 3, Vector3.Dot(body.velocity, new Vector3(1, 1, 1)));
    }

    [Fact]
    public void Eagle_keeps_the_heading_it_locked_onto()
    {
        var player = Thing("player", "Player", 0, 0, 0, 300);
        var bird = (eagle)Enemy(typeof(eagle), 0, player: player);
        Run(1);
        // The eagle locks its heading on its first step, so moving the player sideways must not
        // turn it.
        player.transform.position = new Vector3(300, 0, 0);
        Run(1);
        Near(new Vector3(0, 0, 1), bird.transform.forward);
    }

    [Fact]
    public void Aimers_and_markers_keep_to_the_player()
    {
        var player = Thing("player", "Player", 0, 10, 20, 30);
        new GameObject("aim").AddComponent<duckyaim>().player = player;
        new GameObject("target").AddComponent<target>().player = player;
        new GameObject("target2").AddComponent<target2>().player = player;
        var follower = Thing("followbullet", "enemy", 0, 0, 5, 5).AddComponent<followbullet>();
        follower.gun = player;
        Run(1);
        // Objects[1] is the aim object because objects are listed in creation order after the
        // player. Its forward must be the unit vector toward the player at (10, 20, 30).
        Near(new Vector3(10, 20, 30) * (1 / Vector3.Distance(player.transform.position, new Vector3(0, 0, 0))), Engine.Objects[1].transform.forward);
        // The two markers keep 100 and 70 ahead of the player in x and match its y and z.
        Near(new Vector3(110, 20, 30), Engine.Objects[2].transform.position);
        Near(new Vector3(80, 20, 30), Engine.Objects[3].transform.position);
        // The follow bullet takes its gun's x and keeps its own y and z.
        Near(new Vector3(10, 5, 5), follower.transform.position);
    }

    [Theory]
    [InlineData(typeof(cannon), 1e9f, 151, 151)]
    [InlineData(typeof(duckyshoot), 200, 1, 151)]
    [InlineData(typeof(followduckshoot), 200, 1, 51)]
    [InlineData(typeof(gun), 250, 1, 151)]
    [InlineData(typeof(gunduckgiant), 700, 1, 151)]
    [InlineData(typeof(laserbullets), 500, 1, 11)]
    [InlineData(typeof(shootwasp), 300, 1, 151)]
    public void Shooters_fire_at_their_period_while_the_player_is_in_range(Type type, float range, int first, int period)
    {
        var shot = LevelBuilder.Prefab("shot", "enemy", 1);
        shot.AddComponent<Rigidbody>();
        // One prefab carries followbullet and homingwaspfast, so it suits any shooter's missile.
        // Pointing the follow bullet's gun at the prefab itself gives it something to follow.
        shot.AddComponent<followbullet>().gun = shot;
        shot.AddComponent<homingwaspfast>();
        // The near player is inside each range (capped at 400) and the far one, beside a second
        // shooter 1000 up, is 10 beyond it. So only the near shooter fires, except cannon, whose
        // huge range lets both fire.
        var near = Enemy(type, 0, player: Thing("player", "Player", 0, 0, 0, MathF.Min(range, 400) - 10));
        var far = Enemy(type, 0, 1000, player: Thing("player", "Player", 0, 0, 1000, range + 10));
        type.GetField("missile").SetValue(near, shot);
        type.GetField("missile").SetValue(far, shot);
        // A shooter fires first on step `first` and again on step first+period. One step short of
        // the second shot, gun with period 151 shows one shot (step 1), and the next step (152)
        // adds the second.
        Run(first + period - 1);
        Assert.Equal(type == typeof(cannon) ? 2 : 1, Count("shot(Clone)"));
        Run(1);
        Assert.Equal(type == typeof(cannon) ? 4 : 2, Count("shot(Clone)"));
    }

    [Fact]
    public void Followduckshoot_links_each_shot_to_itself_and_shootwasp_hands_its_shot_the_player()
    {
        var shot = LevelBuilder.Prefab("shot", "enemy", 0);
        shot.AddComponent<followbullet>();
        shot.AddComponent<homingwaspfast>();
        var player = Thing("player", "Player", 0, 0, 0, 100);
        var linker = new GameObject("followduckshoot").AddComponent<followduckshoot>();
        var hander = new GameObject("shootwasp").AddComponent<shootwasp>();
        linker.missile = hander.missile = shot;
        linker.player = hander.player = player;
        Run(1);
        // Relies on the linker's shot being created just before the hander's, so they are the last
        // two objects.
        Assert.Same(linker.gameObject, Engine.Objects[^2].GetComponent<followbullet>().gun);
        Assert.Same(player, Engine.Objects[^1].GetComponent<homingwaspfast>().player);
    }

    [Fact]
    public void Enemy_shots_move_grow_and_turn_per_step()
    {
        var bullet = new GameObject("baddiebullet").AddComponent<baddiebullet>();
        bullet.xspeed = 1;
        bullet.zspeed = 2;
        var rocket = new GameObject("missile").AddComponent<missile>();
        var grower = new GameObject("bulletgrow").AddComponent<bulletgrow>();
        var ring = new GameObject("ring").AddComponent<ringbullethumongous>();
        ring.yspeed = 1;
        Run(10);
        // Per step the bullet moves (1, 0, 2) and the missile moves 1.6 along z. The grower scales
        // by 1.01, and the ring scales y by 1.002, turns 0.2 degrees about z and rises about 1.
        Near(new Vector3(10, 0, 20), bullet.transform.position);
        Near(new Vector3(0, 0, 16), rocket.transform.position);
        Near(MathF.Pow(1.01f, 10), grower.transform.localScale.x, 1e-4f);
        Near(MathF.Pow(1.002f, 10), ring.transform.localScale.y, 1e-4f);
        Near(Quaternion.Euler(0, 0, 2), ring.transform.rotation);
        Near(10, ring.transform.position.y, 0.05f);
    }

    [Fact]
    public void A_growing_shot_reaches_a_killer_at_its_grown_size()
    {
        var shot = Thing("bulletgrow", "enemy", 1, 0).AddComponent<bulletgrow>();
        Thing("wall", "killer", 1, 2.5f);
        // The wall at x 2.5 is only reached once the shot has grown for 41 steps.
        Run(40);
        Assert.True(shot != null);
        Run(1);
        Assert.True(shot == null);
    }

    [Theory]
    [InlineData(typeof(baddiebullet), 4001)]
    [InlineData(typeof(ringbullethumongous), 1001)]
    public void Enemy_shots_die_after_their_lifetime(Type type, int steps)
    {
        var shot = new GameObject("shot").AddComponent(type);
        // A baddiebullet lives 4000 steps and a ring bullet 1000, and each is gone on the next
        // step.
        Run(steps - 1);
        Assert.True(shot != null);
        Run(1);
        Assert.True(shot == null);
    }

    [Theory]
    [InlineData(typeof(baddiebullet))]
    [InlineData(typeof(missile))]
    [InlineData(typeof(bulletgrow))]
    [InlineData(typeof(ringbullethumongous))]
    public void Enemy_shots_die_on_killer(Type type)
    {
        var shot = Enemy(type, 0);
        Thing("wall", "killer", 1, 0, 0, 3);
        Run(1);
        Assert.True(shot == null);
        // Of these shots, only the missile leaves an explosion.
        Assert.Equal(type == typeof(missile) ? 1 : 0, Count("splosion(Clone)"));
    }

    [Theory]
    [InlineData(typeof(straightline), 10, 10, 0, 0)]
    [InlineData(typeof(straightlineslow), 10, 5, 0, 0)]
    [InlineData(typeof(straightlineescape), 10, 0, 0, -10)]
    [InlineData(typeof(evenfaster), 10, 0, 0, -100)]
    [InlineData(typeof(endscene), 10, 0, 0, -0.1f)]
    [InlineData(typeof(scrollcredits), 10, 0, 10, 0)]
    [InlineData(typeof(slide), 102, 0, 1000, 0)]
    [InlineData(typeof(movegun), 152, 0, 0, -150)]
    public void Scenery_moves_per_step_in_the_world_or_its_own_axes(Type type, int steps, float x, float y, float z)
    {
        var mover = new GameObject("mover");
        // A quarter turn about y makes movement along the object's own axes differ from world
        // axes. Straightline, for example, ends at x 10 after 10 steps.
        mover.transform.rotation = Quaternion.Euler(0, 90, 0);
        var script = mover.AddComponent(type);
        // xspeed is set to 1 only on types that declare it.
        type.GetField("xspeed")?.SetValue(script, 1f);
        Run(steps);
        Near(new Vector3(x, y, z), mover.transform.position, 0.01f);
    }

    [Theory]
    [InlineData(typeof(rotate), 0, 0, 2)]
    [InlineData(typeof(conveyorrotate), 0, 2, 0)]
    [InlineData(typeof(rotateplane), 0.1f, 0.1f, 0.1f)]
    public void Scenery_turns_per_step_about_its_own_axes(Type type, float x, float y, float z)
    {
        var turner = new GameObject("turner");
        turner.transform.rotation = Quaternion.Euler(30, 0, 0);
        var script = turner.AddComponent(type);
        type.GetField("speed")?.SetValue(script, 2f);
        Quaternion expected = turner.transform.rotation;
        for (int i = 0; i < 10; i++)
        {
            // Multiplying each step's Euler increment on the right is a turn about the object's
            // own axes, starting from the 30 degree pitch. With speed 2, rotate turns 2 degrees
            // about z per step.
            expected = expected * Quaternion.Euler(x, y, z);
        }
        Run(10);
        Near(expected, turner.transform.rotation);
    }

    [Theory]
    [InlineData(typeof(heliduck))]
    [InlineData(typeof(wasp))]
    public void Bobbers_flip_each_direction_after_their_distance(Type type)
    {
        var bobber = Enemy(type, 0);
        type.GetField("xspeed").SetValue(bobber, 10f);
        type.GetField("yspeed").SetValue(bobber, 5f);
        // Speeds go to velocity z (xspeed) and y (yspeed). Each sign flips after its distance in
        // steps: z turns to -10 on step 3, and y turns to -5 on step 5.
        type.GetField("xdistance").SetValue(bobber, 2);
        type.GetField("ydistance").SetValue(bobber, 4);
        var body = bobber.GetComponent<Rigidbody>();
        Run(2);
        Near(new Vector3(0, 5, 10), body.velocity);
        Run(1);
        Near(new Vector3(0, 5, -10), body.velocity);
        Run(2);
        Near(new Vector3(0, -5, -10), body.velocity);
    }

    [Fact]
    public void Mines_drift_with_flip_periods_from_their_position_and_ghosts_pulse()
    {
        var mine = new GameObject("mine");
        // The flip period comes from the start position. From x -237 the mine drifts +0.6 per step
        // for 38 steps, then heads back.
        mine.transform.position = new Vector3(-237, 0, 0);
        mine.AddComponent<minemove>();
        var sprite = new GameObject("ghost").AddComponent<SpriteRenderer>();
        sprite.gameObject.AddComponent<ghost>();
        Run(1);
        // Alpha readings of the pulsing ghost after steps 1, 38 and 53.
        Near(0.51f, sprite.color.a);
        Run(37);
        Near(new Vector3(-237 + 38 * 0.6f, 0, 0), mine.transform.position);
        Near(0.14f, sprite.color.a);
        Run(1);
        Near(-237 + 37 * 0.6f, mine.transform.position.x);
        Run(14);
        Near(0.01f, sprite.color.a);
    }

    [Fact]
    public void Hazards_turn_back_teleport_loop_and_release()
    {
        var clamp = Thing("clamp", "enemy", 4, 0).AddComponent<clamp>();
        // The clamp moves toward the killer at z 10 and turns back. The cube falls to the
        // teleporter at y -10 and is sent to the spawn at y 50. The belt ends up back near its
        // start at x 195.
        clamp.speed = 1;
        Thing("killer", "killer", 1, 0, 0, 10);
        var cube = Thing("cube", "enemy", 1, 100).AddComponent<fallcube>();
        cube.speed = -1;
        cube.spawn = Thing("spawn", "Untagged", 0, 100, 50);
        Thing("teleport", "teleport", 1, 100, -10);
        var belt = Thing("belt", "enemy", 1, 200).AddComponent<conveyorbelt>();
        belt.speed = 0.04f;
        belt.end = Thing("end", "Untagged", 1, 210);
        belt.start = Thing("start", "Untagged", 0, 195);
        var player = Thing("player", "Player", 0, 1000);
        var column = new GameObject("column");
        column.AddComponent<Rigidbody>();
        column.AddComponent<collapscolumn>().player = player;
        Run(8);
        Near(2, clamp.transform.position.z);
        Near(50, cube.transform.position.y);
        Near(195 + 0, belt.transform.position.x, 3);
        // The column stays frozen while the player is 1000 away. At 400 only its x and z rotations
        // remain frozen.
        Assert.Equal(RigidbodyConstraints.FreezeAll, column.GetComponent<Rigidbody>().constraints);
        player.transform.position = new Vector3(400, 0, 0);
        Run(1);
        Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, column.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void Columns_sound_on_any_contact_and_the_fish_leaps_near_the_player()
    {
        var column = Thing("column", "Untagged", 1, 0);
        var sound = column.AddComponent<AudioSource>();
        column.AddComponent<columncollide>();
        // Any tag makes the column sound.
        Thing("anything", "whatever", 1, 1);
        var fish = Enemy(typeof(FISH), 100, player: Thing("player", "Player", 0, 150));
        Run(60);
        Assert.True(sound.isPlaying);
        // The fish 50 from the player is at y 90 after 60 steps and drops 1.5 on the next. It is
        // destroyed on step 139.
        Near(90, fish.transform.position.y);
        Run(1);
        Near(88.5f, fish.transform.position.y);
        Run(77);
        Assert.True(fish != null);
        Run(1);
        Assert.True(fish == null);
    }
}
