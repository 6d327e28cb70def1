/*
 * A 2D player stays on the track until its key is held, then falls as its Rigidbody2D gravity
 * scale is set. Hitting a trigger tagged Train plays a squish, slows game time to SlowTimeSpeed
 * for TimeToWait seconds and pushes the body right by force_From_Collision.
 */
using UnityEngine;
using System.Collections;

public class NewPlayerScript : MonoBehaviour
{
    bool onTrack = true;

    public KeyCode playerKey;
    public float player_gravity_scale = 1f;
    public float SlowTimeSpeed;
    public float TimeToWait;
    public AudioSource audioS;
    public AudioClip squishS;
    public float force_From_Collision;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKey(playerKey) && onTrack == true)
        {
            onTrack = false;
            // onTrack is never set back to true, so this drop happens only once.
            gameObject.GetComponent<Rigidbody2D>().gravityScale = player_gravity_scale;
        }
	}

    IEnumerator SlowMo()
    {
        Time.timeScale = SlowTimeSpeed;
        // WaitForSeconds counts scaled time. At a scale of 0.5, a TimeToWait of 1 lasts about 2
        // real seconds.
        yield return new WaitForSeconds(TimeToWait);
        Time.timeScale = 1f;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Train")
        {
            audioS.PlayOneShot(squishS);

            StartCoroutine(SlowMo());
            Debug.Log("hit");
            
            gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * force_From_Collision);      
            
        }
    }
}
