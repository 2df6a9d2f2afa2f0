using UnityEngine;
using UnityEngine.SceneManagement;

public class Lose : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Calls ChaPing on the current activity when the scene starts.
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

    /// <summary>
    /// Goes back to the start scene, not to the failed level.
    /// </summary>
    public void LoseButton()
    {
        SceneManager.LoadScene("GameStart");
    }
}
