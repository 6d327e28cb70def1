using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreenMaster : MonoBehaviour
{
    public string levelToLoad;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // levelToLoad must name a scene included in the build settings.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene(levelToLoad);
        }
    }
}
