/*
 * Drives the level-select screen by reading the saved flags and hiding child 1 of each level
 * button whose flag is true. LevelButton stores the pressed name in level_name, then opens the
 * NeiGou panel if that child is still active, or the TiShi hint panel otherwise. BBB, UnlockLv and
 * CloseButton act on that stored name or panel, so LevelButton must run first. Most handlers first
 * call the Java method "ChaPing" on the current Android activity.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameLevel : MonoBehaviour
{
    public GameObject TiShi;
    public Text Lab_TiShi;
    public Transform lv;
    public GameObject NeiGou;
    // Start is called before the first frame update
    void Start()
    {
        // The using blocks dispose both Java proxies once the call returns.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用java插屏广告
                obj_Activity.Call("ChaPing");
            }
        }
        // When no save exists, loading creates one with only level 1's flag true.
        Data data = Save.LoadPlaneJson();
        // Stops one short of childCount: with 11 children, indices 0 to 9 are read, matching the
        // 10 flags of a fresh save.
        for (int i = 0; i < lv.childCount - 1; i++)
        {
            print(data.level_lock_data[i]);
            if (data.level_lock_data[i])
            {
                lv.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    string level_name;
    public void LevelButton(string name)
    {
        level_name = name;
        // Transform.Find matches a direct child by name, so button names must equal the level
        // strings; an unknown name yields null and throws here.
        if (lv.Find(name).GetChild(1).gameObject.activeSelf)
        {
            // An active child 1 means the flag is false, so the NeiGou panel opens instead of the
            // hint.
            NeiGou.SetActive(true);
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    ////调用java插屏广告
                    obj_Activity.Call("ChaPing");
                }
            }
        }
        else
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    //调用java插屏广告
                    obj_Activity.Call("ChaPing");
                }
            }
            // Names outside "1" to "10", such as "Infinite", keep the previous hint text.
            TiShi.SetActive(true);
            switch (name)
            {
                case "1":
                    Lab_TiShi.text = "将车开动起来并在终点前停下来";
                    break;
                case "2":
                    Lab_TiShi.text = "红灯前停下来";
                    break;
                case "3":
                    Lab_TiShi.text = "将车开到终点";
                    break;
                case "4":
                    Lab_TiShi.text = "红灯前停下来";
                    break;
                case "5":
                    Lab_TiShi.text = "第二个路口停下来";
                    break;
                case "6":
                    Lab_TiShi.text = "第一个路口停下来";
                    break;
                case "7":
                    Lab_TiShi.text = "第二个路口停下来";
                    break;
                case "8":
                    Lab_TiShi.text = "成功穿过大桥";
                    break;
                case "9":
                    Lab_TiShi.text = "穿过大桥并鸣笛三次";
                    break;
                case "10":
                    Lab_TiShi.text = "将车开到终点";
                    break;
                default:

                    break;
            }
        }
    }

    public void BBB()
    {
        // "Infinite" skips the flag check and leaves Common.cur_lv unchanged.
        if (level_name != "Infinite")
        {
            Data data = Save.LoadPlaneJson();
            print(data.level_lock_data);
            // Names are parsed as numbers and made zero-based: "3" reads level_lock_data[2]. A
            // false flag returns before any scene load or music.
            if (!data.level_lock_data[(int)float.Parse(level_name) - 1])
            {
                return;
            }
            // Win reads cur_lv to pick which flag to set next.
            Common.cur_lv = (int)float.Parse(level_name);
        }
        switch (level_name)
        {
            case "1":
                SceneManager.LoadScene("Level1");
                break;
            case "2":
                SceneManager.LoadScene("Level2");
                break;
            case "3":
                SceneManager.LoadScene("Level3");
                break;
            case "4":
                SceneManager.LoadScene("Level4");
                break;
            case "5":
                SceneManager.LoadScene("Level5");
                break;
            case "6":
                SceneManager.LoadScene("Level6");
                break;
            case "7":
                SceneManager.LoadScene("Level7");
                break;
            case "8":
                SceneManager.LoadScene("Level8");
                break;
            case "9":
                SceneManager.LoadScene("Level9");
                break;
            case "10":
                SceneManager.LoadScene("Level10");
                break;
            case "Infinite":
                SceneManager.LoadScene("Infinite");
                break;
            default:

                break;
        }
        // Needs SoundManager.Instance to be set already by its Awake.
        SoundManager.Instance.PlayMusic();
    }

    /// <summary>
    /// Sets the flag for level_name and saves it, then loads that level without the check in BBB
    /// and without starting music: "4" sets level_lock_data[3] and loads Level4.
    /// </summary>
    public void UnlockLv()
    {
        Data data = Save.LoadPlaneJson();
        int index = (int)float.Parse(level_name);
        data.level_lock_data[index - 1] = true;
        Save.SavePlaneJson(data);
        SceneManager.LoadScene("Level" + index);
    }

    public void BackHome()
    {
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用java插屏广告
                obj_Activity.Call("ChaPing");
            }
        }
        SceneManager.LoadScene("GameStart");
    }

    public void CloseButton()
    {
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用java插屏广告
                obj_Activity.Call("ChaPing");
            }
        }
        TiShi.SetActive(false);
    }

    /// <summary>
    /// Value 1 calls the Java method "NeiGouu" and leaves the panel open; 2 calls "ChaPing" and
    /// closes it; any other value does nothing.
    /// </summary>
    public void NeiGouButton(int i)
    {
        switch (i)
        {
            case 1:
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("NeiGouu");
                    }
                }
                break;
            case 2:
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        //调用java插屏广告
                        obj_Activity.Call("ChaPing");
                    }
                }
                NeiGou.SetActive(false);
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// Sets the first ten flags both on screen and in the save; lv needs at least 10 children and
    /// the save at least 10 flags, or indexing throws.
    /// </summary>
    public void Buy()
    {
        NeiGou.SetActive(false);
        Data data = Save.LoadPlaneJson();
        for (int i = 0; i < 10; i++)
        {
            lv.GetChild(i).GetChild(1).gameObject.SetActive(false);
            data.level_lock_data[i] = true;
        }
        Save.SavePlaneJson(data);
    }
}
