/*
 * Drives a train forward toward a speed picked on a slider, and handles the UI buttons for horn,
 * camera switching, a three-step tutorial and pause. Update eases cur_speed toward the slider
 * target and moves the Train transform, while the public button methods toggle GameObjects and
 * shared counters. Several buttons, and Start, first call the Android activity's ChaPing method
 * through the UnityPlayer class. Tutorial progress is kept in saved Data, so a finished tutorial
 * stays hidden on later launches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    private static GamePlay instance;

    public static GamePlay Instance
    {
        get
        {
            // Awake overwrites instance with the scene component, so once Awake has run this
            // getter returns that component.
            if (instance == null)
                instance = new GamePlay();
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {     
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }
        // Teaching sets isTeaching on its last step, which hides the tutorial panel at every later
        // start.
        if (Save.LoadPlaneJson().isTeaching)
        {
            JiaoXue.SetActive(false);
        }
        print(ValueSpeed.value);
        // localRotation.y is a quaternion component, not an angle in degrees.
        next_angle = Train.localRotation.y;
    }
    public GameObject cam1; public GameObject cam2;
    public Animation Hand;
    public bool isLeft, isRight;
    public Transform Train; public float Max_speed;
    public Slider ValueSpeed; public float cur_speed;
    public bool isBegin = true;
    private float Angles = 5f;
    public int mus_Count;
    public GameObject JiaoXue, TS1, TS2, TS3;
    private int ShiYe_Count = 2;
    private int count = 3;
    public float Speed = 0.2f; bool is_can_play_sound = true;
    public void MusicButton()
    {
        if (is_can_play_sound == true)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ChaPing");
            }
            is_can_play_sound = false;
            mus_Count++;
            SoundManager.Instance.PlaySound("TrainHornn");
            // Presses during the next 3 seconds are ignored until setPlaySound clears the lock;
            // Invoke runs on scaled time, so the wait stalls while paused.
            Invoke("setPlaySound", 3);
        }

    }
    public bool is_turn_left;
    private float next_angle;
    private void Update()
    {
        if (isBegin)
        {
            // When the train is stopped and the slider is near zero, it stays still.
            if (cur_speed <= 0 && ValueSpeed.value <= 0.01f)
            {
                return;
            }
            // With Max_speed 10 and a slider value of 0.5, the target is 5: cur_speed rises by 5
            // per second until it passes 5, then moves up and down around it.
            if (cur_speed <= ValueSpeed.value * Max_speed)
            {
                cur_speed += Time.deltaTime * 5;
            }
            else
            {
                cur_speed -= Time.deltaTime * 5;
            }

            Train.Translate(0, 0, cur_speed * Time.deltaTime);
        }
    }

    public GameObject Pause;
    public void setPlaySound()
    {
        is_can_play_sound = true;
    }
    public void ShiYe()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }
        // The count starts at 2, so the first press makes it 3 (odd) and switches to cam2.
        ShiYe_Count++;
        if (ShiYe_Count % 2==1)
        {
            cam2.SetActive(true);
            cam1.SetActive(false);
        }
        else if (ShiYe_Count % 2 == 0)
        {
            cam2.SetActive(false);
            cam1.SetActive(true);
        }
    }

    public void Sure()
    {
        JiaoXue.SetActive(false);
    }


    public void Teaching()
    {
        // The count starts at 3, so presses give 4, 5, 6: show TS2, then TS3, then save the
        // finished flag and close the panel.
        count++;
        if (count % 3 == 1)
        {
            TS1.SetActive(false);
            TS2.SetActive(true);
            Hand.gameObject.SetActive(false);
        }
        if (count % 3 == 2)
        {
            TS2.SetActive(false);
            TS3.SetActive(true);

        }
        if (count % 3 == 0)
        {
            Data data = Save.LoadPlaneJson();
            data.isTeaching = true;
            Save.SavePlaneJson(data);
            JiaoXue.SetActive(false);
        }
    }

    public bool is_turning_left;
    private float cur_lerp;
    public void PauseButton(int a)
    {
        // 11 pauses and 22 resumes; any other value does nothing. A time scale of 0 stops Update's
        // deltaTime-based movement.
        switch (a)
        {
            case 11:
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ChaPing");
                }
                Pause.SetActive(true);
                Time.timeScale = 0;
                break;
            case 22:
                Time.timeScale = 1;
                Pause.SetActive(false);
                break;
            default:
                break;
        }
    }
}
