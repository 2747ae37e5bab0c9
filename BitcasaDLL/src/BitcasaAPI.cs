/*
 * Declares BitcasaAPI as a 400-byte sequential native layout whose one declared member is a 64-bit
 * field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 400), UnsafeValueType]
internal struct BitcasaAPI
{
    private unsafe long __vfptr;
}
