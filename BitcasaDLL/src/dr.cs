/*
 * Declares dr, a 35-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x23), UnsafeValueType]
internal struct dr
{
    private long _TypedefDeclarationIdentifierName;
}
