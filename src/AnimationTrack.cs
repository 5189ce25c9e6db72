/*
 * One track of the state machine: its states and the event-driven transitions between them.
 * FindSuitableTransition picks the next state for AnimationRunner, and Validate appends every rule
 * violation to a shared error list instead of stopping at the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class AnimationTrack
{
    public string trackName;
    public AnimationState[] states;
    public AnimationTransition[] transitions;

    public AnimationState FindDefaultState()
    {
        // Returns the first state marked as default, or null if none is marked.
        return Array.Find(states, s => s.isDefault);
    }

    public AnimationState FindState(string stateName)
    {
        return Array.Find(states, s => s.name == stateName);
    }

    public bool ContainsState(string stateName)
    {
        return Array.Exists(states, s => s.name == stateName);
    }

    /// <summary>
    /// An exact match on the current state returns at once; otherwise the last wildcard transition
    /// for the event wins. E.g. with transitions [* → idle on tap, walk → run on tap], state walk
    /// gives run, state jump gives idle, and no match gives null.
    /// </summary>
    public AnimationTransition FindSuitableTransition(string currentStateName, string eventName)
    {
        AnimationTransition allMatchTransition = null;

        foreach (AnimationTransition transition in transitions)
        {
            var matchRating = transition.DoesMatch(currentStateName, eventName);

            if (matchRating == AnimationTransition.MatchRatings.ExactMatch)
            {
                return transition;
            }
            else if (matchRating == AnimationTransition.MatchRatings.AllMatch)
            {
                allMatchTransition = transition;
            }
        }

        return allMatchTransition;
    }

    public void Validate(List<string> errors)
    {
        if (string.IsNullOrEmpty(trackName))
        {
            errors.Add("Invalid track name");
        }

        var statesIsValid = true;
        if (states == null || states.Length < 1)
        {
            statesIsValid = false;
            errors.Add("Track without states");
        }

        // A single state needs no transitions; two or more states need at least one.
        if (statesIsValid && states.Length > 1)
        {
            if (transitions == null || transitions.Length < 1)
            {
                errors.Add("States but no transitions");
            }
        }

        if(states != null)
        {
            foreach (var state in states)
            {
                state.Validate(errors);
            }
        }

        if (!StringHelper.CheckThatStringElementsAreUnique(states?.Select(x => x.name).ToList()))
        {
            errors.Add("Some states have same names");
        }

        if(states != null)
        {
            int defaultStateCount = 0;

            foreach (var state in states)
            {
                if (state.isDefault)
                {
                    defaultStateCount++;
                }
            }

            // Exactly one state must be the default, because AnimationRunner plays it at start.
            if (defaultStateCount == 0)
            {
                errors.Add("No default state set");
            }
            else if (defaultStateCount > 1)
            {
                errors.Add("More than one default state is set");
            }
        }

        if (transitions != null)
        {
            foreach (var transition in transitions)
            {
                transition.Validate(errors);
            }
        }

        // Without states the names cannot be looked up; "Track without states" is already reported.
        if(transitions != null && states != null)
        {
            foreach (var transition in transitions)
            {
                // An empty or * 'from' skips the existence check: * is the wildcard source, and
                // empty values are already reported by the transition's own Validate.
                if (!string.IsNullOrEmpty(transition.from) && transition.from != "*")
                {
                    if (!Array.Exists(states, s => s.name == transition.from))
                    {
                        errors.Add("Transition 'from' state " + transition.from + " cannot be found");
                    }
                }
                if (!string.IsNullOrEmpty(transition.to))
                {
                    // A wildcard target is rejected because the runner must move to one concrete
                    // state.
                    if (transition.to == "*")
                    {
                        errors.Add("* is not valid 'to' state");
                    }
                    else if (!Array.Exists(states, s => s.name == transition.to))
                    {
                        errors.Add("Transition 'to' state " + transition.to + " cannot be found");
                    }
                }
            }
        }
    }
}
