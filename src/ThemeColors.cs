/*
 * A serializable pair of low and high colors for one theme's sky material.
 */
using UnityEngine;
using System;

[Serializable]
public class ThemeColors
{
    public Color colorLow;
    public Color colorHigh;
}
