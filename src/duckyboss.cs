/*
 * Runs a three-phase boss fight: in Start the static phase picks which target is active and where
 * the player is placed, and FixedUpdate advances the fight once per physics step. In phase 1 the
 * body faces the player, fires a 25-bullet burst from gun1 and sends a wasp when the player is far
 * off; destroying weakpoint1 moves the fight to phase 2. In phase 2 the two heads track the player
 * while gun3 and gun2 take turns firing the same burst; destroying weakpoint2 activates Finalhead
 * and moves to phase 3, where this component does nothing more.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Most GameObject fields are dereferenced here without a null check, so they must be assigned in
/// the scene; the weakpoints are the exception only in that FixedUpdate reads their destruction as
/// the signal to change phase.
/// </summary>
public class duckyboss: MonoBehaviour
{
	public GameObject player; 
	public GameObject gun1; 
	public GameObject bullet1; 
	public GameObject secondhead; 
	public GameObject thirdhead; 
	public GameObject Finalhead; 
	public GameObject gun2; 
	public GameObject gun3; 
	public GameObject green; 
	public GameObject respawn1; 
	public GameObject respawn2; 
	public GameObject weakpoint1; 
	public GameObject weakpoint2;
	/// <summary>
	/// Static, so one value is shared by every duckyboss and keeps its value when the scene reloads
	/// within the same run; Start reads it to resume at the phase already reached, e.g. a reload
	/// after weakpoint1 falls starts in phase 2 with the player at respawn1.
	/// </summary>
	public static int phase =1;
	/// <summary>
	/// Physics steps since the last volley or phase change; in phase 1 it fires gun1 once it passes
	/// 300, and in phase 2 it times both gun3 and gun2.
	/// </summary>
	int shootcount; 
	/// <summary>
	/// Physics steps since the last wasp; only phase 1 increments and tests it.
	/// </summary>
	int waspcount; 
	public int state;
	// Start is called before the first frame update
	void Start() 
	{ 
		// For phase 1, 2 or 3 exactly one of weakpoint1, weakpoint2 and Finalhead is left active
		// and the other two are deactivated.
		if (phase ==1)
		{ 
			weakpoint1.active = true;
		} 
		else 
		{ 
			weakpoint1.active = false; 
		} 
		if (phase ==2)
		{ 
			weakpoint2.active = true; 
			// Resuming in phase 2 puts the player at respawn1's position and facing; phase 1
			// leaves the player wherever the scene placed it.
			player.transform.position = respawn1.transform.position; 
			player.transform.rotation = respawn1.transform.rotation; 
		} 
		else 
		{
			weakpoint2.active = false; 
		} 
		if (phase == 3)
		{ 
			Finalhead.active = true; 
			// Phase 3 does the same with respawn2.
			player.transform.position = respawn2.transform.position; 
			player.transform.rotation = respawn2.transform.rotation; 
		} 
		else 
		{ 
			Finalhead.active = false; 
		} 
		// Counters start at zero whatever the phase, so the first volley of a resumed phase waits
		// a full interval.
		shootcount =0; 
		waspcount = 0; 
	}
	
	/// <summary>
	/// This runs on fixed physics steps, so every shootcount and waspcount threshold is counted
	/// in physics steps, not in seconds.
	/// </summary>
	void FixedUpdate() 
	{ 
		// Phases 1 and 2 each check first whether their weakpoint is gone and, if so, switch phase
		// instead of attacking on that step; phase 3 has no branch here.
		if (phase ==1)
		{ 
			// Unity's overloaded == reports a destroyed object as null, so this turns true once
			// weakpoint1 has been destroyed.
			if (weakpoint1 == null) 
			{ 
				phase = 2; 
				// weakpoint2 was deactivated in Start during phase 1, so it is switched on here;
				// with shootcount back at 0, the first gun3 volley of phase 2 comes 300 steps
				// later.
				weakpoint2.active = true; 
				shootcount = 0; 
				waspcount = 0; 
			} 
			else 
			{ 
				// waspcount keeps rising while the player is close. The first time the player is
				// more than 3000 units away, a wasp spawns at once if the count is already over
				// 500.
				shootcount++; 
				waspcount++; 
				// The body turns to the player on every step, not only when it fires.
				transform.LookAt(player.transform); 
				if (Vector3.Distance(transform.position,player.transform.position)>3000 &&waspcount > 500)
				{ 
					// The wasp spawns at gun1's pose and is handed the player through its
					// greenwasp component; waspcount then restarts, so at least 501 steps pass
					// before the next one.
					GameObject fp = Instantiate(green, gun1.transform.position, gun1.transform.rotation); 
					fp.GetComponent<greenwasp>().player = player; 
					waspcount= 0; 
				} 
				// Fires when shootcount reaches 301; the reset at the end of the volley makes
				// volleys 301 steps apart.
				if (shootcount > 300) 
				{ 
					transform.LookAt(player.transform); 
						// The burst is 25 copies of bullet1 at gun1's pose: this first one keeps
						// the prefab's own speeds, and the other 24, counting a field left unset
						// as zero, cover every pairing of xspeed and yspeed from −0.5, −0.25, 0,
						// 0.25 and 0.5 except zero with zero.
						Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					GameObject b1=Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					// Axis-only speeds at magnitude 0.5, one bullet for each of the four signs.
					b1.GetComponent<baddiebullet>().xspeed = 0.5f; 
					GameObject b2=Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b2.GetComponent<baddiebullet>().xspeed = -0.5f; 
					GameObject b3=Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b3.GetComponent<baddiebullet>().yspeed = 0.5f; 
					GameObject b4=Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b4.GetComponent<baddiebullet>().yspeed = -0.5f; 
					
					
					// Both speeds at magnitude 0.5, one bullet per sign combination.
					GameObject b5=Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b5.GetComponent<baddiebullet>().yspeed = -0.5f;
					b5.GetComponent<baddiebullet>().xspeed = -0.5f; 
					
					GameObject b6=Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b6.GetComponent<baddiebullet>().yspeed = -0.5f;
					b6.GetComponent<baddiebullet>().xspeed = 0.5f; 
					
					GameObject b7=Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b7.GetComponent<baddiebullet>().yspeed = 0.5f;
					b7.GetComponent<baddiebullet>().xspeed = 0.5f; 
					
					GameObject b8=Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b8.GetComponent<baddiebullet>().yspeed = 0.5f;
					b8.GetComponent<baddiebullet>().xspeed = -0.5f; 
					
					
					// The same four axis-only directions, at 0.25 instead of 0.5.
					GameObject b9 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b9.GetComponent<baddiebullet>().xspeed = 0.25f;
					
					GameObject b10 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b10.GetComponent<baddiebullet>().xspeed = -0.25f;
					
					GameObject b11 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b11.GetComponent<baddiebullet>().yspeed = 0.25f;
					
					GameObject b12 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b12.GetComponent<baddiebullet>().yspeed = -0.25f;
					
					
					// Both speeds at magnitude 0.25, one per sign combination.
					GameObject b13 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b13.GetComponent<baddiebullet>().yspeed = -0.25f;
					b13.GetComponent<baddiebullet>().xspeed = -0.25f;
					
					GameObject b14 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b14.GetComponent<baddiebullet>().yspeed = -0.25f;
					b14.GetComponent<baddiebullet>().xspeed = 0.25f;
					
					GameObject b15 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b15.GetComponent<baddiebullet>().yspeed = 0.25f;
					b15.GetComponent<baddiebullet>().xspeed = 0.25f;
					
					GameObject b16 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b16.GetComponent<baddiebullet>().yspeed = 0.25f;
					b16.GetComponent<baddiebullet>().xspeed = -0.25f;
					
					
					// yspeed at 0.5 with xspeed at 0.25 in all four sign combinations; the next
					// group swaps the two magnitudes.
					GameObject b17 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b17.GetComponent<baddiebullet>().yspeed = -0.5f;
					b17.GetComponent<baddiebullet>().xspeed = -0.25f;
					
					GameObject b18 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b18.GetComponent<baddiebullet>().yspeed = -0.5f;
					b18.GetComponent<baddiebullet>().xspeed = 0.25f;
					
					GameObject b19 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b19.GetComponent<baddiebullet>().yspeed = 0.5f;
					b19.GetComponent<baddiebullet>().xspeed = 0.25f;
					
					GameObject b20 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b20.GetComponent<baddiebullet>().yspeed = 0.5f;
					b20.GetComponent<baddiebullet>().xspeed = -0.25f;
					
					
					GameObject b21 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b21.GetComponent<baddiebullet>().yspeed = -0.25f;
					b21.GetComponent<baddiebullet>().xspeed = -0.5f;
					
					GameObject b22 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b22.GetComponent<baddiebullet>().yspeed = -0.25f;
					b22.GetComponent<baddiebullet>().xspeed = 0.5f;
					
					GameObject b23 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b23.GetComponent<baddiebullet>().yspeed = 0.25f;
					b23.GetComponent<baddiebullet>().xspeed = 0.5f;
					
					GameObject b24 = Instantiate(bullet1, gun1.transform.position, gun1.transform.rotation);
					b24.GetComponent<baddiebullet>().yspeed = 0.25f;
					b24.GetComponent<baddiebullet>().xspeed = -0.5f;
					
					
					
					
					// The wasp timer is not reset here and keeps counting separately.
					shootcount = 0;
				}
			} 
		} 
		else if (phase ==2)
		{ 
					// Once weakpoint2 is destroyed, Finalhead is activated and phase 3 begins,
					// after which this method has no branch to run.
					if (weakpoint2 ==null) 
					{ 
						phase = 3;
						Finalhead.active = true; 
						shootcount = 0;
						waspcount = 0; 
					} 
					else 
					{ 
						// Only shootcount advances in phase 2; it times both guns within one
						// 601-step cycle.
						shootcount++;
						// Only the two heads turn to the player here; the body keeps whatever
						// rotation it had at the end of phase 1.
						secondhead.transform.LookAt(player.transform);
						thirdhead.transform.LookAt(player.transform);
						// gun2 fires at step 601 and resets the cycle, while the equality test
						// below fires gun3 at step 300, so gun3 fires 300 steps into each cycle
						// and gun2 301 steps after it.
						if (shootcount > 600)
						{ 
							// This distance is measured from weakpoint2 rather than from the boss
							// and ignores waspcount, so a wasp only comes with a volley and only
							// while the player is more than 3000 units away.
							if (Vector3.Distance(weakpoint2.transform.position,player.transform.position)>3000) 
							{ 
								GameObject fp = Instantiate(green, gun2.transform.position, gun2.transform.rotation);
								fp.GetComponent<greenwasp>().player = player; 
								waspcount= 0; 
							} 
							
							// The same 25-bullet pattern as phase 1, fired from gun2's pose.
							Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							
							
							GameObject b26 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b26.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b27 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b27.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							GameObject b28 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b28.GetComponent<baddiebullet>().yspeed = 0.5f;
							
							GameObject b29 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b29.GetComponent<baddiebullet>().yspeed = -0.5f;
							
							
							GameObject b30 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b30.GetComponent<baddiebullet>().yspeed = -0.5f;
							b30.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							GameObject b31 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b31.GetComponent<baddiebullet>().yspeed = -0.5f;
							b31.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b32 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b32.GetComponent<baddiebullet>().yspeed = 0.5f;
							b32.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b33 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b33.GetComponent<baddiebullet>().yspeed = 0.5f;
							b33.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							
							GameObject b34 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b34.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b35 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b35.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							GameObject b36 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b36.GetComponent<baddiebullet>().yspeed = 0.25f;
							
							GameObject b37 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b37.GetComponent<baddiebullet>().yspeed = -0.25f;
							
							
							GameObject b38 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b38.GetComponent<baddiebullet>().yspeed = -0.25f;
							b38.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							GameObject b39 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b39.GetComponent<baddiebullet>().yspeed = -0.25f;
							b39.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b40 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b40.GetComponent<baddiebullet>().yspeed = 0.25f;
							b40.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b41 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b41.GetComponent<baddiebullet>().yspeed = 0.25f;
							b41.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							
							GameObject b42 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b42.GetComponent<baddiebullet>().yspeed = -0.5f;
							b42.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							GameObject b43= Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b43.GetComponent<baddiebullet>().yspeed = -0.5f;
							b43.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b44 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b44.GetComponent<baddiebullet>().yspeed = 0.5f;
							b44.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b45 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b45.GetComponent<baddiebullet>().yspeed = 0.5f;
							b45.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							
							GameObject b46 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b46.GetComponent<baddiebullet>().yspeed = -0.25f;
							b46.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							GameObject b47 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b47.GetComponent<baddiebullet>().yspeed = -0.25f;
							b47.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b48 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b48.GetComponent<baddiebullet>().yspeed = 0.25f;
							b48.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b49 = Instantiate(bullet1, gun2.transform.position, gun2.transform.rotation);
							b49.GetComponent<baddiebullet>().yspeed = 0.25f;
							b49.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							
							// Resetting before the equality test below, which runs in this same
							// step, keeps gun3 from also firing now.
							shootcount = 0;
							
							
							
							
						} 
						// Exact equality works because shootcount rises by one per step and only
						// resets after 600, so it equals 300 once per cycle; there is no reset
						// here, which lets the count go on to gun2's 601.
						if (shootcount == 300) 
						{ 
							if (Vector3.Distance(weakpoint2.transform.position,player.transform.position)>3000) 
							{ 
								// gun3's wasp and volley mirror gun2's, with the same distance
								// test against weakpoint2.
								GameObject fp = Instantiate(green, gun3.transform.position, gun3.transform.rotation);
								fp.GetComponent<greenwasp>().player = player; 
								waspcount= 0; 
							} 
							
							// Same 25-bullet burst, fired from gun3's pose.
							Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							
							
							GameObject b26 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b26.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b27 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b27.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							GameObject b28 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b28.GetComponent<baddiebullet>().yspeed = 0.5f;
							
							GameObject b29 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b29.GetComponent<baddiebullet>().yspeed = -0.5f;
							
							
							GameObject b30 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b30.GetComponent<baddiebullet>().yspeed = -0.5f;
							b30.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							GameObject b31 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b31.GetComponent<baddiebullet>().yspeed = -0.5f;
							b31.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b32 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b32.GetComponent<baddiebullet>().yspeed = 0.5f;
							b32.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b33 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b33.GetComponent<baddiebullet>().yspeed = 0.5f;
							b33.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							
							GameObject b34 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b34.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b35 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b35.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							GameObject b36 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b36.GetComponent<baddiebullet>().yspeed = 0.25f;
							
							GameObject b37 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b37.GetComponent<baddiebullet>().yspeed = -0.25f;
							
							
							GameObject b38 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b38.GetComponent<baddiebullet>().yspeed = -0.25f;
							b38.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							GameObject b39 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b39.GetComponent<baddiebullet>().yspeed = -0.25f;
							b39.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b40 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b40.GetComponent<baddiebullet>().yspeed = 0.25f;
							b40.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b41 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b41.GetComponent<baddiebullet>().yspeed = 0.25f;
							b41.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							
							GameObject b42 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b42.GetComponent<baddiebullet>().yspeed = -0.5f;
							b42.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							GameObject b43= Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b43.GetComponent<baddiebullet>().yspeed = -0.5f;
							b43.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b44 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b44.GetComponent<baddiebullet>().yspeed = 0.5f;
							b44.GetComponent<baddiebullet>().xspeed = 0.25f;
							
							GameObject b45 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b45.GetComponent<baddiebullet>().yspeed = 0.5f;
							b45.GetComponent<baddiebullet>().xspeed = -0.25f;
							
							
							GameObject b46 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b46.GetComponent<baddiebullet>().yspeed = -0.25f;
							b46.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							GameObject b47 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b47.GetComponent<baddiebullet>().yspeed = -0.25f;
							b47.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b48 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b48.GetComponent<baddiebullet>().yspeed = 0.25f;
							b48.GetComponent<baddiebullet>().xspeed = 0.5f;
							
							GameObject b49 = Instantiate(bullet1, gun3.transform.position, gun3.transform.rotation);
							b49.GetComponent<baddiebullet>().yspeed = 0.25f;
							b49.GetComponent<baddiebullet>().xspeed = -0.5f;
							
							
							
							
						}
						
					}
						
		}
		
		
	}
}
