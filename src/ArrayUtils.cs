/*
 * Extension methods that find or test an int value in an int array through Array.IndexOf.
 */
using System;

public static class ArrayUtils
{
    public static int IndexOf(this int[] array, int value) 
    {
        return Array.IndexOf(array, value);
    }

    public static bool Contains(this int[] array, int value)
    {
        return Array.IndexOf(array, value) >= 0;
    }
}
