using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;

/// <summary>Represents the c++ class's jsonitem</summary>
[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 48)]
public struct jsonitem
{
    private unsafe long __vfptr;

    /// <summary>
    /// Only the values used here are declared; item_bool is 3 to match the native enum numbering.
    /// </summary>
    public enum itemtype
    {
        item_null = 0,
        item_bool = 3
    }
}
