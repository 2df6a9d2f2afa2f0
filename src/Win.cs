/*
 * Win screen that calls the Java method "ChaPing", then hides child 2 when Common.cur_lv is 10 or
 * more. Otherwise it saves the next level's flag and advances cur_lv.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Win : MonoBehaviour
{
    private void Start()
    {
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用java插屏广告
                obj_Activity.Call("ChaPing");
            }
        }
        if (Common.cur_lv >= 10)
        {
            transform.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            Data data = Save.LoadPlaneJson();
            // cur_lv is one-based, so index cur_lv is the next level: after Level3, flag 3
            // (Level4) is set and cur_lv becomes 4, which WinButton(1) then loads.
            data.level_lock_data[Common.cur_lv] = true;
            Save.SavePlaneJson(data);
            Common.cur_lv++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void WinButton(int i)
    {
        switch (i)
        {
            case 1:
                SceneManager.LoadScene("Level" + Common.cur_lv);
                break;
            case 2:
                SceneManager.LoadScene("GameStart");
                break;
            default:

                break;
        }
    }
}
