/*
 * Draws an on-screen sound test panel with Unity's immediate-mode GUI. Each OnGUI pass lays out
 * one button per tag taken from AudioPlayback.singleton, then rows for board volume, snapshot
 * switching and the garden ambience. A click calls straight into AudioPlayback, so the singleton
 * must exist before the first GUI pass.
 */
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.GUI;

public class JukeboxControls : MonoBehaviour
{
    private GUIStyle guiStyle;
    private readonly List<AudioTags> tagsInCollections = new List<AudioTags>();

    private void Start()
    {
    }

    private void Update()
    {
        
    }

    private void OnGUI()
    {
        guiStyle = GUI.skin.GetStyle("Button");
        guiStyle.fontSize = 24;

        int xmargin = 10;
        int ymargin = 10;
        int x = xmargin;
        int y = ymargin;

        int borderMargin = 5;
        int collumns = 4;
        // Each button is a quarter of the screen wide, but each step also adds a 5-pixel gap after
        // a start at 10. With Screen.width 1000 (width 250), x goes 10, 265, 520, then 775 + 250 >
        // 1000 wraps, so three buttons fit per row.
        int width = Screen.width / collumns;
        int height = 100;

        foreach (AudioTags val in AudioPlayback.singleton.GetAllAudioTagsListed())
        {
            if (Button(new Rect(x, y, width, height), PrettyFormatAudioTagEnum(val), guiStyle))
            {
                AudioPlayback.singleton.PlayOneShot(val);
            }

            x += (width + borderMargin); /* Move next box across */
            // Wraps once the next button would pass the screen edge.
            if (x + width > Screen.width)
            { /* If we can't fit any more boxes in, drop to next line */
                x = xmargin;
                y += (height + borderMargin);
            }
        }

        // The first advance ends the current grid row and the second leaves a blank row before the
        // controls.
        y += height + borderMargin;

        y += height + borderMargin;
        x = xmargin;
        if (Button(new Rect(x, y, width, height), "Board SFX Vol -80 dB", guiStyle))
        {
            // Sets the exposed BoardSFXVolume parameter on the mixer behind SfxMerge01; -80 dB is
            // effectively silent and 0 dB leaves the level unchanged.
            AudioPlayback.singleton.SetMixerSetting(AudioTags.SfxMerge01, "BoardSFXVolume", -80);
        }

        x += (width + borderMargin);
        if (Button(new Rect(x, y, width, height), "Board SFX Vol 0 dB", guiStyle))
        {
            AudioPlayback.singleton.SetMixerSetting(AudioTags.SfxMerge01, "BoardSFXVolume", 0);
        }

        y += height + borderMargin;

        y += height + borderMargin;
        x = xmargin;
        if (Button(new Rect(x, y, width, height), "Snapshot MergeScreen", guiStyle))
        {
            AudioPlayback.singleton.GoToMergeBoardSnapshot();
        }

        x += (width + borderMargin);
        if (Button(new Rect(x, y, width, height), "Snapshot MapScreen", guiStyle))
        {
            AudioPlayback.singleton.GoBackFromMergeBoardSnapshot();
        }

        x += (width + borderMargin);
        if (Button(new Rect(x, y, width, height), "Play Garden Ambience"))
        {
            AudioPlayback.singleton.PlayGardenAmbienceForeverLooping();
        }
    }

    private static string PrettyFormatAudioTagEnum(AudioTags audioTag)
    {
        string rawName = audioTag.ToString();
        string prettyName = "";

        // The prefix test ignores case. The first three characters are replaced by "SFX " and a
        // line break, so SfxUnlock shows as SFX above Unlock.
        if (rawName.StartsWith("Sfx", System.StringComparison.InvariantCultureIgnoreCase))
        {
            prettyName = "SFX " + System.Environment.NewLine + rawName.Remove(0, 3);
        }

        return prettyName;
    }
}
