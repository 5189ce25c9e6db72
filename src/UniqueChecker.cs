/*
 * Reports whether an array or list has no repeated values by comparing the Distinct count, under
 * default equality, with the full count; empty input counts as unique.
 */
using System.Collections.Generic;
using System.Linq;


public static class UniqueChecker
{
    public static bool ArrayValuesAreUnique<T>(T[] array)
    {
        return array.Distinct().Count() == array.Count();
    }

    public static bool ListValuesAreUnique<T>(List<T> list)
    {
        return list.Distinct().Count() == list.Count();
    }
}
