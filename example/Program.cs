// The start: plays the scenes for 60 s, pressing each KEY@SECONDS typed.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first argument without an @ names the level the splash goes on to; with none, Scenes
        // keeps its own default.
        Scenes.level = args.FirstOrDefault(a => !a.Contains('@')) ?? Scenes.level;
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        // 3000 frames of 0.02 s make the 60 s.
        for (int frame = 0; frame < 3000; frame++)
        {
            foreach (string[] press in args.Where(a => a.Contains('@')).Select(a => a.Split('@')))
            {
                if ((int)Math.Round(float.Parse(press[1], CultureInfo.InvariantCulture) / 0.02f) == frame)
                {
                    Input.Press(Enum.Parse<KeyCode>(press[0], true));
                }
            }
            SceneManager.PlayFrame(0.02f);
            // Every 50 frames, once a second, prints each active object's name, position, tag and
            // any text.
            if ((frame + 1) % 50 == 0)
            {
                Console.WriteLine((frame + 1) / 50 + "s: " + string.Join("; ", SceneManager.objects.Where(o => o.activeSelf)
                    .Select(o => o.name + " " + o.transform.position + " " + o.tag + " " + o.GetComponent<Text>()?.text)));
            }
        }
    }
}
