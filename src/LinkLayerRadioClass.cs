/*
 * Exposes a native COM radio link layer to .NET. Every method is an extern InternalCall, so each
 * call goes through COM interop to the object registered under the class Guid. Unless PreserveSig
 * is set, a failing HRESULT is thrown as an exception. The methods share integer handles issued by
 * the native side: Connect yields a connection handle, AddNodeRef turns a node name plus that
 * handle into a node handle for SendData, and ReleaseNodeRef and Disconnect take them back.
 * Logging follows the same pattern with its own handle, and the port methods work on port names.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    /// <summary>
    /// ComImport together with the Guid makes new LinkLayerRadioClass() create the registered
    /// native object instead of a managed one. The class body has to stay extern-only because the
    /// runtime supplies every implementation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4A8F82BE-99FD-415B-8407-6A631495D020")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComConversionLoss]
    [ComImport]
    public class LinkLayerRadioClass : LinkLayerRadio, ILinkLayerRadio, ILinkLayer, ILogLinkLayerTrafic, ICalrivoSnpPortAttributes, ICalrivoSnpPortSettings
    {
        /// <summary>
        /// The returned NodeHandle is the value SendData and ReleaseNodeRef take, and
        /// ConnectionHandle is the one produced by Connect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNodeRef([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In][MarshalAs(UnmanagedType.BStr)] string node, [In] int ConnectionHandle, out int NodeHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddUsedPort([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearAllPorts([In] int nFlags);
        /// <summary>
        /// Produces the ConnectionHandle that AddNodeRef and Disconnect take; riid names the
        /// interface through which ppvObject is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int ConnectionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectLinkLayer([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableLogging([In] int logHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect([In] int ConnectionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectLinkLayer();
        /// <summary>
        /// The logHandle returned here is the value DisableLogging expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableLogging([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, out int logHandle);
        /// <summary>
        /// Both port lists come back as raw unmanaged pointers with separate counts, not as managed
        /// arrays. The caller has to read them through Marshal, using nUsedPortCount and
        /// nReservedPortCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetAllPorts([In] int nFlags, out int nUsedPortCount, out IntPtr arrayUsedPorts, out int nReservedPortCount, out IntPtr arrayReservedPorts);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetConfiguration(out _RADIO_SETTINGS currSettings);
        /// <summary>
        /// colDevicePortInfo is likewise a raw pointer, with nDevicePortCount as its element count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDevicePorts(out int nDevicePortCount, out IntPtr colDevicePortInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetHWInfo(out _RADIO_INFO riInfo);
        /// <summary>
        /// The used-port methods pass names as BSTR, but the attribute methods pass port and
        /// attribute names as plain LPWStr. oValue arrives as a VARIANT converted to a managed
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortAttribute([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In][MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, out object oValue);
        /// <summary>
        /// These have the same signatures as DisableLogging and EnableLogging above; the prefix
        /// keeps the ILogLinkLayerTrafic members apart from the identically named ones in this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ILogLinkLayerTrafic_DisableLogging([In] int logHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ILogLinkLayerTrafic_EnableLogging([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, out int logHandle);
        /// <summary>
        /// PreserveSig makes the raw HRESULT the return value instead of an exception, so a failure
        /// comes back as a negative int that the caller must test.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int IsPortUsed([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);
        /// <summary>
        /// All available nodes arrive in a single BSTR, with nofNodes giving the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListAvailNodes(out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string driverNodes);
        /// <summary>
        /// SizeParamIndex = 2 tells the marshaller that nCount, the third parameter, holds the
        /// length of arrayPortInfo, and the managed array is built from that count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListPortAttributes([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, out int nCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct, SizeParamIndex = 2)] out SnpPortAttributeInfo[] arrayPortInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReleaseNodeRef([In] int NodeHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUsedPort([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);
        /// <summary>
        /// SizeParamIndex = 1 makes dataLen the element count of data. allowRetransmit is
        /// marshalled as a 4-byte Win32 BOOL and prio as a 16-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendData([In] int NodeHandle, [In] int dataLen, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)][In] byte[] data, [MarshalAs(UnmanagedType.Bool)][In] bool allowRetransmit, [In] short prio);
        /// <summary>
        /// Here the length is the first parameter, so SizeParamIndex is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendDownstreamData([In] int dataLen, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)][In] byte[] data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetConfiguration([In] _RADIO_SETTINGS newSettings);
        /// <summary>
        /// UnmanagedType.Struct marshals vValue as a VARIANT, so its managed type decides the
        /// variant type that is sent alongside nValueType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortAttribute([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In][MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, [In][MarshalAs(UnmanagedType.Struct)] object vValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortDefaults([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In] bool bCleanAll);
        /// <summary>
        /// nUsedPortCount, at parameter index 1, gives the array length, and each port name is sent
        /// as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUsedPorts([In] int nFlags, [In] int nUsedPortCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr, SizeParamIndex = 1)][In] string[] arrayUsedPorts);
    }
}
