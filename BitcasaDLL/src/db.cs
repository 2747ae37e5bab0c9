/*
 * Declares db, a 69-byte sequential native layout whose only declared member is a 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x45), UnsafeValueType]
internal struct db
{
    private long pgz_vcrobust_vthreadlocal_h_YallocSetToNull_pre_desktop_A2156_A2158___Y_Z_tryte;
}
