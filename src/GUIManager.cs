/*
 * Shared margins, border width and side flag read by GUI panels.
 */
using UnityEngine;

public class GUIManager
{
    internal static bool Inverse = true;
    internal const int horizontalMargin = 2;
    internal const int verticalMargin = 30;
    internal const int border = 140;
}
