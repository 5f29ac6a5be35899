using UnityEngine;
using System;

public static class Utility
{
    /// <summary> Fisher-Yates shuffle 
    /// <para> T is the type of the array </para>
    /// <para> seed is the seed for the randomizer</para>
    /// <para> returns the shuffled array </para>
    /// </summary>
    public static T[] ShuffleArray<T> (T[] array, int seed) {
        // The same seed always gives the same order, so a seed can reproduce a shuffle.
        System.Random prng = new System.Random(seed);

        // Shuffles the array in place and returns the same array. The last slot needs no swap;
        // empty or one-item arrays are unchanged.
        for (int i = 0; i < array.Length - 1; i++)
        {
            // The upper bound is exclusive, so the pick lies in i to Length - 1 and may be i
            // itself.
            int randomIndex = prng.Next(i, array.Length);
            T tempItem = array[randomIndex];
            array[randomIndex] = array[i];
            array[i] = tempItem;
        }

        return array;
    }
}
