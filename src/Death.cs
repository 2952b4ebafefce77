using UnityEngine;
using UnityEngine.SceneManagement;

public class Death : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Played at the world origin when the death scene opens.
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Sounds/ggnore"), Vector3.zero);
    }
}
