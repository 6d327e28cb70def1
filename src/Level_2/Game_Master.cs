/*
 * Runs the two-train round. Each call to TrainMoveOrder flips which train gets a countdown, marks
 * the matching track Active, switches the warning lights and passes the new countdown to the
 * TrainAudio on the sound object. TrainAdvanced.Reset calls TrainMoveOrder, so every finished run
 * hands the next one to the other train with a shorter GlobalTrainTime. Players report points
 * through Score and deaths through PlayerDead. Update redraws the score texts each frame, and once
 * playerCount reaches zero it saves the first two scores to PlayerPrefs and loads levelToLoad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game_Master : MonoBehaviour
{
    // UI
    public GameObject[] lightsT;
    public GameObject sound;
    public float GlobalTrainTime;
    public float GTTimeMinDec = 0.1f;
    public float GTTimeMaxDec = 0.7f;
    public float GTTimeMin;
    public float GTTimeMax;
    public string levelToLoad;
    public Text[] playerOneScore = new Text[4];
    public GameObject[] trains;
    public bool trainOne;
    public GameObject Track001;
    public GameObject Track002;
    /// <summary>
    /// Starts at 2 and PlayerDead takes one off each time; at zero or below, Update starts
    /// LoadScoreBoard.
    /// </summary>
    private int playerCount = 2;
    public int scoreAmount = 1;
    /// <summary>
    /// Index 0 is PlayerOne, 1 is PlayerTwo and 2 is PlayerThree; Score puts any other name on
    /// index 3.
    /// </summary>
    private int[] scores = new int[4];

    // Use this for initialization
    void Start ()
    {
        // TrainMoveOrder cuts this value again straight away. For example, with a range of 5 to 8
        // a pick of 6.5 ends between 5.8 and 6.4. With trainOne left false, that first call flips
        // it so train 0 runs first.
        GlobalTrainTime = Random.Range(GTTimeMin, GTTimeMax);
        TrainMoveOrder();
        SoundReset();
        try
        {
            sound.GetComponent<TrainAudio>().NewSoundTimer(GlobalTrainTime);
        }
        catch
        {
            Debug.Log("No audio source attached");
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        try
        {
            // The loop bound comes from playerOneScore, and scores has four entries. Any exception
            // in the loop or the load check is logged, and the frame continues.
            for (int x = 0; x < playerOneScore.Length; x++)
            {
                playerOneScore[x].text = "Player" + (x + 1) + ": " + scores[x];
            }
            if (playerCount <= 0)
            {
                StartCoroutine(LoadScoreBoard());
            }
        }
        catch
        {
            Debug.Log("Error score in update not running");
        }
        
    }

    public void Score(string player)
    {

        try
        {
            if (player == "PlayerOne")
            {
                scores[0] += scoreAmount;
            }
            else if (player == "PlayerTwo")
            {
                scores[1] += scoreAmount;
            }
            else if (player == "PlayerThree")
            {
                scores[2] += 50;
            }
            else
            {
                scores[3] += 50;
            }
        }
        catch
        {
            Debug.Log("Error score array not woring");
        }
        
    }

    public void ChangeTrack()
    {
        // Cuts 0.1 to 0.3 off the countdown with no lower bound, then swaps the Active tag between
        // the tracks; PlayerAnimations scores players standing in a trigger tagged Active.
        GlobalTrainTime -= Random.Range(0.1f, 0.3f);
        if (Track001.tag == "Active")
        {
            Track001.tag = "InActive";
            Track002.tag = "Active";
        }
        else
        {
            Track002.tag = "InActive";
            Track001.tag = "Active";
        }
    }


    IEnumerator LoadScoreBoard()
    {
        // Only the first two scores are written; LeaderBoards reads these same two keys.
        PlayerPrefs.SetInt("PlayerOneScore", scores[0]);
        PlayerPrefs.SetInt("PlayerTwoScore", scores[1]);
        yield return new WaitForSeconds(2.0f);
        SceneManager.LoadScene(levelToLoad);
    }


    public void PlayerDead()
    {
        playerCount--;
    }


    public void TrainReset()
    {

    }


    public void TrainMoveOrder()
    {
        trainOne = !trainOne;
        Debug.Log(trainOne);
        // The cut only happens while the countdown is above 1 second. For example, 1.3 minus 0.7
        // gives 0.6, and after that it stays fixed.
        if (GlobalTrainTime > 1f)
        {
            GlobalTrainTime -= Random.Range(GTTimeMinDec, GTTimeMaxDec);
        }
        if (trainOne)
        {
            trains[0].GetComponent<TrainAdvanced>().timeToGo = GlobalTrainTime;
            trains[0].GetComponent<TrainAdvanced>().timerOn = true;

            // Track001 is Active together with train 0, and Track002 together with train 1.
            Track002.tag = "InActive";
            Track001.tag = "Active";


            // Lights 0 and 2 go on for train 0, and lights 1 and 3 for train 1.
            lightsT[0].SetActive(true);
            lightsT[1].SetActive(false);
            lightsT[2].SetActive(true);
            lightsT[3].SetActive(false);


        }
        else
        {
            trains[1].GetComponent<TrainAdvanced>().timeToGo = GlobalTrainTime;
            trains[1].GetComponent<TrainAdvanced>().timerOn = true;

            Track001.tag = "InActive";
            Track002.tag = "Active";

            lightsT[0].SetActive(false);
            lightsT[1].SetActive(true);
            lightsT[2].SetActive(false);
            lightsT[3].SetActive(true);

        }
        // Gives TrainAudio the new countdown so its volume ramp spans the same wait as the train.
        SoundReset();
    }


    private void SoundReset()
    {
        sound.GetComponent<TrainAudio>().NewSoundTimer(GlobalTrainTime);
    }
}
