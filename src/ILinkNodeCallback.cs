/*
 * COM callback that delivers received bytes as a length and an array; unlike IFICallback it
 * carries no sender identifier, and SizeParamIndex 0 ties nLength to the array size.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F3242619-8586-4959-9D34-C06833790D66")]

    public interface ILinkNodeCallback
    {
        void DataReceivedEvent(
            [In, MarshalAs(UnmanagedType.I4)] Int32 nLength,
            [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] Byte[] arrayData);
    }
}
