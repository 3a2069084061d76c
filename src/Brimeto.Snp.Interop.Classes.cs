/*
 * Declares managed wrappers for three COM classes and two native record layouts. Each class is
 * `ComImport` with a fixed GUID, so each `extern` `InternalCall` method has no managed body and
 * the runtime forwards it to the COM object, converting arguments as its marshaling attributes
 * say. Strings cross as BSTR or as LPWStr, byte buffers are paired with a length argument named by
 * `SizeParamIndex`, and some results come back as raw `IntPtr` blocks. In
 * `CalrivoSnpLinkLayerDSSClass`, `Connect` yields the connection handle that `AddNodeRef` takes,
 * and the node handle it returns is what `SendData` and `ReleaseNodeRef` take.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
	/// <summary>
	/// The GUID here is the class ID, so `new SNPSlaveClass()` asks COM to create the object and
	/// throws a `COMException` if that class is not registered. `ClassInterfaceType.None` means
	/// callers reach the object only through the interfaces it implements.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("D3894AC5-0B63-49AA-AE8F-8D06863944BC")]
	[ClassInterface(ClassInterfaceType.None)]
	public class SNPSlaveClass : SNPSlave, ISNPSlave, ICalrivoSnpSlave, ICalrivoSnpBase
	{
		/// <summary>
		/// Because `PreserveSig` is not set, a failing HRESULT from the COM method comes back as an
		/// exception instead of a return value. The same holds for every method in this file except
		/// `IsPortUsed`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CloseNode([In] LINKLAYERTYPES linkLayer, [MarshalAs(UnmanagedType.BStr)][In] string node);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DisableLinkLayer([In] LINKLAYERTYPES llType);

		/// <summary>
		/// `LINKLAYERTYPES` crosses by value as its underlying integer, so a cast integer outside
		/// the enum's named members is passed on unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnableLinkLayer([In] LINKLAYERTYPES llType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnableLinkLayerAsync([In] LINKLAYERTYPES llType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnumerateFIs();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnumerateNetworks();

		/// <summary>
		/// Both results come back together: a count in `nofNodes` and one BSTR in `linkLayerNodes`.
		/// The marshaler copies the BSTR into a managed string and frees it, so the caller owns no
		/// native memory here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAvailableNodes([In] LINKLAYERTYPES linkLayer, out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string linkLayerNodes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetEnabledLinkLayers([MarshalAs(UnmanagedType.BStr)] out string enabledLinkLayers);

		/// <summary>
		/// cfg is marshaled in both directions, its length taken from cfgSize. Allocate it with at
		/// least cfgSize bytes before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int cfgSize, [In][Out][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] cfg);

		/// <summary>
		/// The ICalrivoSnpSlave_ members implement the second interface separately from the same-named
		/// SNPSlave members. Change one set without the other and the interfaces go out of step.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_CloseNode([In] LINKLAYERTYPES linkLayer, [MarshalAs(UnmanagedType.BStr)][In] string node);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_DisableLinkLayer([In] LINKLAYERTYPES llType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_EnableLinkLayer([In] LINKLAYERTYPES llType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_EnableLinkLayerAsync([In] LINKLAYERTYPES llType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_EnumerateFIs();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_EnumerateNetworks();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_GetAvailableNodes([In] LINKLAYERTYPES linkLayer, out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string linkLayerNodes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_GetEnabledLinkLayers([MarshalAs(UnmanagedType.BStr)] out string enabledLinkLayers);

		/// <summary>
		/// The parameter names differ from `GetLinkLayerConfiguration`, but the marshaling is the
		/// same: index 1 (`nConfigSize`) sizes `pConfig` in both directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_GetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int nConfigSize, [In][Out][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] pConfig);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_OpenNode([In] LINKLAYERTYPES linkLayer, [MarshalAs(UnmanagedType.BStr)][In] string node);

		/// <summary>
		/// `riid` is passed as a pointer to the GUID, and `ppvObject` is passed as an IUnknown
		/// pointer to whatever object the caller supplies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_RegisterApplication([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int nUnlockCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_RegisterFI([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber);

		/// <summary>
		/// The native side gets `dataLen` and a pointer to the array. Keep `dataLen` no larger than
		/// `data.Length`; for example, with a 10-byte array, `dataLen` must be 10 or less.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_SendData([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)][In] byte[] data);

		/// <summary>
		/// `allowRetransmit` is a plain 4-byte int here, while the link layer's `SendData` declares
		/// a `bool` marshaled as `UnmanagedType.Bool`, which is also 4 bytes. `prio` is 16 bits
		/// wide in both.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_SendDataEx([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)][In] byte[] data, [In] int allowRetransmit, [In] short prio);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_SetActiveNetwork([In] LINKLAYERTYPES llType, [MarshalAs(UnmanagedType.BStr)][In] string node);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_SetFIInitialized([In] FUNCTIONINTERFACES initedFI, [In] int serialNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_SetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int nConfigSize, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)][In] byte[] pConfig);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ICalrivoSnpSlave_UnregisterFI([In] FUNCTIONINTERFACES currFI, [In] int serialNumber);

		/// <summary>
		/// `ppLinkDescs` arrives as a raw pointer that the marshaler neither reads nor frees. The
		/// caller must interpret the `pCount` entries behind it and release the memory as the
		/// component requires.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ListSupportedLinklayers(out uint pCount, out IntPtr ppLinkDescs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OpenNode([In] LINKLAYERTYPES linkLayer, [MarshalAs(UnmanagedType.BStr)][In] string node);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RegisterApplication([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int unlockCode);

		/// <summary>
		/// The same pair of a `FUNCTIONINTERFACES` value and a `serialNumber` is taken again by
		/// `SetFIInitialized` and `UnregisterFI`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RegisterFI([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendData([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)][In] byte[] data);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendDataEx([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)][In] byte[] data, [In] int allowRetransmit, [In] short prio);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetActiveNetwork([In] LINKLAYERTYPES llType, [MarshalAs(UnmanagedType.BStr)][In] string node);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetFIInitialized([In] FUNCTIONINTERFACES initedFI, [In] int serialNumber);

		/// <summary>
		/// Unlike the getter, `cfg` is marked `[In]` only, so the marshaler copies nothing back
		/// into it after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int cfgSize, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)][In] byte[] cfg);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnRegisterApplication([In] int nAppId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnregisterFI([In] FUNCTIONINTERFACES currFI, [In] int serialNumber);
	}

	/// <summary>
	/// `CharSet.Unicode` makes each `ByValTStr` slot hold UTF-16 characters, 2 bytes each, so the
	/// record is (32 + 255 + 255) × 2 = 1084 bytes. Every field is 2-byte aligned, so `Pack = 2`
	/// adds no padding, and `Marshal.SizeOf` gives 1084.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 2)]
	public struct SnpDevicePortInfo
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string sPort;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
		public string sDevicePath;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
		public string sDescription;
	}

	/// <summary>
	/// Sizes: `sName` takes 64 × 2 = 128 bytes, so `nTypeId` sits at offset 128 and `nAccess` at
	/// 132, for 136 bytes in all. Reordering or resizing the fields changes those offsets and
	/// breaks the layout the native side expects.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
	public struct SnpPortAttributeInfo
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string sName;

		public uint nTypeId;

		public uint nAccess;
	}

	/// <summary>
	/// Every method here takes an `nFlag` first. `Lockdown` returns an int key through `pKey` and
	/// an event name through `pAlarmEventName`. `ReOpen` takes an int `nKey`, and `WhoHasTheKey`
	/// reports a process ID, an application name and a reason.
	/// </summary>
	[ComImport]
	[Guid("E757E94D-4C8B-494C-ABAD-56D884DEC805")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CalrivoSnpConfigAccessClass : CalrivoSnpConfigAccess, ICalrivoSnpConfigAccess
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Crowbar([In] int nFlag, [In] int nProcessId, [MarshalAs(UnmanagedType.BStr)][In] string sApplicationName, [MarshalAs(UnmanagedType.BStr)][In] string sReason);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSyncronizeEventNames([In] int nFlag, [MarshalAs(UnmanagedType.BStr)] out string pUnlocked);

		/// <summary>
		/// This is the only method here that declares a non-void result. Since `PreserveSig` is
		/// off, that result comes back as the call's return value and a failing HRESULT throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsLockdown([In] int nFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Lockdown([In] int nFlag, [In] int nProcessId, [MarshalAs(UnmanagedType.BStr)][In] string sApplicationName, [MarshalAs(UnmanagedType.BStr)][In] string sReason, [MarshalAs(UnmanagedType.BStr)] out string pAlarmEventName, out int pKey);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReOpen([In] int nFlag, [In] int nKey);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ValidateKeyHolder([In] int nFlag, [MarshalAs(UnmanagedType.BStr)][In] string sReason);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WhoHasTheKey([In] int nFlag, out int pProcessId, [MarshalAs(UnmanagedType.BStr)] out string pApplicationName, [MarshalAs(UnmanagedType.BStr)] out string pReason);
	}

	/// <summary>
	/// Unlike the two classes above, this class has no base type and implements its four interfaces
	/// directly. `DisableLogging` and `EnableLogging` appear both plainly and with an
	/// `ILogLinkLayerTrafic_` prefix, one set for each of two of those interfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("43CE71DE-985B-49ee-BA67-611BF27E2BD7")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CalrivoSnpLinkLayerDSSClass : ILinkLayer, ILogLinkLayerTrafic, ICalrivoSnpPortAttributes, ICalrivoSnpPortSettings
	{
		/// <summary>
		/// `ConnectionHandle` must be one obtained from `Connect`, the only method in this class
		/// that yields one. The `NodeHandle` returned here is the one that `SendData` and
		/// `ReleaseNodeRef` take.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddNodeRef([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [MarshalAs(UnmanagedType.BStr)][In] string node, [In] int ConnectionHandle, out int NodeHandle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddUsedPort([In] int nFlags, [MarshalAs(UnmanagedType.BStr)][In] string sPortName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearAllPorts([In] int nFlags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int ConnectionHandle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConnectLinkLayer([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DisableLogging([In] int logHandle);

		/// <summary>
		/// Takes the same handle that `Connect` returned through its `out` parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect([In] int ConnectionHandle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DisconnectLinkLayer();

		/// <summary>
		/// The `logHandle` returned here is the value that `DisableLogging` takes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnableLogging([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, out int logHandle);

		/// <summary>
		/// Both port lists come back as raw pointers with separate counts. The marshaler reads
		/// neither block and frees neither, so the caller must walk them and release them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAllPorts([In] int nFlags, out int nUsedPortCount, out IntPtr arrayUsedPorts, out int nReservedPortCount, out IntPtr arrayReservedPorts);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDevicePorts(out int nDevicePortCount, out IntPtr colDevicePortInfo);

		/// <summary>
		/// Port and attribute names cross as null-terminated wide strings (LPWStr), not BSTRs.
		/// `oValue` is converted from a native VARIANT into a managed object, so its runtime type
		/// follows the VARIANT type that comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPortAttribute([In] int nFlags, [MarshalAs(UnmanagedType.LPWStr)][In] string sPortName, [MarshalAs(UnmanagedType.LPWStr)][In] string sAttribute, [In] int nValueType, out object oValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ILogLinkLayerTrafic_DisableLogging([In] int logHandle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ILogLinkLayerTrafic_EnableLogging([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, out int logHandle);

		/// <summary>
		/// `PreserveSig` hands back the raw HRESULT and no exception is thrown on failure. S_OK (0)
		/// and S_FALSE (1) are both success codes, so compare against the exact value you need
		/// instead of treating any non-negative result as true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		public virtual extern int IsPortUsed([In] int nFlags, [MarshalAs(UnmanagedType.BStr)][In] string sPortName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ListAvailNodes(out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string driverNodes);

		/// <summary>
		/// The returned array is sized from nCount, the parameter at index 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ListPortAttributes([In] int nFlags, [MarshalAs(UnmanagedType.LPWStr)][In] string sPortName, out int nCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct, SizeParamIndex = 2)] out SnpPortAttributeInfo[] arrayPortInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReleaseNodeRef([In] int NodeHandle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveUsedPort([In] int nFlags, [MarshalAs(UnmanagedType.BStr)][In] string sPortName);

		/// <summary>
		/// `SizeParamIndex = 1` points to `dataLen`. `UnmanagedType.Bool` sends `allowRetransmit`
		/// as a 4-byte Win32 BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendData([In] int NodeHandle, [In] int dataLen, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)][In] byte[] data, [MarshalAs(UnmanagedType.Bool)][In] bool allowRetransmit, [In] short prio);

		/// <summary>
		/// `UnmanagedType.Struct` sends `vValue` as a VARIANT whose type follows the managed value;
		/// for example, an `int` becomes VT_I4 and a `string` becomes VT_BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPortAttribute([In] int nFlags, [MarshalAs(UnmanagedType.LPWStr)][In] string sPortName, [MarshalAs(UnmanagedType.LPWStr)][In] string sAttribute, [In] int nValueType, [MarshalAs(UnmanagedType.Struct)][In] object vValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPortDefaults([In] int nFlags, [MarshalAs(UnmanagedType.LPWStr)][In] string sPortName, [In] bool bCleanAll);

		/// <summary>
		/// Each string becomes a BSTR, and index 1 points to `nUsedPortCount`. Pass a count equal
		/// to `arrayUsedPorts.Length`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetUsedPorts([In] int nFlags, [In] int nUsedPortCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr, SizeParamIndex = 1)][In] string[] arrayUsedPorts);
	}
}
