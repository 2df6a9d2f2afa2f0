using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// GamePlay.Instance.isLeft stays true while this is pressed, and Player.Update turns left for that
/// time.
/// </summary>
public class Left : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        print("down");
        GamePlay.Instance.isLeft = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GamePlay.Instance.isLeft = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
