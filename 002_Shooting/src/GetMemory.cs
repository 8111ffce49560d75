/*
 * Pins the object just long enough to read its address, then returns that address as a hex string
 * prefixed with 0x.
 */
using System;
using System.Runtime.InteropServices;
public class GetMemory
{
    public static string getMemory(Object o)
    {
        GCHandle h = GCHandle.Alloc(o, GCHandleType.Pinned);
        IntPtr addr = h.AddrOfPinnedObject();
        h.Free();
        return "0x" + addr.ToString("X");
    }
}
