/*
 * Declares two COM coclass wrappers, one for a multi-channel radio link layer and one for an RS232
 * link layer, through which managed code calls into a native COM component. Every method is an
 * extern InternalCall, so the runtime forwards each call to the matching COM interface slot.
 * Failing HRESULTs surface as COMException, except in IsPortUsed, which returns the HRESULT as its
 * int result. The int handles that come back from Connect, AddNodeRef and EnableLogging are the
 * ones that Disconnect, SendData, ReleaseNodeRef and DisableLogging later take, so each handle is
 * valid only between its creating and releasing call.
 */
namespace Brimeto.Snp
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// The Guid is the CLSID, so `new LinkLayerMCRadioClass()` creates the native object through
    /// COM. ClassInterfaceType.None means callers reach it only through the listed interfaces.
    /// Along with the shared link-layer, logging and port-settings members, this class adds radio
    /// configuration, hardware info and downstream sending, which the RS232 class does not have.
    /// </summary>
    [ComImport, Guid("9827E017-E4F8-455F-B50F-B81F120A1DB7"), ClassInterface(ClassInterfaceType.None), ComConversionLoss, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class LinkLayerMCRadioClass : LinkLayerMCRadio, Brimeto.Snp.ILinkLayerMCRadio, Brimeto.Snp.ILinkLayer, Brimeto.Snp.ILogLinkLayerTrafic, Brimeto.Snp.ICalrivoSnpPortAttributes, Brimeto.Snp.ICalrivoSnpPortSettings
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNodeRef([In] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In, MarshalAs(UnmanagedType.BStr)] string node, [In] int ConnectionHandle, out int NodeHandle);

        /// <summary>
        /// The port name is passed as a BSTR here, while the attribute methods below pass port
        /// names as LPWStr, so each signature has to keep its own string marshalling to match the
        /// native interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddUsedPort([In] int nFlags, [In, MarshalAs(UnmanagedType.BStr)] string sPortName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearAllPorts([In] int nFlags);

        /// <summary>
        /// Produces the ConnectionHandle that AddNodeRef takes. The riid/ppvObject pair hands the
        /// native side a COM object to call back on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect([In] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int ConnectionHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectLinkLayer([In] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown), In] object ppvObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableLogging([In] int logHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect([In] int ConnectionHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectLinkLayer();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableLogging([In] ref System.Guid riid, [In, MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int logHandle);

        /// <summary>
        /// Both port lists come back as raw unmanaged pointers with separate counts. The caller has
        /// to read them with Marshal helpers, using nUsedPortCount and nReservedPortCount as the
        /// element counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetAllPorts([In] int nFlags, out int nUsedPortCount, out System.IntPtr arrayUsedPorts, out int nReservedPortCount, out System.IntPtr arrayReservedPorts);

        /// <summary>
        /// _RADIO_SETTINGS is passed by value in SetConfiguration and as an out parameter here, so
        /// the usual pattern is to read it, change fields and write it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetConfiguration(out _RADIO_SETTINGS currSettings);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDevicePorts(out int nDevicePortCount, out System.IntPtr colDevicePortInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetHWInfo(out _RADIO_INFO riInfo);

        /// <summary>
        /// oValue comes back as a VARIANT converted to a boxed managed object. nValueType tells the
        /// native side which type the caller expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortAttribute([In] int nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In, MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, out object oValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ILogLinkLayerTrafic_DisableLogging([In] int logHandle);

        /// <summary>
        /// Same signature as EnableLogging, but bound to the ILogLinkLayerTrafic interface slot
        /// rather than the ILinkLayer one. The two variants are separate calls that happen to share
        /// a shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ILogLinkLayerTrafic_EnableLogging([In] ref System.Guid riid, [In, MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int logHandle);

        /// <summary>
        /// PreserveSig means a failing HRESULT is not turned into an exception. The raw status code
        /// is returned, and the caller has to tell success from failure by its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int IsPortUsed([In] int nFlags, [In, MarshalAs(UnmanagedType.BStr)] string sPortName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListAvailNodes(out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string driverNodes);

        /// <summary>
        /// On return, nCount sets the length of the managed arrayPortInfo array (SizeParamIndex =
        /// 2). For example, nCount 3 yields a three-element array of SnpPortAttributeInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListPortAttributes([In] int nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string sPortName, out int nCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct, SizeParamIndex = 2)] out Brimeto.Snp.SnpPortAttributeInfo[] arrayPortInfo);

        /// <summary>
        /// Takes a NodeHandle from AddNodeRef. After this call the handle should not be passed to
        /// SendData again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReleaseNodeRef([In] int NodeHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUsedPort([In] int nFlags, [In, MarshalAs(UnmanagedType.BStr)] string sPortName);

        /// <summary>
        /// SizeParamIndex = 1 ties the byte array's native length to dataLen, so dataLen should
        /// equal data.Length. allowRetransmit is marshalled as a 4-byte Win32 BOOL, and prio as a
        /// 16-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendData([In] int NodeHandle, [In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] data, [In, MarshalAs(UnmanagedType.Bool)] bool allowRetransmit, [In] short prio);

        /// <summary>
        /// Unlike SendData, this takes no node handle, and dataLen sits at index 0, so that is the
        /// length parameter the array is tied to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendDownstreamData([In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] byte[] data);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetConfiguration([In] _RADIO_SETTINGS newSettings);

        /// <summary>
        /// vValue is marshalled as a VARIANT (UnmanagedType.Struct), so the boxed managed type
        /// decides the variant type sent. nValueType travels with it as a separate hint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortAttribute([In] int nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In, MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, [In, MarshalAs(UnmanagedType.Struct)] object vValue);

        /// <summary>
        /// bCleanAll has no MarshalAs, so it uses the default bool marshalling for method
        /// parameters, a 4-byte BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortDefaults([In] int nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In] bool bCleanAll);

        /// <summary>
        /// nUsedPortCount is the size parameter for the BSTR array and should equal
        /// arrayUsedPorts.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUsedPorts([In] int nFlags, [In] int nUsedPortCount, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr, SizeParamIndex = 1)] string[] arrayUsedPorts);

    }
    /// <summary>
    /// A second creatable coclass with its own CLSID. It shares the link-layer, logging and
    /// port-settings surface with the radio class, lacks the configuration, hardware-info,
    /// port-attributes-listing-interface and downstream members, and adds enabled-port-mask methods
    /// for choosing which serial ports are used.
    /// </summary>
    [ComImport, Guid("534A1C74-09C5-46AC-8321-3FD4D6FBBD4A"), ComConversionLoss, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class LinkLayerRS232Class : LinkLayerRS232, Brimeto.Snp.ILinkLayerRS232, Brimeto.Snp.ILinkLayer, Brimeto.Snp.ILogLinkLayerTrafic, Brimeto.Snp.ICalrivoSnpPortSettings
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNodeRef([In] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [MarshalAs(UnmanagedType.BStr), In] string node, [In] int ConnectionHandle, out int NodeHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddUsedPort([In] int nFlags, [In, MarshalAs(UnmanagedType.BStr)] string sPortName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearAllPorts([In] int nFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect([In] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int ConnectionHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectLinkLayer([In] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown), In] object ppvObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableLogging([In] int logHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect([In] int ConnectionHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectLinkLayer();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableLogging([In] ref System.Guid riid, [In, MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int logHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetAllPorts([In] int nFlags, out int nUsedPortCount, out System.IntPtr arrayUsedPorts, out int nReservedPortCount, out System.IntPtr arrayReservedPorts);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDevicePorts(out int nDevicePortCount, out System.IntPtr colDevicePortInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortAttribute([In] int nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In, MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, out object oValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ILogLinkLayerTrafic_DisableLogging([In] int logHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ILogLinkLayerTrafic_EnableLogging([In] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown), In] object ppvObject, out int logHandle);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int IsPortUsed([In] int nFlags, [In, MarshalAs(UnmanagedType.BStr)] string sPortName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListAvailNodes(out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string driverNodes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListPortAttributes([In] int nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string sPortName, out int nCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct, SizeParamIndex = 2)] out Brimeto.Snp.SnpPortAttributeInfo[] arrayPortInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReleaseNodeRef([In] int NodeHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUsedPort([In] int nFlags, [In, MarshalAs(UnmanagedType.BStr)] string sPortName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendData([In] int NodeHandle, [In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] data, [In, MarshalAs(UnmanagedType.Bool)] bool allowRetransmit, [In] short prio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortAttribute([In] int nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In, MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, [In, MarshalAs(UnmanagedType.Struct)] object vValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortDefaults([In] int nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In] bool bCleanAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUsedPorts([In] int nFlags, [In] int nUsedPortCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr, SizeParamIndex = 1), In] string[] arrayUsedPorts);

        /// <summary>
        /// The [Out] byte array is supplied by the caller and filled in by the native side, so it
        /// has to be allocated large enough before the call. SizeConst = 10 and SizeParamIndex = 0
        /// are both given for its native size, and nofPorts comes back alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetEnabledPortMask(out int nofPorts, [MarshalAs(UnmanagedType.LPArray, SizeConst = 10, SizeParamIndex = 0), Out] byte[] bPortMask);

        /// <summary>
        /// nofPorts is the size parameter for bPortMask, so it should equal the array length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetEnabledPortMask([In] int nofPorts, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] byte[] bPortMask);

        /// <summary>
        /// pPortMask is a pointer passed by value: the caller allocates the buffer, and the native
        /// side writes into it. nofPortsScanned and portMaskSize report how much was scanned and
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetEnabledPortMaskEx(out uint nofPortsScanned, out uint portMaskSize, [Out] System.IntPtr pPortMask);

        /// <summary>
        /// PortMask is passed by reference, so the native side receives the address of a single
        /// uint. portMaskSize and nofPortsToScan are passed beside it as plain values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetEnabledPortMaskEx([In] uint nofPortsToScan, [In] uint portMaskSize, [In] ref uint PortMask);
    }
}
