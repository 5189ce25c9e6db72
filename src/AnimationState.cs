/*
 * One state of a track: its name, whether it is the track's start state, whether it loops, and
 * whether it plays nothing.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AnimationState
{
    public string name;
    public bool isDefault;
    public bool repeat;
    public bool noAnimation;

    public void Validate(List<string> errors)
    {
        if (string.IsNullOrEmpty(this.name) || !StringHelper.CheckIfUseableASCIIName(this.name))
        {
            errors.Add("Invalid state 'name'");
        }
    }
}
