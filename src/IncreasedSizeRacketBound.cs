/*
 * A BoundPlayer subclass with an empty Resized method; clamping is inherited unchanged.
 */
using UnityEngine;

public class IncreasedSizeRacketBound : BoundPlayer
{
    public void Resized()
    {
    }
}
