using UnityEngine;

public class FPScounter : MonoBehaviour
{
    /// <summary>
    /// Seconds between display refreshes; the shown value is the average of per-frame rates over
    /// this window.
    /// </summary>
    public float updateInterval = 2.5f;
    private bool keepAliveBetweenScenes = true;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    private TextMesh ourText; // The text mesh displaying our FPS

    private void Start()
    {
        if (keepAliveBetweenScenes)
        {
            DontDestroyOnLoad(gameObject);
        }

        ourText = GetComponent<TextMesh>();
        if (ourText == null)
        {
            Debug.Log("UtilityFramesPerSecond needs a TextMesh component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    private void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds this frame's rate scaled by timeScale, so a paused or slowed game reads lower; a
        // zero deltaTime would make this infinite.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            var fps = accum / frames;
            // Average of per-frame rates, e.g. frames at 50 and 70 FPS give 60.00, not a
            // time-weighted rate.
            var format = System.String.Format("{0:F2} FPS", fps);
            ourText.text = format;

            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
