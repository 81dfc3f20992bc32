/*
 * Tracks the player's health and death. Trigger contacts and a static laser flag cut energy,
 * recolour the energy bar, start a short lighting flash and a grace period, and destroy the plane
 * when energy drops below zero or on touching a lethal tag. Death is shared through
 * planecontroller.isalive, which this class sets false and checks before handling any contact.
 * FixedUpdate turns laserhit into a hit and counts down the grace period and the flash, so all hit
 * timing is measured in physics steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class DIEHANDER : MonoBehaviour {

    /// <summary>
    /// Start resets this to 1 and each damaging hit removes 0.2. The plane is destroyed by the hit
    /// that takes it below zero, the fifth or sixth depending on float rounding.
    /// </summary>
    private float energy = 10;
    public GameObject splosion;
    public GameObject plane;
    /// <summary>
    /// Public static hit flag. FixedUpdate turns it into one hit and clears it, and while the grace
    /// period runs it is cleared every step, so lasers then do nothing.
    /// </summary>
    public static bool laserhit;
    /// <summary>
    /// Static count of every hit, lethal or not. Nothing here resets it, so it carries across scene
    /// reloads.
    /// </summary>
    public static int hitstaken;
    /// <summary>
    /// Grace period after a hit: while true, enemy contact and lasers deal no damage.
    /// invinciblecount ends it after 51 physics steps.
    /// </summary>
    bool invincible;
    int invinciblecount;
    /// <summary>
    /// Times the light flash; after 11 physics steps the saved lighting is restored.
    /// </summary>
    int flashcounter;
    bool flash;
    public GameObject energybar;
    public Light directionallight;
    /// <summary>
    /// Scene lighting captured in Start so the flash can be undone.
    /// </summary>
    Color baseambient;
    Color basedirectional;


	// Use this for initialization
	void Start () {
        energy = 1;
        invincible = false;
        flash = false;
        invinciblecount = 0;
        flashcounter = 0;
        baseambient = RenderSettings.ambientLight;
        basedirectional = directionallight.color;
        // Energy 1 gives red 0 and green 1.3; at 0.4 it gives red 1.2 and green 0.7, so the bar
        // shifts from green toward red as energy falls.
        energybar.GetComponent<Image>().color = new Color((1 - energy) * 2, energy + 0.3f, 0, 1);
    }

    void OnTriggerEnter(Collider other)
    {
        // Once isalive is false, later contacts are ignored.
        if (planecontroller.isalive)
        {
            // Lethal tags, including untagged colliders, destroy the plane at once, regardless of
            // energy or the grace period.
            if (other.tag == "killer" || other.tag == "water" || other.tag == "eagleend" || other.tag == "Untagged")
            {
                hitstaken += 1;
                Instantiate(splosion, transform.position, transform.rotation);
                planecontroller.isalive = false;
                Destroy(plane);
            }
            // Enemy contact costs 0.2 energy and starts the grace period and the flash. The hit
            // sound plays only while energy stays above zero.
            if (other.tag == "enemy" && invincible == false)
            {
                hitstaken += 1;
                invincible = true;
                energy -= 0.2f;
                RenderSettings.ambientLight = new Color(100, 100, 100, 100);
                directionallight.color = new Color(100, 100, 100, 100);
                energybar.GetComponent<Image>().color = new Color((1 - energy) * 2, energy + 0.3f, 0, 1);
                flash = true;
                if (energy > 0)
                {
                    GetComponent<AudioSource>().Play();
                }
                if (energy < 0)
                {
                    Instantiate(splosion, transform.position, transform.rotation);
                    planecontroller.isalive = false;
                    Destroy(plane);
                }
            }
        }
    }
    /// <summary>
    /// Same handling as OnTriggerEnter, so a collider the plane stays inside keeps dealing damage
    /// each time the grace period ends.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (planecontroller.isalive)
        {
            if (other.tag == "killer" || other.tag == "water" || other.tag == "eagleend" || other.tag == "Untagged")
            {
                hitstaken += 1;
                Instantiate(splosion, transform.position, transform.rotation);
                planecontroller.isalive = false;
                Destroy(plane);
            }
            if (other.tag == "enemy" && invincible == false)
            {
                hitstaken += 1;
                invincible = true;
                energy -= 0.2f;
                RenderSettings.ambientLight = new Color(100, 100, 100, 100);
                directionallight.color = new Color(100, 100, 100, 100);
                energybar.GetComponent<Image>().color = new Color((1 - energy) * 2, energy + 0.3f, 0, 1);
                flash = true;
                if (energy > 0)
                {
                    GetComponent<AudioSource>().Play();
                }
                if (energy < 0)
                {
                    Instantiate(splosion, transform.position, transform.rotation);
                    planecontroller.isalive = false;
                    Destroy(plane);
                }
            }
        }
    }
    private void FixedUpdate()
    {
        // A laser hit is handled like enemy contact and then cleared.
        if (laserhit && planecontroller.isalive && invincible == false) {
            hitstaken += 1;
            invincible = true;
            energy -= 0.2f;
            RenderSettings.ambientLight = new Color(100, 100, 100, 100);
            directionallight.color = new Color(100, 100, 100, 100);
            energybar.GetComponent<Image>().color = new Color((1 - energy) * 2, energy + 0.3f, 0, 1);
            flash = true;
            if (energy > 0)
            {
                GetComponent<AudioSource>().Play();
            }
            if (energy < 0)
            {
                Instantiate(splosion, transform.position, transform.rotation);
                planecontroller.isalive = false;
                Destroy(plane);
            }
            laserhit = false;
        }
        // Counts the grace period; clearing laserhit here discards lasers that arrive during it.
        if (invincible == true)
        {
            laserhit = false;
            invinciblecount += 1;
            if (invinciblecount > 50)
            {
                invincible = false;
                invinciblecount = 0;
            }
        }
        // Restores the lighting saved in Start after 11 physics steps.
        if (flash == true)
        {
            flashcounter += 1;
            if (flashcounter > 10)
            {
                flash = false;
                flashcounter = 0;
                RenderSettings.ambientLight = baseambient;
                directionallight.color = basedirectional;
            }
        }
    }

	// Update is called once per frame
	void Update () {

	}
}
