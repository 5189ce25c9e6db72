/*
 * Holds the tag that marks debris group objects for the controller's scene scan.
 */
using UnityEngine;

public class DebrisTags
{
    public const string group     = "DebrisGroup";
}
