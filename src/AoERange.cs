using UnityEngine;

//For grenades explosion change of growth
public class AoERange : MonoBehaviour {
	private float gTimer;

	private float growInterval = 0.00000000000000000001f;
	private float maxGrowth = 25f;
	private float growthRate = 3f;
	private float power = 200f;
	private float currentGrowth = 1f;

	private bool canGrow = true;
	private Vector3 direction;

	private Transform target;
	
	// Use this for initialization
	void Start () {
	target = GameObject.FindWithTag("Player").transform; //set target to the player for neargrowth
        transform.position = target.position - new Vector3(0, 1, 0);

    }
	
	// Update is called once per frame
	void Update () {
            transform.position = target.position - new Vector3(0, 1, 0); //keep transform in line with the player
            if(canGrow){ //if the last grow tick is a set interval away, change the canGrow
                canGrow = false;
			gTimer = Time.time; //update time from last grow tick
                currentGrowth += growthRate; //update growth
            }
            // The interval is far below one frame, so after the first frame this is true every
            // frame and growth rises by growthRate per frame, not per time.
            if((Time.time - gTimer) > growInterval){ //grow interval with grow timer, always grows
                canGrow = true; //if the interval has passed, allow growing
            }
            // With growthRate 3 from 1, sizes run 4, 7 ... 25, then 28 destroys the object: eight
            // growth frames in all.
            if(currentGrowth <= maxGrowth){ //max AoE size not reached
            // The sphere radius is currentGrowth while the visual is scaled to currentGrowth/1.3,
            // e.g. radius 13 shows a disc 10 wide.
            transform.localScale = new Vector3(currentGrowth/1.3f, 0.1f, currentGrowth/1.3f); //change the growth of SC
            Collider[] range = Physics.OverlapSphere(transform.position, currentGrowth); //get the affected colliders in range of SC

                foreach(var hit in range){ //loop on the colliders hit with SC growing
                    if(hit.name != "Terrain" && hit.tag != "Player" && hit.rigidbody) //for all non terrain, player and rigidbody colliders
                    {
                        Debug.LogError("You hit me: " + hit.name);
                        direction = hit.transform.position - transform.position; //get the vector for force push direction
                        // AddForce is applied every frame the object stays inside the sphere, so
                        // the push accumulates over the growth frames.
                        hit.attachedRigidbody.AddForce(direction.normalized*power); //push the hit objects
                    }
                }
            }else{
                Destroy(gameObject); //destroy game object if past max Growth
            }
	}
}
