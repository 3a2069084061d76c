using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
	/// <summary>
	/// Port bookkeeping interface. The list getters hand back raw nint pointers rather than managed
	/// arrays, so the caller marshals each element by hand using the matching count. The counts are
	/// the only bound on how far to read behind each pointer. Keep member order, since it defines
	/// the vtable.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("C788FCBA-4203-434D-8160-0C94E216A4D3")]
	[ComConversionLoss]
	public interface ICalrivoSnpPortSettings
	{
		//
		// Summary:
		// Obtains the list of available ports from the PDA. This call just returns other
		// port lists already stored from port discovery. It doesn't initiate any port discovery.
		// The port names are returned as BSTR.
		//
		// Parameters:
		// nDevicePortCount:
		// Contains the number of elements in colDevicePortInfo.
		//
		// colDevicePortInfo:
		// Contains the list of port names as SAFEARRAY of BSTRs.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDevicePorts(out int nDevicePortCount, out nint colDevicePortInfo);

		//
		// Summary:
		// Returns lists of used and available ports.
		//
		// Parameters:
		// nFlags:
		//
		// nUsedPortCount:
		// Contains the number of elements in arrayUsedPorts.
		//
		// arrayUsedPorts:
		// Is a pointer to an array of LPTSTR pointers to the names of the used ports.
		//
		// nReservedPortCount:
		// Contains the number of elements in arrayReservedPorts.
		//
		// arrayReservedPorts:
		// A pointer to an array of LPTSTR pointers to the names of the available ports.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAllPorts([In] int nFlags, out int nUsedPortCount, out nint arrayUsedPorts, out int nReservedPortCount, out nint arrayReservedPorts);

		//
		// Summary:
		// Sets the list of used ports. Overrides the actual list.
		//
		// Parameters:
		// nFlags:
		// Reserved, currently unused.
		//
		// nUsedPortCount:
		// Contains the number of elements in arrayUsedPorts.
		//
		// arrayUsedPorts:
		// A pointer to an array of LPTSTR pointers to the names of the used ports.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetUsedPorts([In] int nFlags, [In] int nUsedPortCount, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr, SizeParamIndex = 1)] string[] arrayUsedPorts);

		//
		// Summary:
		// Marks one port as used. Port must be in the list of all ports.
		//
		// Parameters:
		// nFlags:
		// Reserved, currently unused.
		//
		// sPortName:
		// Name of port to add.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddUsedPort([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);

		//
		// Summary:
		// Marks one port as not used. Port must be in the list of all ports.
		//
		// Parameters:
		// nFlags:
		// Reserved, currently unused.
		//
		// sPortName:
		// Name of port to remove.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveUsedPort([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);

		//
		// Summary:
		// Checks whether a port is marked used or not.
		//
		// Parameters:
		// nFlags:
		// Defines what portname means and what list is referenced.
		//
		// sPortName:
		// Name of port to check.
		//
		// Returns:
		// TRUE:
		// The port is marked as used.
		//
		// FALSE:
		// The port is marked not used.
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int IsPortUsed([In] int nFlags, [In][MarshalAs(UnmanagedType.BStr)] string sPortName);

		//
		// Summary:
		// Clears the lists of ports.
		//
		// Parameters:
		// nFlags:
		// Flags to take effect on what lists.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearAllPorts([In] int nFlags);
	}
}
