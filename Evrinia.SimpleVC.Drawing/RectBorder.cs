/*
 * Bit flags naming the sides of a rectangle; Full (15) sets all four bits.
 */
using System;

namespace Evrinia.SimpleVC.Drawing
{
    [Flags]
    public enum RectBorder
    {
        None = 0,

        Left = 0x00000001,

        Top = 0x00000002,

        Right = 0x00000004,

        Bottom = 0x00000008,

        Full = 15
    }
}
