using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the stand-in's scene, time and input: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Play(float seconds)
    {
        for (int frame = 0; frame < (int)System.Math.Round(seconds / 0.02f); frame++)
        {
            SceneManager.PlayFrame(0.02f);
        }
    }

    [Fact]
    public void SpaceOnTheSplashLoadsItsLevel()
    {
        SceneManager.Register("Splash", () => new GameObject("Splash").AddComponent<SplashScreenMaster>().levelToLoad = "Level3");
        SceneManager.Register("Level3", () => new GameObject("Level3"));
        SceneManager.LoadScene("Splash");
        Play(0.1f);
        Assert.Equal("Splash", SceneManager.objects[0].name);
        Input.Press(KeyCode.Space);
        Play(0.02f);
        Assert.Equal("Level3", SceneManager.objects[0].name);
    }
}
