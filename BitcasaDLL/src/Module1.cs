using System;
using System.Runtime.InteropServices;

/// <summary>
/// The module's native helpers that BitcasaWrapper calls: the native heap and BitcasaAPI's
/// constructor and destructor.
/// </summary>
internal static unsafe class Module1
{
    internal static void* @new(ulong size)
    {
        return (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
    }

    /// <summary>
    /// BitcasaAPI's constructor: clears its 400 bytes and returns it.
    /// </summary>
    internal static BitcasaAPI* aax(BitcasaAPI* _this)
    {
        new Span<byte>(_this, sizeof(BitcasaAPI)).Clear();
        return _this;
    }

    /// <summary>
    /// BitcasaAPI's destructor: the managed service calls keep no native state in the object.
    /// </summary>
    internal static void aaz(BitcasaAPI* _this)
    {
    }

    internal static void delete(void* block)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }
}
