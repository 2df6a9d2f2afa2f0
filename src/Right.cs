using UnityEngine;
using UnityEngine.EventSystems;

public class Right : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        print("down");
        // GamePlay.Instance.isRight stays true while this is pressed, and Player.Update turns
        // right for that time.
        GamePlay.Instance.isRight = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GamePlay.Instance.isRight = false;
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
