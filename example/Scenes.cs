// The engine's part that the game's scene files and physics do: builds each scene's bare
// objects (no art) with the scripts on them and their fields set, runs frames, and tells the
// train when it enters and stays in the goal zone.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const string Launch = "Launch";
    // The goal zone is a stretch of track this long either side of its position.
    const float ZoneHalfLength = 5;
    static bool inZone;

    public static void Build(string name)
    {
        inZone = false;
        switch (name)
        {
            case Launch:
                GameObject sound = Make("SoundManager");
                SoundManager manager = sound.AddComponent<SoundManager>();
                manager.MusicPlayer = Make("MusicPlayer", sound.transform, false).AddComponent<AudioSource>();
                manager.SoundPlayer = Make("SoundPlayer", sound.transform).AddComponent<AudioSource>();
                Make("splash").AddComponent<splash>();
                break;
            case "GameStart":
                Make("GameStart").AddComponent<GameStart>();
                loading intro = Make("loading").AddComponent<loading>();
                intro.load1 = Make("load1", intro.transform, false);
                intro.load2 = Make("load2", intro.transform, false);
                intro.load3 = Make("load3", intro.transform, false);
                intro.load4 = Make("load4", intro.transform, false);
                break;
            case "GameLevel":
                GameLevel level = Make("GameLevel").AddComponent<GameLevel>();
                level.lv = Make("lv").transform;
                foreach (string button in new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "Infinite" })
                {
                    Transform node = Make(button, level.lv).transform;
                    Make("Label", node);
                    // The endless mode is never locked: BBB doesn't look it up in the save.
                    Make("Lock", node, button != "Infinite");
                }
                level.TiShi = Make("TiShi", null, false);
                level.Lab_TiShi = Make("Lab_TiShi", level.TiShi.transform).AddComponent<Text>();
                level.NeiGou = Make("NeiGou", null, false);
                SelectLv select = Make("SelectLv").AddComponent<SelectLv>();
                select.lv_node = Make("lv_node");
                for (int i = 1; i <= 10; i++)
                {
                    Make("Marker" + i, select.lv_node.transform);
                }
                break;
            case "Win":
                Win win = Make("Win").AddComponent<Win>();
                Make("Home", win.transform);
                Make("Again", win.transform);
                Make("Next", win.transform);
                break;
            case "Lose":
                Make("Lose").AddComponent<Lose>();
                break;
            default:
                if (name != "Infinite" && !name.StartsWith("Level"))
                {
                    throw new ArgumentException("No scene " + name);
                }
                Level();
                break;
        }
    }

    // Level1..Level10 and Infinite.
    static void Level()
    {
        GamePlay play = Make("GamePlay").AddComponent<GamePlay>();
        play.cam1 = Make("cam1");
        play.cam2 = Make("cam2", null, false);
        play.JiaoXue = Make("JiaoXue");
        play.TS1 = Make("TS1", play.JiaoXue.transform);
        play.TS2 = Make("TS2", play.JiaoXue.transform, false);
        play.TS3 = Make("TS3", play.JiaoXue.transform, false);
        play.Hand = Make("Hand", play.JiaoXue.transform).AddComponent<Animation>();
        play.Pause = Make("Pause", null, false);
        play.ValueSpeed = Make("ValueSpeed").AddComponent<Slider>();
        play.Max_speed = 10;
        play.Train = Make("Train").transform;
        Player player = Make("Player", play.Train).AddComponent<Player>();
        player.HLD = Make("HLD", play.Train).transform;
        player.TS = Make("TS", null, false);
        Make("Left").AddComponent<Left>();
        Make("Right").AddComponent<Right>();
        Make("Horn").AddComponent<Horn>();
        GameObject zone = Make("Goal");
        zone.tag = "EndPosition";
        zone.AddComponent<Collider>();
        zone.transform.position = new Vector3(0, 0, 20);
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.SetActive(active);
        return made;
    }

    // Runs frames of a tenth of a second for that long. After each, the train (the Player's
    // parent) entering the goal zone gets OnTriggerEnter, and staying in it OnTriggerStay.
    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++)
        {
            Engine.RunFrame(0.1f);
            Player player = UnityEngine.Object.FindObjectOfType<Player>();
            Collider zone = UnityEngine.Object.FindObjectOfType<Collider>();
            if (player == null || zone == null)
            {
                continue;
            }
            bool inside = Math.Abs(player.transform.parent.position.z - zone.transform.position.z) <= ZoneHalfLength;
            bool entered = inside && !inZone;
            inZone = inside;
            if (inside)
            {
                player.gameObject.SendMessage(entered ? "OnTriggerEnter" : "OnTriggerStay", zone);
            }
        }
    }
}
