/*
 * Wraps Unity's Debug logging with one global filter: each method prints only when the static
 * logLevel compares at or above its own level, and the threshold is read on every call, so a
 * change applies at once.
 */
using UnityEngine;

public static class CLog
{
    public static CLogLevel logLevel = CLogLevel.All;

    public static void Error(object errorText)
    {
        if (logLevel < CLogLevel.OnlyErrors)
            return;
        
        Debug.LogError(errorText);
    }
    
    public static void Warning(object warningText)
    {
        if (logLevel < CLogLevel.ErrorsAndWarnings)
            return;
        
        Debug.LogWarning(warningText);
    }
    public static void Log(object messageText)
    {
        
        if (logLevel < CLogLevel.All)
            return;
        
        Debug.Log(messageText);
    }
    
    
}
