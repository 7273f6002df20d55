/*
 * Per-phase tuning arrays for the sun boss, picked by getDate from the state; the die state has
 * none and gets null.
 */
using UnityEngine;

public class bossSunModel
{
    public float hp=100;

    /// <summary>
    /// Index 0 is read by moveBOSS as move speed and index 1 by bossSunFrist as the fire interval.
    /// </summary>
    private float[] firstDate = new float[] {3, 3.5f, 6 };
    private float[] secondDate = new float[] {5};
    private float[] threeDate = new float[] {1,1,1};

    public float[] getDate(bossSunState state)
    {
        switch (state)
        {
            case bossSunState.first:
                return firstDate;

            case bossSunState.second:
                return secondDate;

            case bossSunState.three:
                return threeDate;

            default:
                return null;
        }
    }
}
