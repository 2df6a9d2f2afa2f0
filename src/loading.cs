/*
 * Steps through four panels: Button(1) swaps load1 for load2, 2 swaps to load3, 3 to load4, and 4
 * loads GameStart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading : MonoBehaviour
{
    public GameObject load1, load2, load3, load4;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Button(int i)
    {
        switch (i)
        {
            // Each step hides only the panel being left, so the steps rely on running in order.
            case 1:
                load1.SetActive(false);
                load2.SetActive(true);
                break;
            case 2:
                load2.SetActive(false);
                load3.SetActive(true);
                break;
            case 3:
                load3.SetActive(false);
                load4.SetActive(true);
                break;
            case 4:
                SceneManager.LoadScene("GameStart");
                break;
            default:

                break;
        }
    }
}
