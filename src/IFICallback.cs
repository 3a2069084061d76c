/*
 * IUnknown-based COM callback that delivers received bytes together with the one-byte identifier
 * of the sending function interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4B725C2C-C630-43EE-99B6-8433832001FF")]
    public interface IFICallback
    {
        /// <summary>
        /// SizeParamIndex 0 makes nLength the count of bytes marshalled in arrayData.
        /// </summary>
        void DataReceivedEvent(
            [In, MarshalAs(UnmanagedType.I4)] Int32 nLength,
            [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] Byte[] arrayData,
            [In, MarshalAs(UnmanagedType.U1)] Byte SenderFI);
    }
}
