using UnityEngine;
using UnityEngine.SceneManagement;

public class ClickToContinue : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button leaves the death screen.
        if (Input.anyKeyDown)
        {
            //transitions to the menu screen
            SceneManager.LoadScene("Menu");
        }
    }
}
