// A stand-in for the native SNP communication service: its own copies of ILinkLayerBT and
// ILinkLayerRS232 (same Guids, base and member order as the library's), with the port-mask
// buffers as plain IntPtr, since Mono cannot build a CCW for [Out] byte[] sized by an out
// parameter or for an [Out] IntPtr.
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp.Stubs
{
    [ComImport, Guid("BD52FFBB-96A2-4927-A99D-4E609DC53A8E"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkLayerBT : ILogLinkLayerTrafic
    {
        void GetEnabledPortMask(out int nofPorts, IntPtr bPortMask);

        void SetEnabledPortMask([In] int nofPorts,
            [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] byte[] bPortMask);

        void GetAvailableBTPorts([In] int flags, out int nofPorts, [MarshalAs(UnmanagedType.BStr)] out string comports);
    }

    [ComImport, Guid("C6473C78-0A1A-48BC-8838-5B4F16B4F605"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkLayerRS232 : ILogLinkLayerTrafic
    {
        void GetEnabledPortMask(out int nofPorts, IntPtr bPortMask);

        void SetEnabledPortMask([In] int nofPorts,
            [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] byte[] bPortMask);

        void GetEnabledPortMaskEx(out uint nofPortsScanned, out uint portMaskSize, IntPtr pPortMask);

        void SetEnabledPortMaskEx([In] uint nofPortsToScan, [In] uint portMaskSize, [In] ref uint PortMask);
    }
}
