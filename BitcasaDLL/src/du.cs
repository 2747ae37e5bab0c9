/*
 * Declares du, a 62-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x3e), UnsafeValueType, NativeCppClass]
internal struct du
{
    private long _TranslationUnit41;
}
