/*
 * Mirrors Unity log messages into an on-screen list: while enabled it receives every message, adds
 * an entry prefab under content for errors and exceptions, and scrolls the list to the bottom.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugConsole : MonoBehaviour
{
public Transform content;
    public Transform consoleEntryPrefab;
    public string output = "";
    public string stack = "";
    public ScrollRect scrollRect;

    void OnEnable()
    {
        Application.logMessageReceived += HandleLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    void HandleLog(string logString, string stackTrace, LogType type){
        output = logString;
        stack = stackTrace;
        //You can change the below to filter whatever type you want
        if(type == LogType.Error || type == LogType.Exception)
        {
            DebugConsoleEntry entry = Instantiate(consoleEntryPrefab, transform.position, Quaternion.identity, content).GetComponent<DebugConsoleEntry>();
            entry.textContent = output;
            entry.logType = type;
        }
        // Layout is rebuilt first so the new entry counts before scrolling; 0 is the bottom, and
        // this runs for every message type.
        Canvas.ForceUpdateCanvases();
        scrollRect.verticalNormalizedPosition = 0f;
    }
}
