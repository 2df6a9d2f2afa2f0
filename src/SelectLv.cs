using UnityEngine;

public class SelectLv : MonoBehaviour
{
    public GameObject lv_node;
    // Start is called before the first frame update
    void Start()
    {
        Data data = Save.LoadPlaneJson();
        // Hides child i while level i+1 is locked. More than 10 children would read past the
        // default array.
        for (int i = 0; i < lv_node.transform.childCount; i++)
        {
            if (!data.level_lock_data[i])
            {
                lv_node.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
