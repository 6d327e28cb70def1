/*
 * Places the train at start and adds a random delay between rangeLow and rangeHigh to
 * trainToMoveTimer. It gives that total to the camera's TrainAudio as hitTime. Once the elapsed
 * time passes it, the train moves toward end at speed units per second and stops there.
 */
using UnityEngine;

public class New_train_Script : MonoBehaviour
{
    public Transform start;
    public Transform end;
    public float rangeLow;
    public float rangeHigh;
    public float speed;
    public GameObject cam;
    public float trainToMoveTimer;

    private bool go = false;
    private float timer = 0.0f;

	// Use this for initialization
	void Awake ()
    {
        transform.position = start.position;
        trainToMoveTimer += Random.Range(rangeLow, rangeHigh);
        // Setting this in Awake lets TrainAudio.Start work out its steps from the new hitTime.
        cam.GetComponent<TrainAudio>().hitTime = trainToMoveTimer;
    }
	
	// Update is called once per frame
	void Update ()
    {
        timer += Time.deltaTime;
        if (timer > trainToMoveTimer)
        {
            go = true;
        }

        if (go)
        {
            transform.position = Vector3.MoveTowards(transform.position, end.position, speed * Time.deltaTime);
        }
	}
}
