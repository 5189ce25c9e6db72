/*
 * One line of the debug console: the logged text and its log type, shown in its text field.
 */
using TMPro;
using UnityEngine;

public class DebugConsoleEntry : MonoBehaviour
{
    public string textContent;
    public LogType logType;

    private void Update()
    {
        var text = GetComponent<TextMeshProUGUI>();
        string shown = $"{logType}: {textContent}";
        if (text != null && text.text != shown)
        {
            text.text = shown;
        }
    }
}
