using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game at its level select with the progress given as the argument (3: levels 1 to 3
/// saved as unlocked), lets the intro run a few seconds, taps Skip, taps the highest unlocked level
/// and prints what a player would see.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int saved = args.Length > 0 ? int.Parse(args[0]) : 1;
        Host.Reset();
        for (int k = 2; k <= saved; k++)
        {
            PlayerPrefs.SetInt("level" + k, k);
        }
        SelectManager select = StartScene.Build();
        Host.Run(3);
        Console.WriteLine("Intro at " + select.intro.transform.position + ", Skip button at " + select.skip.transform.position);
        Host.Tap(select.skip.transform.position);
        Host.Run(1.5f);

        int highest = 0;
        for (int i = 0; i < select.level.Length; i++)
        {
            bool bright = select.level[i].GetComponent<SpriteRenderer>().color.Equals(StartScene.Bright);
            bool tappable = select.level[i].GetComponent<BoxCollider2D>().enabled;
            if (tappable) highest = i;
            Console.WriteLine("Level " + (i + 1) + ": " + (bright ? "bright" : "dark") + ", " + (tappable ? "tappable" : "not tappable"));
        }
        Console.WriteLine("Guide hand on level " + (Array.FindIndex(select.level, l => l.transform.position == select.tayhuongdan.transform.position) + 1));
        Console.WriteLine("Sound icon: " + (select.soundOn.activeSelf ? "on" : "off"));

        Console.WriteLine("Tapping level " + (highest + 1));
        Host.Tap(select.level[highest].transform.position);
        Host.Run(1);
        Console.WriteLine("nowplay = " + PlayerPrefs.GetInt("nowplay"));
        Console.WriteLine("Banner: " + (BannerView.created[0].isShown ? "shown" : "hidden"));
        Console.WriteLine("Scene loaded: " + SceneManager.GetActiveScene().name);
    }
}
