using UnityEngine;
using UnityEngine.SceneManagement;

public class splash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Moves straight to GameStart on the first frame.
        SceneManager.LoadScene("GameStart");
    }
}
