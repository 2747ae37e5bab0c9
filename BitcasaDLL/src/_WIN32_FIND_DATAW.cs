/*
 * Declares _WIN32_FIND_DATAW as a 592-byte sequential native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 592), UnsafeValueType, NativeCppClass]
internal struct _WIN32_FIND_DATAW
{
    private int dwReserved1;
}
