/*
 * Steers the car and decides wins and losses. Each frame it turns the parent around Y while
 * GamePlay.Instance.isLeft or isRight is set. Trigger callbacks compare collider tags with
 * GamePlay.Instance.cur_speed to load Win or Lose. OnTriggerEnter reacts on arrival and shows TS
 * at goal triggers. OnTriggerStay keeps checking while inside, so a car that stops later still
 * wins, and is_collider_stop lets that load run once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public Transform HLD;
    bool isStop;
    bool is_collider_stop;
    public GameObject TS;
    // Start is called before the first frame update
    void Start()
    {
       
    }
    /// <summary>
    /// Parent yaw in degrees, starting at 5 and changing 10 degrees per second while a turn flag is
    /// held; holding both cancels out.
    /// </summary>
    float Angles = 5;
    // Update is called once per frame
    void Update()
    {
        if (GamePlay.Instance.isLeft)
        {
            Angles -= 10 * Time.deltaTime;
            transform.parent.localEulerAngles = new Vector3(0, Angles, 0);
           
        }
        if (GamePlay.Instance.isRight)
        {
            Angles += 10 * Time.deltaTime;
            transform.parent.localEulerAngles = new Vector3(0, Angles, 0);
            
        }
      
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "EndPosition")
        {
            TS.SetActive(true);
        }
        if (collider.tag == "stop1")
        {
            TS.SetActive(true);
        }
        if (collider.tag == "nineWin")
        {
            TS.SetActive(true);
        }
        // Arriving at EndPosition already stopped wins at once; otherwise OnTriggerStay waits for
        // the speed to drop to zero.
        if (collider.tag == "EndPosition"&& GamePlay.Instance.cur_speed <= 0)
        {
            SceneManager.LoadScene("Win");
            SoundManager.Instance.StopMusic();
        }
        // Entering stop2 at speed 1 or more loses.
        if (collider.tag == "stop2" && GamePlay.Instance.cur_speed  >=1)
        {
            SceneManager.LoadScene("Lose");
        }
        if (collider.tag == "Lose")
        {
            
            SceneManager.LoadScene("Lose");
            SoundManager.Instance.StopMusic();
        }
        if (collider.tag == "turn")
        {
            print("开始左拐");
            // is_turning_left is set only if GamePlay.Instance.is_turn_left is already true.
            if (GamePlay.Instance.is_turn_left)
            {
                GamePlay.Instance.is_turning_left = true;
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "stop1" && GamePlay.Instance.cur_speed <= 0 && !is_collider_stop)
        {
            is_collider_stop = true;
            Invoke("SetStop", 5);
            SceneManager.LoadScene("Win");
        }
        if (other.tag == "EndPosition" && GamePlay.Instance.cur_speed <= 0 && !is_collider_stop)
        {
            is_collider_stop = true;
            SceneManager.LoadScene("Win");
        }
        // The nineWin goal also needs mus_Count to be exactly 3.
        if (other.tag == "nineWin" && GamePlay.Instance.cur_speed <= 0 && GamePlay.Instance.mus_Count==3&& !is_collider_stop)
        {
            is_collider_stop = true;
            SceneManager.LoadScene("Win");
        }
        if (other.tag == "FiveWin" && GamePlay.Instance.cur_speed <= 0 && !is_collider_stop)
        {
            is_collider_stop = true;
            SceneManager.LoadScene("Win");
        }
    }

    /// <summary>
    /// Loads Win when the car is within 0.2 units of HLD.
    /// </summary>
    void Win()
    {
        if (Vector3.Distance(HLD.position, transform.position) < 0.2f)
        {
            SceneManager.LoadScene("Win");
        }
    }

    void SetStop()
    {
        isStop = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        print("down");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        print("up");
    }
}
