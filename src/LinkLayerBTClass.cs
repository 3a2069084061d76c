/*
 * Runtime-callable class for a COM object: new LinkLayerBTClass() creates the object from the
 * class Guid, and the runtime routes each extern member to the matching slot of one of the listed
 * interfaces. Handles tie the calls together: Connect yields a connection handle, AddNodeRef turns
 * it into a node handle for SendData, and ReleaseNodeRef and Disconnect give them back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
	[ComImport]
	[Guid("FE900584-DA63-4494-9F52-CDBF0D2009FC")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComConversionLoss]
	public class LinkLayerBTClass : LinkLayerBT, ILinkLayerBT, ILinkLayer, ILogLinkLayerTrafic, ICalrivoSnpPortSettings
	{
		/// <summary>
		/// Takes a node name and the handle from Connect, and returns the node handle that SendData
		/// and ReleaseNodeRef expect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddNodeRef([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In][MarshalAs(UnmanagedType.BStr)] string node, [In] int ConnectionHandle, out int NodeHandle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddUsedPort([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearAllPorts([In] int nFlags);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int ConnectionHandle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConnectLinkLayer([In] ref Guid riid, [In][MarshalAs(UnmanagedType.IUnknown)] object ppvObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DisableLogging([In] int logHandle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect([In] int ConnectionHandle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DisconnectLinkLayer();
		/// <summary>
		/// Pass the log handle returned here to DisableLogging; the ILogLinkLayerTrafic_ pair below
		/// has the same signatures and its own handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnableLogging([In] ref Guid riid, [In][MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int logHandle);
		/// <summary>
		/// Same contract as ICalrivoSnpPortSettings.GetAllPorts: the two counts bound reads behind
		/// the two returned pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAllPorts([In] int nFlags, out int nUsedPortCount, out nint arrayUsedPorts, out int nReservedPortCount, out nint arrayReservedPorts);
		/// <summary>
		/// The list comes back as a raw nint, so the runtime neither converts nor frees it; read no
		/// more than nDevicePortCount entries from it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDevicePorts(out int nDevicePortCount, out nint colDevicePortInfo);
		/// <summary>
		/// Port and attribute names go as LPWStr here, not BSTR as in the port-list methods, and
		/// oValue is filled from a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPortAttribute([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In][MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, out object oValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ILogLinkLayerTrafic_DisableLogging([In] int logHandle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ILogLinkLayerTrafic_EnableLogging([In] ref Guid riid, [In][MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int logHandle);
		/// <summary>
		/// Unlike its neighbours this is PreserveSig: the native int is returned as is and nothing
		/// is thrown, so a failing HRESULT shows up only in the return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern int IsPortUsed([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ListAvailNodes(out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string driverNodes);
		/// <summary>
		/// SizeParamIndex 2 makes the runtime build arrayPortInfo with nCount elements from the
		/// returned buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ListPortAttributes([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, out int nCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct, SizeParamIndex = 2)] out SnpPortAttributeInfo[] arrayPortInfo);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReleaseNodeRef([In] int NodeHandle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveUsedPort([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);
		/// <summary>
		/// dataLen is the size parameter for data, and allowRetransmit is passed as a 4-byte Win32
		/// BOOL, which matches the int that SendDataEx2 takes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendData([In] int NodeHandle, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] data, [In][MarshalAs(UnmanagedType.Bool)] bool allowRetransmit, [In] short prio);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPortAttribute([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In][MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, [In][MarshalAs(UnmanagedType.Struct)] object vValue);
		/// <summary>
		/// bCleanAll has no MarshalAs, so COM interop passes it as a 2-byte VARIANT_BOOL, not as
		/// the Win32 BOOL that SendData uses.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPortDefaults([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In] bool bCleanAll);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetUsedPorts([In] int nFlags, [In] int nUsedPortCount, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr, SizeParamIndex = 1)] string[] arrayUsedPorts);
		/// <summary>
		/// With [Out] on a caller-allocated array, the native bytes are copied back into that same
		/// array, so the caller supplies bPortMask and reads it after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetEnabledPortMask(out int nofPorts, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 15)] byte[] bPortMask);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetEnabledPortMask([In] int nofPorts, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] byte[] bPortMask);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAvailableBTPorts([In] int flags, out int nofPorts, [MarshalAs(UnmanagedType.BStr)] out string comports);
	}
}
