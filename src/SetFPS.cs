using UnityEngine;

public class SetFPS : MonoBehaviour
{
    private void Awake()
    {
        // Caps rendering at 60 frames per second for the whole app; platforms that force vsync may
        // override this value.
        Application.targetFrameRate = 60;
    }

    // Start is called before the first frame update
    void Start()
    {
    }
}
