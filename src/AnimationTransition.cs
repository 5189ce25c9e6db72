/*
 * One edge of a track: on event onEvent, move from state from to state to, where from may be the
 * wildcard *.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AnimationTransition
{
    private static readonly string matchAll = "*";

    /// <summary>
    /// The values are only tested for equality; FindSuitableTransition gives ExactMatch priority
    /// through its order of checks, not through these numbers.
    /// </summary>
    public enum MatchRatings
    {
        No = -1, //the transition's onEvent does not match the given event
        AllMatch = 2, //the transition's onEvent matches for all states (i.e. event: change skin, from: *, to: thisState)
        ExactMatch = 1 //both the transition's onEvent and its start state match
    };

    public string from;
    public string to;
    public string onEvent;

    public MatchRatings DoesMatch(string currentStateName, string eventName)
    {
        if (this.onEvent == eventName)
        {
            // A from equal to the current state name wins before the wildcard check, and an event
            // mismatch always yields No.
            if (from == currentStateName)
            {
                return MatchRatings.ExactMatch;
            }

            if (from == matchAll)
            {
                return MatchRatings.AllMatch;
            }
        }

        return MatchRatings.No;
    }

    public void Validate(List<string> errors)
    {
        if (string.IsNullOrEmpty(this.from) || !StringHelper.CheckIfUseableASCIIName(this.from))
        {
            errors.Add("Invalid 'from' value");
        }
        if (string.IsNullOrEmpty(this.to) || !StringHelper.CheckIfUseableASCIIName(this.to))
        {
            errors.Add("Invalid 'to' value");
        }
        if (string.IsNullOrEmpty(this.onEvent) || !StringHelper.CheckIfUseableASCIIName(this.onEvent))
        {
            errors.Add("Invalid 'onEvent' value");
        }
    }
}
