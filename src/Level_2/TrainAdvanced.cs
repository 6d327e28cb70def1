/*
 * Runs one train. Once timerOn is set and timer passes timeToGo, the train moves along its local
 * negative x at speed and keeps the camera shaking. When it passes railEnd's x (below it when
 * trainOnTrackOne, above it otherwise), Reset stops it, adds 2 to speed up to maxTrainSpeed,
 * returns it to its Awake position and asks Game_Master to plan the next run.
 */
using UnityEngine;

public class TrainAdvanced : MonoBehaviour
{
    public Transform railStart;
    public Transform railEnd;
    public float speed = 5f;
    public float timeToGo = 50;
    public bool moveThyAss = true;
    public GameObject gm;
    public int maxTrainSpeed = 60;
    public bool trainOnTrackOne = false;
    public bool timerOn = false;
    public float timer = 0f;
    public GameObject mainCamera;
    Vector3 resetPoint;
    // Use this for initialization

    private void Awake()
    {
        resetPoint = gameObject.transform.position;
        // Clears the inspector default of true, so the train waits for its timer instead of moving
        // at once.
        moveThyAss = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (timerOn == true)
        {
            timer += Time.deltaTime;
        }

        if (timer > timeToGo)
        {
            moveThyAss = true;
        }

        if (moveThyAss == true)
        {
            transform.Translate(Vector3.right * -speed * Time.deltaTime);
            mainCamera.GetComponent<Screen_Shake>().shakeMe = true;
        }

        if (trainOnTrackOne == true)
        {
            if (gameObject.transform.position.x < railEnd.position.x)
            {
                Reset();
            }
        }
        else
        {
            if (gameObject.transform.position.x > railEnd.position.x)
            {
                Reset();
            }
        }


    }

    void Reset()
    {        
        Debug.Log("Reset");
        timer = 0.0f;

        moveThyAss = false;
        // For example, a speed of 5 goes to 7, 9 and so on; 59 is still below 60, so it ends at
        // 61.
        if (speed < maxTrainSpeed)
        {
            speed += 2;
        }
        timerOn = false;
        // TrainMoveOrder runs before the position reset; it sets timeToGo and timerOn on whichever
        // train is next, which may be this one.
        gm.GetComponent<Game_Master>().TrainMoveOrder();
        transform.position = resetPoint;
        


    }
}
