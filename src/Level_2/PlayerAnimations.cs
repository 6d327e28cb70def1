/*
 * Controls one player on two rails. The jump key pushes the body up, and while airborne the player
 * steers flat toward the other rail until close enough to land. Touching Ground allows jumping
 * again after a quarter second. Time spent in a trigger tagged Active adds to scoreTimer, and each
 * time it passes 0.25 s Game_Master.Score is called with myName. The first Train contact plays a
 * squish, spawns a blood splatter, tells Game_Master and destroys the player. Start needs objects
 * tagged GameMaster and MainCamera.
 */
using UnityEngine;
using System.Collections;


public class PlayerAnimations : MonoBehaviour
{

    bool amFlying = false;
    public Animator anim;
    public int actions;
    /// <summary>
    /// Starts at 2 so the first jump heads for railTwo; each landing switches it between 1 and 2.
    /// </summary>
    int ZoneToGoTo = 2;
    public bool grounded = false;
    bool dead = false;
    public GameObject bloodSpatter;
    GameObject    explosionPrefab,
                  gm,
                  cameraT;
    public KeyCode keyToJump;
    public Transform railone, railTwo;
    public float jumpForce = 200.0f;
    public float distFormLandZone = 0.2f;
    public string myName;
    float scoreTimer = 0f;
    float speedToFly = 6;
    // Use this for initialization
    void Start ()
    {
        gm = GameObject.FindGameObjectWithTag("GameMaster");
        cameraT = GameObject.FindGameObjectWithTag("MainCamera");

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Roughly one Score call per quarter second on an Active track, so about four per second.
        if (scoreTimer > 0.25f)
        {
            scoreTimer = 0f;
            gm.GetComponent<Game_Master>().Score(myName);
        }
        
         // grounded starts false, so no jump works until the first Ground contact plus the
         // JumpWait delay.
         if(Input.GetKeyDown(keyToJump) && grounded == true)
        {
            grounded = false;
            anim.SetInteger("Action", 1);
            gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * jumpForce);
            amFlying = true;
        }

        //Flight control
        if (amFlying == true)
        {
            if (ZoneToGoTo == 1)
            {
                // The target keeps the player's own height, so LookAt turns only horizontally and
                // the Rigidbody handles the vertical arc.
                var targetVector = new Vector3(railone.position.x, gameObject.transform.position.y, railone.position.z);
                transform.LookAt(targetVector);
                transform.Translate((Vector3.forward * speedToFly) * Time.deltaTime);
                float distMove = Vector3.Distance(gameObject.transform.position, targetVector);

                if (distMove < distFormLandZone)
                {
                    amFlying = false;
                    ZoneToGoTo = 2;
                }
            }
            else //ZoneToGoTo == 2
            {
                var targetVector = new Vector3(railTwo.position.x, gameObject.transform.position.y, railTwo.position.z);
                transform.LookAt(targetVector);
                transform.Translate((Vector3.forward * speedToFly) * Time.deltaTime);
                float distMove = Vector3.Distance(gameObject.transform.position, targetVector);

                // Landing on railTwo uses a fixed 0.5 distance, not distFormLandZone.
                if (distMove < 0.5f)
                {
                    amFlying = false;
                    ZoneToGoTo = 1;
                }
            }
           
        }
    }

    void OnTriggerEnter(Collider other)
    {
        

        if (other.gameObject.tag == "Ground")
        {
            StartCoroutine(JumpWait());
        }

        // Entering any trigger resets Action to 0, not only Ground.
        anim.SetInteger("Action", 0);

        // The dead flag stops a second Train contact from repeating the death steps before Destroy
        // takes effect.
        if (other.gameObject.tag == "Train" && dead == false)
        {
            dead = true;
            cameraT.GetComponent<TrainAudio>().PlaySquich();
            Instantiate(bloodSpatter, gameObject.transform.position, gameObject.transform.rotation);
            gm.GetComponent<Game_Master>().PlayerDead();
            Destroy(gameObject);
        }

    }

   void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Active")
        {
            scoreTimer += Time.deltaTime;
        }

    }

    IEnumerator JumpWait()
    {
        yield return new WaitForSeconds(0.25f);
        grounded = true;

    }
}
