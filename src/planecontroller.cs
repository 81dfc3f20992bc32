/*
 * Flies the player's plane and handles death, retry and ad-platform pause events. Each physics
 * step while alive, it clamps the rotation, turns from input axes, and reads shoot, strafe and
 * boost input. It then moves the plane along its negative up axis, keeps it under a top marker and
 * right of a left marker, applies strafing and fires bullets on a fixed cadence. The static
 * isalive flag is shared with the damage and rotator scripts; once it is false, FixedUpdate shows
 * a retry prompt and reloads the level on the shoot button. Awake hooks GameDistribution callbacks
 * that freeze or resume time and audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class planecontroller : MonoBehaviour {

    float speed;
    /// <summary>
    /// Static so other scripts can read and clear it; Start sets it true again each time the scene
    /// loads.
    /// </summary>
    public static bool isalive;
    public static float rotationamount;
    public float tilt;
    public bool boost;
    public GameObject bullet;
    bool straferight;
    bool strafeleft;
    bool strafeup;
    bool strafedown;
    bool shooting;
    /// <summary>
    /// Counts 0 to 10 and then back to 0; a bullet spawns only at 0, giving one shot per 11 physics
    /// steps.
    /// </summary>
    int shootcount;
    public GameObject topoflevel;
    public GameObject leftoflevel;
    public Image gyro;
    float strafespeed;
    float strafeverticalspeed;
    /// <summary>
    /// Text reused for the retry prompt after death.
    /// </summary>
    public Text framerate;
    int frameratecount;
    int count;


    // Use this for initialization
    void Start () {
        speed = 0.8f;
        rotationamount = 2f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        tilt = 0.5f;
        isalive = true;
        shooting = false;
        // Clears any laser hit left over from before the load, since the flag is static.
        DIEHANDER.laserhit = false;
        frameratecount = 1000;
        // Marks the current level as unlocked in PlayerPrefs, under the key "unlocked" plus the
        // level name, and saves at once.
        PlayerPrefs.SetInt("unlocked" + Application.loadedLevelName, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each strafe flag is set only while the opposite one is clear. FixedUpdate recomputes all
    /// strafe flags from the input axes every step.
    /// </summary>
    public void straferightdown()
    {
        if (strafeleft == false)
        {
            straferight = true;
        }
    }

    public void strafeleftdown()
    {
        if (straferight == false)
        {
            strafeleft = true;
        }
    }
    
    public void shootdown()
    {
        shooting = true;
    }

    public void shootup()
    {
        shooting = false;
    }

    public void strafeleftup()
    {
        strafeleft = false;
    }

    public void straferightup()
    {
        straferight = false;
    }

    /// <summary>
    /// Scales the current speed by a factor of 3. FixedUpdate assigns speed from the boost axis
    /// every step.
    /// </summary>
    public void boostdown()
    {
        speed /= 3;
    }
    public void boostup()
    {
        speed *= 3;
    }

    // Update is called once per frame
    void Update () {




    }
    void FixedUpdate()
    {
        if (isalive)
        {
            // Clamps the x and y components of the local rotation quaternion to the range -0.5 to
            // 0.5 by writing them directly, limiting rotation about those axes.
            if (gameObject.transform.localRotation.y > 0.5)
            {
                gameObject.transform.localRotation = new Quaternion(transform.localRotation.x, 0.5f, transform.localRotation.z, transform.localRotation.w);
            }
            if (gameObject.transform.localRotation.y < -0.5)
            {
                gameObject.transform.localRotation = new Quaternion(transform.localRotation.x, -0.5f, transform.localRotation.z, transform.localRotation.w);
            }
            if (gameObject.transform.localRotation.x > 0.5)
            {
                gameObject.transform.localRotation = new Quaternion(0.5f, transform.localRotation.y, transform.localRotation.z, transform.localRotation.w);
            }
            if (gameObject.transform.localRotation.x < -0.5)
            {
                gameObject.transform.localRotation = new Quaternion(-0.5f, transform.localRotation.y, transform.localRotation.z, transform.localRotation.w);
            }

            // Half of each input axis is used as degrees per step: vertical input pitches about x
            // (inverted) and horizontal input turns about y.
            transform.Rotate(-Input.GetAxis("Vertical") / 2, Input.GetAxis("Horizontal") / 2, 0);

            // Shooting is recomputed every step from either the shoot axis or the shoot button.
            shooting = false;
            if (Input.GetAxis("shoot") > 0.5)
            {
                shooting = true;
            }
            else if (Input.GetButton("shoot"))
            {
                shooting = true;
            }

            strafeleft = false;
            straferight = false;
            strafeup = false;
            strafedown = false;
            // Each strafe axis has a dead zone of 0.1. strafespeed is the negated half axis, so an
            // axis of 0.8 gives -0.4, moving 0.4 units along the plane's negative right each step.
            // The vertical axis is not negated, so 0.6 gives 0.3 along forward.
            if (Input.GetAxis("strafe") < -0.1)
            {
                strafeleft = true;
                strafespeed = (-Input.GetAxis("strafe")) / 2;
            }
            else if(Input.GetAxis("strafe") > 0.1)
            {
                straferight = true;
                strafespeed = (-Input.GetAxis("strafe")) / 2;
            }
            if (Input.GetAxis("strafevertical") < -0.1)
            {
                strafedown = true;
                strafeverticalspeed = Input.GetAxis("strafevertical") / 2;
            }
            else if (Input.GetAxis("strafevertical") > 0.1)
            {
                strafeup = true;
                strafeverticalspeed = Input.GetAxis("strafevertical") / 2;
            }

            // Boost needs both the public boost flag and the axis: an axis of 1 gives speed 3.2
            // and 0.5 gives 2.0. Otherwise speed returns to 0.8.
            if (Input.GetAxis("boost") > 0.1 && boost)
            {
                speed = 2.4f * Input.GetAxis("boost") + 0.8f;
            }
            else
            {
                speed = 0.8f;
            }
            // Copies the plane's local y rotation component into the gyro image's z component.
            gyro.transform.rotation = new Quaternion(0, 0, transform.localRotation.y, 1);
            // Forward flight moves the plane along its negative up axis by speed units per physics
            // step, the same direction bulletmove gives bullets.
            transform.position = new Vector3(
                transform.position.x- transform.up.x*speed,
                transform.position.y- transform.up.y * speed,
                transform.position.z - transform.up.z * speed);

            // Caps height at the top marker, and keeps x no lower than the left marker's x.
            if (transform.position.y > topoflevel.transform.position.y){
                transform.position = new Vector3(
                    transform.position.x,
                    topoflevel.transform.position.y,
                    transform.position.z);
            }
            if (transform.position.x < leftoflevel.transform.position.x){
                transform.position = new Vector3(
                    leftoflevel.transform.position.x,
                    transform.position.y,
                    transform.position.z);
            }

            if (strafeleft || straferight)
            {
                transform.position = new Vector3(
                transform.position.x + transform.right.x*strafespeed,
                  transform.position.y + transform.right.y * strafespeed,
                  transform.position.z + transform.right.z * strafespeed);
            }
            if (strafeup || strafedown)
            {
                transform.position = new Vector3(
                transform.position.x + transform.forward.x * strafeverticalspeed,
                  transform.position.y + transform.forward.y * strafeverticalspeed,
                  transform.position.z + transform.forward.z * strafeverticalspeed);
            }



            // If the button is released mid-cycle, the count keeps running back to 0, so tapping
            // cannot fire faster than holding.
            if (shooting)
            {
                if (shootcount == 0)
                {
                    Instantiate(bullet, new Vector3(
                        gameObject.transform.position.x,
                        gameObject.transform.position.y,
                        gameObject.transform.position.z), gameObject.transform.rotation);
                }
                shootcount += 1;
                if (shootcount > 10)
                {
                    shootcount = 0;
                }
            }
            else if (shootcount != 0) {
                shootcount += 1;
                if (shootcount > 10)
                {
                    shootcount = 0;
                }
            }
        }

        else
        {
            // Death branch; it runs every step after isalive turns false.
            framerate.enabled = true;
            framerate.resizeTextForBestFit = true;
            framerate.text = "Press space to retry";
           
            if (Input.GetButtonDown("shoot"))
            {
                // Asks GameDistribution for an ad, then reloads the current level; Start then
                // resets isalive and laserhit.
                ShowAd();
                Application.LoadLevel(Application.loadedLevel);
            }
        }
    }




/// <summary>
/// Hooks this component's handlers to GameDistribution's pause, resume and rewarded-video events.
/// </summary>
void Awake()
{
    GameDistribution.OnResumeGame += OnResumeGame;
    GameDistribution.OnPauseGame += OnPauseGame;
    GameDistribution.OnPreloadRewardedVideo += OnPreloadRewardedVideo;
    GameDistribution.OnRewardedVideoSuccess += OnRewardedVideoSuccess;
    GameDistribution.OnRewardedVideoFailure += OnRewardedVideoFailure;
}
/// <summary>
/// Calls Play on every AudioSource found, then restores the time scale and listener volume that
/// OnPauseGame zeroed.
/// </summary>
public void OnResumeGame()
{
    AudioSource[] allAudioSources = GameObject.FindObjectsOfType<AudioSource>();
    foreach (AudioSource audioS in allAudioSources)
    {
        audioS.Play();
        
    }
    Time.timeScale = 1;
    AudioListener.volume = 1;
}

/// <summary>
/// Stops all audio and sets the time scale to 0, which halts FixedUpdate and so all movement,
/// damage and timers driven by it.
/// </summary>
public void OnPauseGame()
{
    AudioSource[] allAudioSources = GameObject.FindObjectsOfType<AudioSource>();
    foreach (AudioSource audioS in allAudioSources)
    {
        audioS.Stop();
    }
    Time.timeScale = 0;
    AudioListener.volume = 0;
}

public void OnRewardedVideoSuccess()
{
}

public void OnRewardedVideoFailure()
{
}

public void OnPreloadRewardedVideo(int loaded)
{
}
/// <summary>
/// These three methods pass straight through to GameDistribution.Instance.
/// </summary>
public void ShowAd()
{
    GameDistribution.Instance.ShowAd();
}
public void ShowRewardedAd()
{
    GameDistribution.Instance.ShowRewardedAd();
}
public void PreloadRewardedAd()
{
    GameDistribution.Instance.PreloadRewardedAd();
}
}
