/*
 * Draws an immediate-mode GUI with a Test button that uses Stopwatch to time a new-player
 * creation, a full save and a full load through PlayerDataManager. The three millisecond figures
 * are shown in a text area below the button.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class SerializationPerformanceTester : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    private string performanceText = "Not tested yet";

    void OnGUI()
    {
        GUIStyle buttonStyle = GUI.skin.GetStyle("Button");
        // GetStyle returns the skin's shared style, so every button and text area drawn with this
        // skin also gets these font sizes.
        buttonStyle.fontSize = 24;

        GUIStyle textAreaStyle = GUI.skin.GetStyle("TextArea");
        textAreaStyle.fontSize = 20;

        int buttonWidth = 150;
        int buttonHeight = 100;

        int textAreaWidth = 450;
        int textAreaHeight = 300;

        int beginY = 300;

        if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, beginY, buttonWidth, 100), "Test"))
        {
            Stopwatch createSw = Stopwatch.StartNew();

            // Replaces the live player state and then overwrites the real save files, so pressing
            // Test discards current progress.
            PlayerDataManager.CreateNewPlayer();

            createSw.Stop();
            performanceText = $"Create took: {createSw.ElapsedMilliseconds} ms";

            Stopwatch saveSw = Stopwatch.StartNew();

            PlayerDataManager.SaveEverythingToDisk();

            saveSw.Stop();
            performanceText += $"{Environment.NewLine}Save took: {saveSw.ElapsedMilliseconds} ms";

            Stopwatch loadSw = Stopwatch.StartNew();

            PlayerDataManager.LoadEverythingFromDisk();

            loadSw.Stop();
            performanceText += $"{Environment.NewLine}Load took: {loadSw.ElapsedMilliseconds} ms";
        }

        beginY += buttonHeight;

        GUI.TextArea(new Rect(Screen.width / 2 - textAreaWidth / 2, beginY, textAreaWidth, textAreaHeight), performanceText);
    }
}
