/*
 * Root of a loaded state machine: an array of named tracks, with lookups by name and a validation
 * pass that gathers error strings from every track.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class AnimationParent
{
    private static readonly string defaultTrackName = "Default";

    public AnimationTrack[] tracks;

    public AnimationTrack FindTrackWithName(string trackName)
    {
        // Returns null, and the index lookup returns -1, when no track has the name; with
        // duplicate names the first one wins.
        return Array.Find(tracks, s => s.trackName == trackName);
    }

    public int FindTrackNumberWithName(string trackName)
    {
        return Array.FindIndex(tracks, s => s.trackName == trackName);
    }

    public AnimationTrack GetDefaultTrack()
    {
        return FindTrackWithName(defaultTrackName);
    }

    public (bool, string) FindStateFromTracks(string stateName)
    {
        int matches = 0;
        string trackName = string.Empty;

        foreach (AnimationTrack track in tracks)
        {
            if (track.ContainsState(stateName))
            {
                matches++;
                trackName = track.trackName;
            }
        }

        // Succeeds only when exactly one track holds the state; with several matches the flag is
        // false and the name is that of the last match, and with none the name is empty.
        return (matches == 1, trackName);
    }

    public List<string> Validate()
    {
        var errors = new List<string>();

        if (tracks == null || tracks.Length < 1)
        {
            errors.Add("Cannot validate tracks that don't exist");
            return errors;
        }

        foreach (AnimationTrack track in tracks)
        {
            track.Validate(errors);
        }

        if (!StringHelper.CheckThatStringElementsAreUnique(tracks.Select(x => x.trackName).ToList()))
        {
            errors.Add("Some tracks have same names");
        }

        return errors;
    }
}
