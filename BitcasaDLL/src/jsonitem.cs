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
    /// The kinds of JSON value; item_bool is 3 to match the native enum numbering.
    /// </summary>
    public enum itemtype
    {
        item_null = 0,
        item_object = 1,
        item_array = 2,
        item_bool = 3,
        item_string = 4,
        item_number = 5
    }
}
