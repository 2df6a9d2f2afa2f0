// The start: plays the route of a new player, from launch to a won level 1 and back home.
// The save stays in save/ beside the program between runs, as on a phone.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        // CreateDirectory returns the folder when it already exists, so the save written by an
        // earlier run is read again.
        Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "save")).FullName;
        // Set before the first LoadScene, which hands every scene name to this builder.
        Engine.SceneBuilder = Scenes.Build;
        SceneManager.LoadScene(Scenes.Launch);
        // This rounds to two frames of 0.1 s, and the tests also expect the menu to be open after
        // them.
        Scenes.Run(0.2f);

        Find<GameStart>().StartButton(1);
        Scenes.Run(0.1f);
        GameLevel level = Find<GameLevel>();
        level.LevelButton("1");
        Sees("level 1's tip: " + level.Lab_TiShi.text);
        // A new save unlocks only level 1, so this starts it.
        level.BBB();
        Scenes.Run(0.1f);

        GamePlay play = Find<GamePlay>();
        // Each Teaching call is one step, and the loop ends once the tutorial object is hidden.
        for (int step = 1; play.JiaoXue.activeSelf; step++)
        {
            Sees("tutorial step " + step);
            play.Teaching();
        }
        Player player = Find<Player>();
        play.ValueSpeed.value = 0.5f;
        Drive(play, 2);
        play.MusicButton();
        Sees("horns: " + play.mus_Count);
        play.ShiYe();
        Sees("camera 2 on: " + play.cam2.activeSelf);
        Steer(Find<Left>(), play);
        Steer(Find<Right>(), play);
        // The goal object sits at z 20 and the zone reaches 5 either side, so the train meets it
        // from z 15.
        while (!player.TS.activeSelf)
        {
            Drive(play, 0.5f);
        }
        Sees("the goal hint; throttle down");
        play.ValueSpeed.value = 0;
        // With the throttle at zero, this drives in half-second slices until the active scene is
        // Win.
        while (SceneManager.GetActiveScene().name != "Win")
        {
            Drive(play, 0.5f);
        }

        Scenes.Run(0.1f);
        Sees("the save: " + File.ReadAllText(Path.Combine(Application.persistentDataPath, Save.save_path)));
        Find<Win>().WinButton(2);
        Scenes.Run(0.1f);
    }

    static void Drive(GamePlay play, float seconds)
    {
        Scenes.Run(seconds);
        Sees("speed " + play.cur_speed.ToString("F2") + ", train at " + play.Train.position);
    }

    static void Steer(IPointerDownHandler button, GamePlay play)
    {
        // Five frames of 0.1 s pass while the button is held, and the cast assumes the same object
        // also takes pointer-up.
        button.OnPointerDown(new PointerEventData());
        Scenes.Run(0.5f);
        ((IPointerUpHandler)button).OnPointerUp(new PointerEventData());
        Sees("heading " + play.Train.localEulerAngles);
    }

    static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    static void Sees(string what)
    {
        Console.WriteLine("> " + what);
    }
}
