using System.Collections.Generic;


public static class StringHelper
{
    /// <summary>
    /// Accepts only printable ASCII 32..127; null and empty count as usable.
    /// </summary>
    public static bool CheckIfUseableASCIIName(string input)
    {
        // Null or empty string is accepted
        if (string.IsNullOrEmpty(input))
        {
            return true;
        }

        // Iterate through the string
        foreach (char c in input)
        {
            if (c > 127) // 127 is the last useable ASCII character. ASCII is from 0 to 127
            {
                return false;
            }

            if (c < 32) // 32 is the first useable ASCII character. ASCII is from 0 to 127
            {
                return false;
            }
        }

        return true;
    }

    public static bool CheckThatStringElementsAreUnique(List<string> elements)
    {
        // Null, empty or single-element lists are treated as unique.
        if (elements == null || elements.Count <= 1)
        {
            return true;
        }

        // https://www.dotnetperls.com/duplicates
        HashSet<string> uniqueTest = new HashSet<string>(elements);
        // The set drops duplicates, so a smaller count means at least one repeat; comparison is
        // case-sensitive.
        return uniqueTest.Count == elements.Count;
    }
}
