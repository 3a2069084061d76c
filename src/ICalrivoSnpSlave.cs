using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
	/// <summary>
	/// Slave role on top of ICalrivoSnpBase. As with the master interface, the base slots come
	/// first and these follow in declaration order, so their order must be kept.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("6E56BC49-4D32-4FE6-BFB8-FCCE329C41CC")]
	public interface ICalrivoSnpSlave : ICalrivoSnpBase
	{
		//
		// Summary:
		// NOT SUPPORTED SO FAR. PLEASE USE ISLAVE INTERFACE INSTEAD!
		//
		// Parameters:
		// llType:
		//
		// node:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetActiveNetwork([In] LINKLAYERTYPES llType, [In][MarshalAs(UnmanagedType.BStr)] string node);

		//
		// Summary:
		// NOT SUPPORTED SO FAR. PLEASE USE ISLAVE INTERFACE INSTEAD!
		//
		// Parameters:
		// llType:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnableLinkLayerAsync([In] LINKLAYERTYPES llType);
	}
}
