/*
 * Four-phase boss held at player x + 100. The static phase decides which single weakpoint is
 * active, and each phase runs its own firing pattern. Once that phase's weakpoint object has been
 * destroyed, the phase advances and enables the next weakpoint. Phase 1 alternates bullets from
 * gun1 and gun2, phase 2 adds fast homing wasps from two cannons, and phase 3 fires followbullets
 * from gun5. Phase 4 combines all of these while the boss slowly rotates, and phase 5 calls
 * loadsavelevel.save.
 */
using UnityEngine;

public class bossone : MonoBehaviour
{

    public GameObject player;

    public GameObject gun1;

    public GameObject gun2;

    public GameObject gun3;

    public GameObject gun4;

    public GameObject gun5;

    public GameObject cannon1;

    public GameObject cannon2;

    public GameObject wasp;

    public GameObject bullet1;

    public GameObject followbullet;

    public GameObject target;

    public GameObject weakpoint1;

    public GameObject weakpoint2;

    public GameObject weakpoint3;

    public GameObject weakpoint4;

    public GameObject middle;

    /// <summary>
    /// Set from outside this class. The value eagleend makes the boss climb 1 unit per step on top
    /// of its x tracking.
    /// </summary>
    public int state;

    /// <summary>
    /// Step counter for the main timing; phases 2 and 4 also keep a separate bullet cycle in
    /// bulletcount.
    /// </summary>
    private int shootcount;

    private int bulletcount;

    public const int eagleend = 1;

    /// <summary>
    /// Static, so the value outlives this object and a reloaded scene. A new boss resumes at the
    /// phase already reached, and Start enables only that phase's weakpoint.
    /// </summary>
    public static int phase = 1;

    // Start is called before the first frame update
    void Start()
    {
        if (phase == 1)
        {
            // Exactly one weakpoint is enabled for phases 1 to 4. At phase 5 all four are
            // disabled.
            weakpoint1.active = true;
        }
        else
        {
            weakpoint1.active = false;
        }

        if (phase == 2)
        {
            weakpoint2.active = true;
        }
        else
        {
            weakpoint2.active = false;
        }

        if (phase == 3)
        {
            weakpoint3.active = true;
        }
        else
        {
            weakpoint3.active = false;
        }

        if (phase == 4)
        {
            weakpoint4.active = true;
        }
        else
        {
            weakpoint4.active = false;
        }

        shootcount = 0;
        bulletcount = 0;
    }

    void FixedUpdate()
    {
        // Only x is rewritten each step; y and z keep their values, so the eagleend climb
        // accumulates.
        gameObject.transform.position = new Vector3(player.transform.position.x + 100, transform.position.y, transform.position.z);

        switch (state)
        {
            case eagleend:

                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, gameObject.transform.position.z);

                break;
            default:
                break;
        }

        switch (phase)
        {
            case 1:

                // Unity's overloaded == reports a destroyed object as null, which is how the
                // destroyed weakpoint is detected.
                if (weakpoint1 == null)
                {
                    phase = 2;
                    weakpoint2.active = true;
                    // Resetting here starts phase 2's wasp timer at zero. Later transitions don't
                    // reset it, so the next phase inherits the count.
                    shootcount = 0;
                }
                else
                {
                    gun1.transform.LookAt(this.target.transform);
                    gun2.transform.LookAt(this.target.transform);

                    shootcount = shootcount + 1;

                    // Runs on a 60-step cycle: gun1 fires at step 30, gun2 at step 60, then the
                    // counter restarts.
                    if (shootcount == 30)
                    {
                        Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
                    }

                    if (shootcount == 60)
                    {
                        Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
                        shootcount = 0;
                    }
                }

                break;

            case 2:

                if (weakpoint2 == null)
                {
                    phase = 3;
                    weakpoint3.active = true;
                }
                else
                {
                    gun3.transform.LookAt(this.target.transform);
                    gun4.transform.LookAt(this.target.transform);

                    shootcount = shootcount + 1;
                    bulletcount = bulletcount + 1;

                    // Bullets use their own 60-step cycle. Meanwhile shootcount drives a 200-step
                    // wasp cycle, with cannon1 launching at step 100 and cannon2 at step 200.
                    if (bulletcount == 30)
                    {
                        Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
                    }

                    if (bulletcount == 60)
                    {
                        Instantiate(bullet1, gun4.transform.position, gun4.transform.rotation);
                        bulletcount = 0;
                    }

                    if (shootcount == 100)
                    {
                        GameObject w = Instantiate(wasp, cannon1.transform.position, new Quaternion());

                        // Each spawned wasp's homingwaspfast component is handed this boss's
                        // player reference.
                        w.GetComponent<homingwaspfast>().player = player;
                    }

                    if (shootcount == 200)
                    {
                        GameObject w = Instantiate(wasp, cannon2.transform.position, new Quaternion());

                        w.GetComponent<homingwaspfast>().player = player;
                        shootcount = 0;
                    }
                }

                break;

            case 3:

                if (weakpoint3 == null)
                {
                    phase = 4;
                    weakpoint4.active = true;
                }
                else
                {
                    gun5.transform.LookAt(player.transform);

                    shootcount = shootcount + 1;

                    // Uses > 49 rather than == so an inherited count still fires. For example, 150
                    // carried over from phase 2 becomes 151 and fires on the first step. After
                    // that, one shot every 50 steps.
                    if (shootcount > 49)
                    {
                        GameObject w = Instantiate(followbullet, gun5.transform.position, gun5.transform.rotation);

                        // The new followbullet is given gun5 as its gun.
                        w.GetComponent<followbullet>().gun = gun5;

                        shootcount = 0;
                    }
                }

                break;

            case 4:

                if (weakpoint4 == null)
                {
                    phase = 5;
                }
                else
                {
                    // Tilts the whole boss 0.1 degrees about its local x axis every step.
                    gameObject.transform.Rotate(new Vector3(.1f, 0, 0));

                    gun1.transform.LookAt(this.target.transform);
                    gun2.transform.LookAt(this.target.transform);
                    gun3.transform.LookAt(this.target.transform);
                    gun4.transform.LookAt(this.target.transform);
                    gun5.transform.LookAt(player.transform);

                    shootcount = shootcount + 1;
                    bulletcount = bulletcount + 1;

                    // Every 60 steps: gun3 and gun1 fire at step 30, and gun4, gun2 and a gun5
                    // followbullet fire at step 60.
                    if (bulletcount == 30)
                    {
                        Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);

                        Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
                    }

                    if (bulletcount == 60)
                    {
                        Instantiate(bullet1, gun4.transform.position, gun4.transform.rotation);
                        Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);

                        GameObject w = Instantiate(followbullet, gun5.transform.position, gun5.transform.rotation);

                        w.GetComponent<followbullet>().gun = gun5;

                        bulletcount = 0;
                    }

                    if (shootcount == 100)
                    {
                        GameObject w = Instantiate(wasp, cannon1.transform.position, new Quaternion());

                        w.GetComponent<homingwaspfast>().player = player;
                    }

                    if (shootcount == 200)
                    {
                        GameObject w = Instantiate(wasp, cannon2.transform.position, new Quaternion());

                        w.GetComponent<homingwaspfast>().player = player;
                        shootcount = 0;
                    }
                }


                break;

            case 5:

                // Phase stays at 5, so save is called on every physics step from here on.
                loadsavelevel.save();

                break;

            default:
                break;
        }
    }
}
