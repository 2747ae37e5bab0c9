/*
 * Declares dc, a 64-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x40)]
internal struct dc
{
    private long _StatementDescriptorSuffix;
}
