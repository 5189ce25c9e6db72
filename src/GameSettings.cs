/*
 * Holds two on-by-default toggles for sound effects and music; JsonProperty makes Newtonsoft
 * serialize these private fields when settings are saved and loaded.
 */
using Newtonsoft.Json;
using UnityEngine;

public class GameSettings
{
    [JsonProperty]
    private bool soundEffects = true;

    [JsonProperty]
    private bool music = true;

    public bool GetSoundEffectsOn()
    {
        return soundEffects;
    }

    public void SetSoundEffectsOn(bool on)
    {
        soundEffects = on;
    }

    public bool GetMusicOn()
    {
        return music;
    }

    public void SetMusicOn(bool on)
    {
        music = on;
    }
}
