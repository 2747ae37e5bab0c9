/*
 * Declares nbio_logger as a 16-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x10)]
internal struct nbio_logger
{
    private unsafe long _log;
}
