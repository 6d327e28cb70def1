/*
 * Shakes the object around the position it had at Start. While shakeTimer is not negative, each
 * frame places it at home plus a random offset of up to shakeAmount; after that it returns to
 * home. Setting shakeMe starts a shake of power for timer seconds, and TrainAdvanced sets it on
 * every frame it moves.
 */
using UnityEngine;

public class Screen_Shake : MonoBehaviour
{
    float shakeTimer = 0.0f;
    float shakeAmount = 0.0f;
    Vector3 home;

    public float power = 0.1f;
    public float timer = 1.0f;
    public bool shakeMe = false;
    // Use this for initialization
    void Start ()
    {
        home = transform.position;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // shakeTimer starts at 0, so the first frame still jitters, but by an amount of 0.
        if (shakeTimer >= 0)
        {
            Vector3 jitter = Random.insideUnitSphere * shakeAmount;
            transform.position = home + jitter;
            shakeTimer -= Time.deltaTime;
        }
        else
        {
            transform.position = home;
        }

        if (shakeMe)
        {
            ShakeCamera(power, timer);
            shakeMe = false;
            Debug.Log("where did it all go wrong?");
        }
    }

    public void ShakeCamera(float shakePwr, float shakeDur)
    {
        shakeAmount = shakePwr;
        shakeTimer = shakeDur;
        Debug.Log("where did it all go wrong?");
    }
}
