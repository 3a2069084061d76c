/*
 * COM interfaces to link-layer components. ILinkLayer handles connections and nodes: Connect
 * returns a connection handle, AddNodeRef takes a node name plus that handle and returns a node
 * handle, and SendData and ReleaseNodeRef address a node by that node handle. The
 * transport-specific interfaces all derive from ILogLinkLayerTrafic, so each one also provides
 * EnableLogging and DisableLogging, and each adds its own configuration calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [ComImport, Guid("3001F43A-E35B-47D6-832B-83C175F787A2"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkLayer
    {
        /// <summary>
        /// ppvObject is passed as IUnknown, with riid naming its interface; the returned handle is
        /// later given to Disconnect and AddNodeRef.
        /// </summary>
        void Connect([In] ref Guid riid,
            [MarshalAs(UnmanagedType.IUnknown)] Object ppvObject,
            out int ConnectionHandle);

        void Disconnect([In] int ConnectionHandle);

        /// <summary>
        /// Returns the nodes as one BStr, with the count in nofNodes, rather than as an array of
        /// strings.
        /// </summary>
        void ListAvailNodes(out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string driverNodes);

        /// <summary>
        /// Binds a node name to an existing connection handle; the returned node handle is what
        /// SendData and ReleaseNodeRef take.
        /// </summary>
        void AddNodeRef([In] ref Guid riid,
            [MarshalAs(UnmanagedType.IUnknown)] Object ppvObject,
            [In, MarshalAs(UnmanagedType.BStr)] string node,
            [In]int ConnectionHandle, out int NodeHandle);

        void ReleaseNodeRef(
            [In] int NodeHandle);

        /// <summary>
        /// SizeParamIndex 1 makes dataLen the number of bytes marshalled from data; prio is a
        /// 16-bit value.
        /// </summary>
        void SendData([In] int NodeHandle,
            [In] int dataLen,
            [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] data,
            [In, MarshalAs(UnmanagedType.Bool)] bool allowRetransmit,
            [In] Int16 prio);

    }

    [ComImport, Guid("BD52FFBB-96A2-4927-A99D-4E609DC53A8E"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkLayerBT : ILogLinkLayerTrafic
    {
        /// <summary>
        /// Declares both SizeConst 15 and SizeParamIndex 0 for the mask length, while the RS232
        /// variant declares SizeConst 10.
        /// </summary>
        void GetEnabledPortMask(out int nofPorts,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 15, SizeParamIndex = 0), Out] byte[] bPortMask);

        void SetEnabledPortMask([In] int nofPorts,
            [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] byte[] bPortMask);

        /// <summary>
        /// flags is a plain int, so combined bits such as 0x1 | 0x2 = 3 pass through unchanged; the
        /// ports come back in one BStr.
        /// </summary>
        void GetAvailableBTPorts(
            [In] int flags,
            out int nofPorts,
            [MarshalAs(UnmanagedType.BStr)] out string comports);
    }


    [ComImport]
    [Guid("5230EC23-249B-4833-A20A-785AF53A7D28")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkLayerMCRadio : ILogLinkLayerTrafic
    {
        /// <summary>
        /// Settings go in by value and are read back through GetConfiguration as an out parameter.
        /// </summary>
        void SetConfiguration([In] _RADIO_SETTINGS newSettings);

        void GetHWInfo(out _RADIO_INFO riInfo);
        /// <summary>
        /// Unlike ILinkLayer.Connect, this returns no handle, so DisconnectLinkLayer takes no
        /// argument.
        /// </summary>
        void ConnectLinkLayer([In] ref Guid riid, 
            [In, MarshalAs(UnmanagedType.IUnknown)] Object ppvObject);

        void DisconnectLinkLayer();

        /// <summary>
        /// Takes no node handle; SizeParamIndex 0 makes dataLen the byte count of data.
        /// </summary>
        void SendDownstreamData(
            [In] Int32 dataLen,
            [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] Byte[] data);

        void GetConfiguration(out _RADIO_SETTINGS currSettings);

    }
  
    
    [ComImport]
    [Guid("4294ECE8-A743-4592-94FE-0FA1DD9C05CA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkLayerRadio : ILogLinkLayerTrafic
    {
        /// <summary>
        /// Offers the same settings and hardware-info calls as ILinkLayerMCRadio, without its
        /// connect and send methods.
        /// </summary>
        void SetConfiguration([In]_RADIO_SETTINGS newSettings);

        void GetHWInfo(out _RADIO_INFO riInfo);

        void GetConfiguration(out _RADIO_SETTINGS currSettings);

    }

    [ComImport]
    [Guid("C6473C78-0A1A-48BC-8838-5B4F16B4F605")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComConversionLoss]
    public interface ILinkLayerRS232 : ILogLinkLayerTrafic
    {
        void GetEnabledPortMask(out int nofPorts,
            [MarshalAs(UnmanagedType.LPArray, SizeConst=10, SizeParamIndex = 0), Out] byte[] bPortMask);

        void SetEnabledPortMask([In] int nofPorts,
            [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex=0)] byte[] bPortMask);

        /// <summary>
        /// The Ex variant uses unsigned counts and a raw pointer in place of a marshalled byte
        /// array; since the IntPtr is passed by value, the caller must supply the memory behind
        /// pPortMask.
        /// </summary>
        void GetEnabledPortMaskEx(out uint nofPortsScanned, out uint portMaskSize,
            [Out] IntPtr pPortMask);

        /// <summary>
        /// Passes PortMask by reference to a uint rather than as an array, with its size given in
        /// portMaskSize.
        /// </summary>
        void SetEnabledPortMaskEx([In] uint nofPortsToScan, [In] uint portMaskSize,
            [In] ref uint PortMask);
    }


    [ComImport]
    [Guid("0D48C394-F25D-45DF-82C6-358C90DA8AC2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkLayerSLIPUSBD : ILogLinkLayerTrafic
    {
        void SetReadBlockSize([In] LinkLayerReadBlockSize rbSize);

        void GetReadBlockSize(out LinkLayerReadBlockSize prbSize);
    }

    [ComImport, Guid("6E48EA9C-06C8-4BC0-8252-86D2FBA97637"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkLayerUSBH : ILogLinkLayerTrafic
    {
        /// <summary>
        /// Maps a node name, given as a BStr like the node argument of AddNodeRef, to an integer
        /// USB ID.
        /// </summary>
        void GetUsbIDFromNode(
            [In, MarshalAs(UnmanagedType.BStr)] string node,
            out int UsbID);
    }
}
