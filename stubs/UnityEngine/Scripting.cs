// Stand-in for Unity's UnityEngine.Scripting: the Preserve attribute only.
using System;

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
    }
}
