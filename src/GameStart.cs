/*
 * Main menu that calls the Java method "ChaPing" on start, then loads the
 * GameStart-to-level-select scene or calls the Java method "TuiChu" depending on StartButton's
 * argument.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用java插屏广告
                obj_Activity.Call("ChaPing");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartButton(int i)
    {
        switch (i)
        {
            // Value 1 loads the GameLevel scene; 2 calls "TuiChu" without changing scenes; any
            // other value does nothing.
            case 1:
                SceneManager.LoadScene("GameLevel");
                break;
            case 2:
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("TuiChu");
                    }
                }
                break;
        }
    }
}
