/*
 * Survives scene loads, immediately loads the Mansion scene, and once Mansion is active keeps
 * forcing the main camera's orthographic size to 150.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class LoadMansionSceneAfterDelay: MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        SceneManager.activeSceneChanged += ChangedActiveScene;
        SceneManager.LoadScene("Mansion");
    }

    void ChangedActiveScene(Scene current, Scene next)
    {
        Debug.Log("Scenes: " + current.name + ", " + next.name);

        if(next.name == "Mansion")
        {
            // Invoked by name as a string, so renaming ForceCameraSize silently stops it; first
            // call after 3 seconds, then every 4.
            InvokeRepeating("ForceCameraSize", 3, 4);
        }
    }

    void Update()
    {
    }

    private void ForceCameraSize()
    {
        Camera.main.orthographicSize = 150;
    }
}
