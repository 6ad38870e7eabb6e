/*
 * Holds one color for each node display state. UTUIManager reads the buy button's color back and
 * compares it with these values, so each value must stay distinct.
 */
using UnityEngine;

public static class MyColors
{
    public static Color32 Locked = new Color32(255, 57, 57, 255);
    public static Color32 Unlocked = new Color32(70, 179, 60, 255);
    public static Color32 Active = new Color32(100, 255, 86, 255);
    public static Color32 Unlockable = new Color32(57, 210, 255, 255);

    /// <summary>
    /// Compares the colors exactly, byte by byte, on all four channels.
    /// </summary>
    public static bool CompareColors(Color32 a, Color32 b)
    {
        return (a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a);
    }
}
