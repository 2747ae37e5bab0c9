/*
 * Declares dv, an 84-byte sequential native layout holding one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x54), NativeCppClass]
internal struct dv
{
    private int _compound_Subscript_operator_handlers_default_end_catch;
}
