/*
 * Turns Unix epoch milliseconds or a millisecond duration into text. The timestamp methods convert
 * with DateTimeOffset.FromUnixTimeMilliseconds, which gives a zero UTC offset. The duration
 * methods build their output in one shared StringBuilder that each call clears first.
 */
using System;
using System.Text;


public static class TimeHelper
{
    public static string PrettyTimeFromUnixMilliseconds(long milliseconds)
    {
        DateTimeOffset time = DateTimeOffset.FromUnixTimeMilliseconds(milliseconds);

        // Fields are space-separated and unpadded, so 3723004 ms gives "1 2 3 4".
        return string.Format("{0} {1} {2} {3}", time.Hour, time.Minute, time.Second, time.Millisecond);
    }

    public static string LongIso8601FromUnixMilliseconds(long milliseconds)
    {
        DateTimeOffset time = DateTimeOffset.FromUnixTimeMilliseconds(milliseconds);
        
        // https://docs.microsoft.com/en-us/dotnet/standard/base-types/custom-date-and-time-format-strings#ODS
        return time.ToString("o");
    }

    public static string UniversalSortableFromUnixMilliseconds(long milliseconds)
    {
        DateTimeOffset time = DateTimeOffset.FromUnixTimeMilliseconds(milliseconds);

        // https://docs.microsoft.com/en-us/dotnet/standard/base-types/custom-date-and-time-format-strings#Anchor_15
        return time.ToString("u");
    }
    
    private static readonly StringBuilder sb = new StringBuilder();
    
    // Will return, for example: 9D 7H or 3H 59M or 5H or 2M 34S or 59S
    public static string MillisecondsToNiceDuration(long totalMilliseconds)
    {
        sb.Clear();

        // Shows at most two units, largest first, and ends with seconds unless two units were
        // already written. For example, 2 days 3 h gives "2D 3H", 2 days 0 h 5 min gives "2D 5M",
        // 3 h 0 min 20 s gives "3H 20S", exactly 5 h gives "5H 0S", and 0 gives "0S".
        TimeSpan timeSpan = TimeSpan.FromMilliseconds(totalMilliseconds);

        int showPhases = 0;
        if (timeSpan.Days > 0)
        {
            sb.Append($"{timeSpan.Days}D");
            
            showPhases++;
        }
        
        if (timeSpan.Hours > 0)
        {
            if (showPhases > 0)
            {
                sb.Append(" ");
            }

            sb.Append($"{timeSpan.Hours}H");
            
            showPhases++;
        }
        
        // Once two units are written the string ends here, so smaller units are dropped even when
        // they are non-zero.
        if (showPhases == 2)
        {
            return sb.ToString();
        }

        if (timeSpan.Minutes > 0)
        {
            if (showPhases > 0)
            {
                sb.Append(" ");
            }

            sb.Append($"{timeSpan.Minutes}M");
            
            showPhases++;
        }

        if (showPhases == 2)
        {
            return sb.ToString();
        }
        
        if (showPhases > 0)
        {
            sb.Append(" ");
        }

        sb.Append($"{timeSpan.Seconds}S");
        
        return sb.ToString();
    }

    // Will return, for example: 9D or 3H or 2M or 59S
    public static string MillisecondsToExactOneUnit(long totalMilliseconds)
    {
        sb.Clear();

        // Keeps only the largest non-zero unit and truncates the rest: 90 minutes gives "1H",
        // 59999 ms gives "59S", and 0 gives "0S".
        TimeSpan timeSpan = TimeSpan.FromMilliseconds(totalMilliseconds);

        // And we show the largest one that is NOT zero!
        if (timeSpan.Days > 0)
        {
            sb.Append($"{timeSpan.Days}D");
        }
        else if (timeSpan.Hours > 0)
        {
            sb.Append($"{timeSpan.Hours}H");
        }
        else if (timeSpan.Minutes > 0)
        {
            sb.Append($"{timeSpan.Minutes}M");
        }
        else
        {
            sb.Append($"{timeSpan.Seconds}S");
        }
        
        return sb.ToString();
    }
}
