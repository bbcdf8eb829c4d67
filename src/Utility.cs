/*
 * Builds shuffled pair data for a grid and runs device vibration only when the saved setting is 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Utility
{

    // Shuffle a list of integers
    public static List<int> Shuffle(List<int> data)
    {
        List<int> shuffledData = new List<int>(data);
        int indexA;
        int indexB;
        int temp;

        for (int i = 0; i < shuffledData.Count; i++)
        {
            // Integer Random.Range excludes its max, so both indices stay within 0..Count-1; equal
            // picks leave the list unchanged for that step.
            indexA = UnityEngine.Random.Range(0, shuffledData.Count);
            indexB = UnityEngine.Random.Range(0, shuffledData.Count);
            temp = shuffledData[indexA];
            shuffledData[indexA] = shuffledData[indexB];
            shuffledData[indexB] = temp;
        }

        return shuffledData;
    }


    /// Returns the generated shuffled numbers based on half of the grid
    public static List<int> GenerateShuffledData(int TotalGridCount)
    {
        // Integer division drops an odd cell: 9 gives 4 pairs, so only 8 values.
        int pairsCount = TotalGridCount / 2;
        List<int> data=new List<int>();
        for(int i=0;i<pairsCount;i++)
        {
            data.Add(i);
        }

        // Get Double
        for (int n = 0; n < pairsCount; n++)
        {
            // Appends a second copy of each value, so 3 pairs give 0,1,2,0,1,2 before shuffling.
            data.Add(data[n]);
        }
        data = Shuffle(data);
        return data;
    }

    public static void Vibrate()
    {
        if(GameSettings.vibration == 1)
        {
            Handheld.Vibrate();
        }
    }
}
