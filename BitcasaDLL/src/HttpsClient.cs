/*
 * Declares HttpsClient as a 304-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x130)]
internal struct HttpsClient
{
    private unsafe long common_buf_stat;
}
