using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Only logs press and release. It changes no game state.
/// </summary>
public class Horn : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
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
