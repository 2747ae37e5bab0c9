/*
 * Declares _iobuf as a 48-byte native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x30), NativeCppClass]
internal struct _iobuf
{
    private unsafe long _ptr;
}
