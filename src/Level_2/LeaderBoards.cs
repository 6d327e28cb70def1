/*
 * Loads both player scores saved by the game scene and the stored high score. It raises the high
 * score to the best of the three and saves it back, then shows all three in UI texts every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoards : MonoBehaviour
{
    private int[] playerScores = new int[2];
    private int highScore = 100;
    public Text[] playerScoreDesplay;

    // Use this for initialization
    void Start ()
    {
        playerScores[0] = PlayerPrefs.GetInt("PlayerOneScore");
        playerScores[1] = PlayerPrefs.GetInt("PlayerTwoScore");
        // This always overwrites the initial 100; GetInt returns 0 when the key does not exist
        // yet.
        highScore = PlayerPrefs.GetInt("HighScore");
        leaderBoard();
    }
	
	// Update is called once per frame
	void Update ()
    {
        playerScoreDesplay[0].text = highScore.ToString();
        playerScoreDesplay[1].text = playerScores[0].ToString();
        playerScoreDesplay[2].text = playerScores[1].ToString();
    }


    void leaderBoard()
    {
        if (playerScores[0] > highScore)
        {
            highScore = playerScores[0];
        }
        if (playerScores[1] > highScore)
        {
            highScore = playerScores[1];
        }
        PlayerPrefs.SetInt("HighScore", highScore);
    }
}
