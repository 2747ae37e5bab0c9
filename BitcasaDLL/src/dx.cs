/*
 * Declares dx, an 88-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct dx
{
    private long _CompleteMatchingResult;
}
