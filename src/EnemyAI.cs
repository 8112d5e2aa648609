using UnityEngine;

//function for making unique enemy movement.
public class EnemyAI : MonoBehaviour {
    /// <summary>
    /// LOOK_DISTANCE must stay above MOVE_MAX, or the global look branch in Update can never run.
    /// </summary>
    private const float LOOK_DISTANCE = 60f; //distance the enemy is triggered
    private const float MOVE_MAX = 50f; //distance the enemy is just standing or moving slowly toward the player
    private const float MOVE_MIN = 20f; //distance the enemy is in "attack mode", so to speak

	private Transform Target;
	/// <summary>
	/// Only 0 to 3 get a speed in Start; any other value keeps moveSpeed at 0.
	/// </summary>
	public float _type = 0; //store type of monster being spawned, 0 is a cheater, 1 is standard
	public float health;
	private int state = 0;
	private float dist;
	private float moveSpeed;
	private float maxSpeed = 55;
	/// <summary>
	/// Never assigned, so it is 0 and the lower clamp only stops negative speeds.
	/// </summary>
	private float minSpeed;
	private bool knockback;
	private float kbTimer;
	private float wanderTimer;
	private float radius;
	private Vector3 root;
	private Vector3 direc;
    private float hitTimer;
    private GameObject terrain;
    private GameObject HUD;
    private SoundControl soundCont;

    //change enemy health, called by skills
    public void reduceHealth(float dmg){
        health -= dmg;
        Debug.LogWarning("Reduce Health entered");
    }

	// Use this for initialization
	void Start () {
		terrain = GameObject.FindWithTag("Terrain"); //get terrain object
        Target = GameObject.FindWithTag("Player").transform; //gets player object
        HUD = GameObject.Find("Camera");
        soundCont = GameObject.Find("SoundController").GetComponent<SoundControl>(); //sound controller scripts
		root = transform.position; //get root

        //type 0 is cheater, move randomly around a area and run away from player. Weak
		if(_type == 0){
			moveSpeed = 3;
			wanderTimer = 0;
			radius = 10;
            direc = new Vector3(transform.position.x + Random.Range(-radius,radius), transform.position.y, transform.position.z + Random.Range(-radius,radius));
		}

        //type 1 is standard, move slowly towards the player and attack. Medium strength
		if(_type == 1){
			moveSpeed = 8;
		}

        //type 2 is the hard type, dashes towards the player while attacking. Strongest 
        if(_type == 2){
            moveSpeed = 10;
        }

        if(_type == 3){ //boss cheater
            moveSpeed = 10;
        }
	}

    //update AI based on conditions
	void Update () {
		// Distances above 120 skip all movement, so the last rigidbody velocity is left as it was.
		dist = Vector3.Distance(Target.position, transform.position); //get the distance between the target and this object

		if(dist < 120){ //if the distance to the player falls within 120, preset attack distance
			// Each typed branch also bounds the distance, so type 0 and 1 beyond 90 and type 2
			// beyond LOOK_DISTANCE fall through to the shared branches.
			if(_type == 0 && dist < 90){ //if cheater type, look 90 ahead. Wander, then cheat
				if(dist > 30){ //if farther than 30 wander
                    soundCont.playSound(11, transform.position);
					wander(root, MOVE_MIN); //wander around root
				}else{
					flee(root, 30); //within 30 move away from player
				}
			}

			else if(_type == 1 && dist < 90){ //if standard enemy, fight in radius move in radius
				// At exactly 40 neither branch runs and the enemy stands still for that frame.
				if(dist > 40){ //outside of attack range
                    soundCont.playSound(11, transform.position);
					wander(root, MOVE_MIN);
				}
				else if(dist < 40){ //if within attack range then move towards target
					attack();
					// Flees only when half the player's speed beats its own, i.e. the player moves
					// faster than 16 for moveSpeed 8.
					if(dist < 15 && Target.GetComponent<tpController>().getSpeed()/2 > moveSpeed){
                        fleeSmart(root, 35); //flee smart
                    }
				}
			}

            else if (_type == 2 && dist < LOOK_DISTANCE){ //if hard enemy, move towards player relentlessly
                // At exactly MOVE_MAX neither branch runs.
                if (dist > MOVE_MAX){
                    wander(root, 10); //if between LOOK_DISTANCE and MOVE_MAX, wander
                }
                else if (dist < MOVE_MAX){
                attack(); //in attack range, attack
                }
            }

			else if (dist < LOOK_DISTANCE && dist > MOVE_MAX){ //global look distance shared
				transform.LookAt(Target.position);
			}
			else if (dist < MOVE_MAX){ //global clost distance
				transform.LookAt(Target.position);
				// Only type 3 reaches here with a nonzero type at this range, since types 0 to 2
				// are caught above while under 90 or LOOK_DISTANCE.
				if(_type > 0) // if not CHeater, fight
					moveTowardPlayer();
				else
					flee(root, 30);  //else flee
			}
			else
				rigidbody.velocity = Vector3.zero; //if not within any range, do nothing
		}

		// knockback is never set true in this class and kbTimer stays 0, so this clears it from
		// 0.4 seconds of game time on.
		if((Time.time - kbTimer) > 0.4 ){ //if the knockback timer has simulated pseudo velocity for 0.4 seconds, end it
			knockback = false;
		}

        if (moveSpeed > maxSpeed){ //if by chance the move speed goes overboard (kb timer, etc, set at a maxspeed
            moveSpeed = maxSpeed;
        }

		if(!knockback){ //if no pseudo velocity, allow for reset to minimum 0f movement speed
			if(moveSpeed < minSpeed){ //if not knocked back, minimum safe move speed
				moveSpeed = minSpeed;
			}
		}
		else if(knockback){ //if knockback, apply pseudo velocity
			// Adds half a unit per frame while knocked back; the cap at maxSpeed 55 is only
			// applied on the next frame.
			moveSpeed = moveSpeed + .500f;
		}
	}

    //when the monster collides with the player, apply damage.
    void OnCollisionEnter(Collision collision){
        // The 2 second cooldown is shared by all contacts of this enemy; the timer is reset even
        // for types that deal no damage here.
        if(collision.collider == Target.collider && (Time.time - hitTimer) > 2f){ //if the collider it struck is the player and the time between hits is 2(can be adjusted)
            if (_type == 0){ //if type is 0, is cheater, lowest damage
                HUD.GetComponent<HUD>().reduceHealth(2);
            }
            else if (_type == 1){ //mid dmg
                HUD.GetComponent<HUD>().reduceHealth(4);
            }
            hitTimer = Time.time; //reset hit timer
        }
    }

    //normal move towards player
	void moveTowardPlayer(){
		dist = Vector3.Distance (Target.position, transform.position); //get the distance from the target

		// At exactly MOVE_MIN, or at 5 or closer, the enemy does not move.
		if(dist < MOVE_MAX && dist > MOVE_MIN){ //if within move max and move min
			transform.position = Vector3.MoveTowards(transform.position,Target.position,moveSpeed*Time.deltaTime) ; //move towards player
		}
		else if(dist < MOVE_MIN && dist > 5){ //if not within attack range, but within a prestep range
			// Added to velocity each frame rather than set, so speed keeps building while the
			// player is between 5 and MOVE_MIN away.
			rigidbody.velocity += transform.forward * (Mathf.Abs(Target.gameObject.GetComponent<tpController>().getAccel()+1)*moveSpeed*Time.deltaTime); //apply pseudo velocity
		}
	}

    //smartly wander and turn around when encountering an obstacle behind.
    void wander(Vector3 startPosition, float rad){ //wander in a radius around monsters visible area or TYPE=0 enemies root
		Debug.Log("Wandering");
		float max = 30; //certain number of moves till readjust
		Vector3 root = startPosition;
		// The new target uses the old radius, since radius is only updated on the next line.
		if(radius != rad)
			direc = new Vector3(transform.position.x + Random.Range(-radius,radius), transform.position.y, transform.position.z + Random.Range(-radius,radius)); //get random position at source

        radius = rad; //set the radius for the check if exceeded, reset
        // wanderTimer counts frames, not seconds, so the 30 step limit depends on frame rate.
        if (wanderTimer < max && Vector3.Distance(transform.position, Target.transform.position) < LOOK_DISTANCE + 20)
        { //once wander time exceeds, or if they reach there 
            wanderTimer++; //keep track of time elapsed
            transform.position = Vector3.MoveTowards(transform.position, direc, moveSpeed * Time.deltaTime);
            transform.LookAt(direc); //move towards the new position, look at the new position
            if (wanderTimer >= max - 2 || Vector3.Distance(transform.position, root) > radius)
            { //readjust if counter passes max
                Debug.Log("resetting");
                transform.LookAt(direc);
                wanderTimer = 0;
                // This local root is rebuilt from startPosition on every call, so the reset only
                // affects the radius check in this frame.
                root = transform.position; //set root as current position
                direc = new Vector3(transform.position.x + Random.Range(-radius, radius), transform.position.y, transform.position.z + Random.Range(-radius, radius)); //get the new position
            }

            // Types other than 0 are put back at startPosition, so they cannot drift further than
            // MOVE_MIN from it.
            if (Vector3.Distance(transform.position, startPosition) > MOVE_MIN || Vector3.Distance(Target.position, startPosition) > 70)
            { //if the old position is still away, return to that to prevent flee	
                flee(transform.position, MOVE_MIN); //change the start position
                if (_type != 0)
                    transform.position = startPosition; //if not the type that cheats,return to old pos
                return;
            }
        }
	}

	/// <summary>
	/// Same as the two argument form, plus a bail out when the player is farther than dis.
	/// </summary>
	void wander(Vector3 startPosition, float rad, float dis){ //wander in a radius around monsters visible area or TYPE=0 enemies root
		Debug.LogWarning("Wandering");
		float max = 30; //certain number of moves till readjust
		Vector3 root = startPosition;
		if(radius != rad)
			direc = new Vector3(transform.position.x + Random.Range(-radius,radius), transform.position.y, transform.position.z + Random.Range(-radius,radius)); //get random position at source

		radius = rad; //set the radius for the check if exceeded, reset
		if(wanderTimer < max && Vector3.Distance(transform.position, Target.transform.position) < 80){ //once wander time exceeds, or if they reach there 
			wanderTimer++; //keep track of time elapsed
			transform.position = Vector3.MoveTowards(transform.position, direc, moveSpeed*Time.deltaTime);
			transform.LookAt(direc); //move towards the new position, look at the new position
			if(wanderTimer >= max-2 || Vector3.Distance(transform.position, root) > radius){ //readjust if counter passes max
				Debug.Log("resetting");
				transform.LookAt(direc);
				wanderTimer = 0;
				root = transform.position; //set root as current position
                direc = new Vector3(transform.position.x + Random.Range(-radius, radius), transform.position.y, transform.position.z + Random.Range(-radius, radius)); //get the new position
			}

			if(Vector3.Distance(transform.position, startPosition) > MOVE_MIN || Vector3.Distance(Target.position, startPosition) > 70 || Vector3.Distance(Target.position, transform.position) > dis){ //if the old position is still away, return to that to prevent flee	
				flee(transform.position, MOVE_MIN); //change the start position
				if(_type != 0)
					transform.position = startPosition; //if not the type that cheats,return to old pos
				return;
			}
		}
	}

    //simple flee method
	void flee(Vector3 startPosition, float rad){
		Debug.LogWarning ("Smart Flee");
		float max = 30; //check for max time
		Vector3 root = startPosition;
		if(radius != rad)
			direc = new Vector3(transform.position.x + Random.Range(-radius,radius), transform.position.y, transform.position.z + Random.Range(-radius,radius)); //random check to go

		radius = rad;
		if(wanderTimer < max && Vector3.Distance(transform.position, Target.transform.position) < LOOK_DISTANCE + 20){ //until max is reached or to far away (escaped)
			wanderTimer++;
			transform.position = Vector3.MoveTowards(transform.position, direc, 1.5f*moveSpeed*Time.deltaTime); //move towards position quickly
			transform.LookAt(transform.position*2 - Target.position); //look away from the player
			if(wanderTimer >= max-2 || Vector3.Distance(transform.position, root) > radius){
                Debug.Log("resetting");
                wanderTimer = 0;
				root = transform.position;
				direc = new Vector3(transform.position.x + Random.Range(-radius,radius), transform.position.y, transform.position.z + Random.Range(-radius,radius)); //find new location
			}
			
			// LOOK_DISTANCE/2 is 30, the furthest a fleeing enemy may get from startPosition.
			if(Vector3.Distance(transform.position, startPosition) > LOOK_DISTANCE/2 || Vector3.Distance(Target.position, startPosition) > 70){
				if(_type != 0)
                    transform.position = startPosition; //if not type 0, respawn when runs away
				return;
			}
		}
	}

    //flee using a different method, just a flee one
	void fleeSmart(Vector3 startPosition, float rad){ //go to a nearby disconnected position
		Debug.Log("Fleeing");
		float max = 30;
		Vector3 root = startPosition;
		if(radius != rad)
            direc = new Vector3(2*transform.position.x - Target.position.x + Random.Range(-radius,radius), transform.position.y, 2*transform.position.z - Target.position.z + Random.Range(-radius,radius)); //get some random to go away from

		radius = rad;
        if (wanderTimer < max && Vector3.Distance(transform.position, Target.transform.position) < LOOK_DISTANCE + 20){ //until time is over, or to far away
            wanderTimer++; //ensure up max once answered
			transform.position = Vector3.MoveTowards(transform.position, direc, 1.5f*moveSpeed*Time.deltaTime); //move towards random position
			transform.LookAt(transform.position*2 - Target.position);
			if(wanderTimer >= max-2 || Vector3.Distance(transform.position, root) > radius){
				Debug.Log("resetting");
				wanderTimer = 0;
				root = transform.position;
                direc = new Vector3(2*transform.position.x - Target.position.x + Random.Range(-radius, radius), transform.position.y, 2*transform.position.z - Target.position.z + Random.Range(-radius, radius)); //get the other direction to move to once past half obstruction
			}
			
			if(Vector3.Distance(transform.position, startPosition) > 30 || Vector3.Distance(Target.position, startPosition) > 70){
                if (_type != 0){ //if not the one that cheats, return
                    transform.position = startPosition;
                }
                return;
            }
		}
	}

    //intelligent dash attack
	void attack(){ 
		Debug.LogWarning("ATTACK PLACEHOLDER");

        if (_type == 1){ //if not type 2, move towrad and attack
            transform.position = Vector3.MoveTowards(transform.position, Target.position, moveSpeed * Time.deltaTime);
        }

        // tempAng and max are computed but never used; the dash itself is the flattened move
        // below.
        if (_type == 2){
            Debug.LogWarning("TYPE 2 ATTACK");
            float max = moveSpeed*2;
            Vector3 tempAng = new Vector3(1,0,1); //default vector temp angle
            Vector3 tempAngX = new Vector3(1, 0, 0); //x angle
            Vector3 tempAngZ = new Vector3(0, 0, 1); //z angle
            Vector3 playerForward = Target.transform.forward; //get player forward for favoring dash angle

            //test forward x angle, if player is facing that way, favor it
            if (playerForward.x > tempAng.x)
                tempAng = transform.TransformDirection(tempAngX);
            else
                tempAng = transform.TransformDirection(-tempAngX);

            //test forward z angle, if player is facing that way, favor it
            if (playerForward.z > tempAng.z)
                tempAng += transform.TransformDirection(tempAngZ);
            else
                tempAng += transform.TransformDirection(-tempAngZ);
            
            tempAng *= moveSpeed/2*Time.deltaTime; //add temp angle to total rotation

            // Keeps the enemy's own height, so the dash only moves it across the ground plane.
            transform.position = Vector3.MoveTowards(transform.position,
                                                     new Vector3(Target.position.x,transform.position.y,Target.position.z), moveSpeed*Time.deltaTime); //move towards the player
        }
	}
}
