/*
 * Overlays a short with its two bytes, so writing either view changes the other.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 2バイトを16ビット値として読む共用体。b1:上位バイト、b0:下位バイト
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct Union1
{
    [FieldOffset(0)]
    public short a;
    [FieldOffset(0)]
    public byte b0;
    /// <summary>
    /// Offset 1 holds the high byte only on little-endian hardware.
    /// </summary>
    [FieldOffset(1)]
    public byte b1;
}
