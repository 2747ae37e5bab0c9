/*
 * Declares _EXCEPTION_POINTERS as a 16-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x10), NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    private unsafe long ExceptionRecord;
}
