/*
 * Builds a train warning sound. The countdown hitTime is split into incSetting steps; at the end
 * of each step the volume rises by 1/incSetting and a hoot plays on every other step.
 * NewSoundTimer sets a new countdown and drops the volume to zero. The t key hoots at once, and
 * PlaySquich plays the death sound.
 */
using UnityEngine;

public class TrainAudio : MonoBehaviour
{
    public AudioClip[] trainNoises;
    AudioSource audioT;
    float timer = 0.0f;
    public float hitTime = 30.0f;

    public int incSetting = 20;
    float incTime;
    float    incTimeSet;
    float incAmount;
    bool toot = false;
    float vol = 0.2f;
    public AudioClip SquichSound;
    // Use this for initialization
    void Start ()
    {
        // For example, hitTime 30 and incSetting 20 give a step every 1.5 s that adds 0.05 volume;
        // after 20 steps the volume is 1, with hoots on 10 of them.
        incTime = hitTime / incSetting;
        incAmount = 1f / incSetting;
        audioT = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        timer += Time.deltaTime;
        
        // incTimeSet marks where the last step ended; a long frame still advances only one step.
        if (timer > incTimeSet + incTime)
        {
            toot = !toot;
            if (toot == true)
            {

                audioT.PlayOneShot(trainNoises[1]);
            }
            incTimeSet += incTime;
            audioT.volume += incAmount;
        }


        if (Input.GetKeyDown("t"))
        {
            TrainHoot();
        }
    }


    public void TrainHoot()
    {
        audioT.PlayOneShot(trainNoises[1]);
    }

    public void PlaySquich()
    {
        audioT.PlayOneShot(SquichSound);
    }


    public void NewSoundTimer(float newTrainToHitTime)
    {
        // Fetches the AudioSource here too, so this method works even when called before this
        // component's Start.
        audioT = gameObject.GetComponent<AudioSource>();
        hitTime = newTrainToHitTime;
        audioT.volume = 0f;
        incTime = hitTime / incSetting;
        incAmount = 1f / incSetting;
    }
}
