/*
 * Declares dd, a 70-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 70), UnsafeValueType]
internal struct dd
{
    private long _StatementDescriptorDetail;
}
