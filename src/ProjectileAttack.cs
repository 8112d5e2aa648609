/*
 * Turns a projectile into a timed explosion that pushes nearby rigidbodies outward. Start records
 * the spawn time and marks anything spawned in the first five seconds of play as a non-clone.
 * After five seconds, a clone runs explode every Update, enlarging its blast radius until it
 * exceeds eight, then destroys itself. setToClone can change the flag afterwards.
 */
using UnityEngine;

public class projectileAttack : MonoBehaviour
{
	public Transform p;
	private Rigidbody body;             // object rigidbody: body
	private GameObject terrain;         // the terrain object
	private tpController tpController;
	private CharacterController charController;
	private GameObject playerObj;
	private float birth;
	private float currRad = 1.0f;       // blast radius, grown while exploding
	private bool whichFrame = true;
	private float frameTime = 0f;
	public Transform expl; 
    public bool isClone = true;

	void Start () {
		terrain = GameObject.FindWithTag("Terrain");
        body = collider.attachedRigidbody;
        birth = Time.time;

		if(GameObject.FindWithTag("Player") != null)
		{
			Debug.LogWarning ("PlayerFound");
			playerObj = GameObject.FindWithTag("Player").gameObject;
		}
		else
		{
			Debug.LogWarning ("No player!");
		}
		
        Debug.DrawRay(transform.position,transform.up);
		// The game clock is under five seconds only at scene start, so these objects stay as
		// originals.
		if (birth < 5) {
			isClone = false;
		} else {
			isClone = true;
		
		}
	}

	void Update () {
        if((Time.time - birth) > 5 && isClone) {
            // The collider is removed half a second later, while the explosion keeps running on
            // later frames.
            Destroy(collider, 0.5f);
			explode();
        }
	}
    void explode(){
        Vector3 v = transform.position;
        Debug.LogWarning("explode()");
        float explFreq = 0.00000001f;
        float rad = 8.0f;
        float explRate = 0.8f;
        float force = 500.0f;
        // Radius grows about every other Update: one call records frameTime and the next re-arms
        // it. From 1.0 it goes 1.8, 2.6 and so on to 8.2 after nine steps, which ends it.
        if (whichFrame)
        {
            whichFrame = false;
            frameTime = Time.time;
            currRad = currRad + explRate;
        }
        if(Time.time - frameTime > explFreq)
        {
            whichFrame = true;
        }
        if (currRad <= rad)
        {
            Collider[] affectedObjs = Physics.OverlapSphere(transform.position, currRad);
            foreach (Collider c in affectedObjs)
            {
                if (c.name != "Terrain" && c.tag != "Player")
                {
                    if (c.rigidbody)
                    {
                        Debug.LogError("You hit me: " + c.name);
                        // The push points from the blast centre outward with a fixed 500 force,
                        // whatever the distance.
                        Vector3 t = c.transform.position - v;
                        c.attachedRigidbody.AddForce(t.normalized * force);
                    }
                }
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

	void OnCollisionEnter(Collision collision){
        Debug.Log("ENTER COLLIDER");
	}
	void OnCollisionStay(Collision collision){
        Debug.Log("MID-COLLISION");
	}
    void OnCollisionExit(Collision collision)
    {
        Debug.Log("exiting collision");

        // Only clones vanish when a contact ends.
        if (isClone)
        {
            Destroy (gameObject);
        }


    }
	public void setToClone(bool option)
	{
        Debug.Log("Function Used!");
        isClone = option;
	}



}
