using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
	/// <summary>
	/// COM interface derived from ICalrivoSnpBase, so its vtable holds the base methods first and
	/// then these in declaration order. Reordering, inserting or removing members here shifts the
	/// slots and calls the wrong native method. These methods are not PreserveSig, so a failing
	/// HRESULT is thrown as an exception.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("E9CFC461-B8D9-493A-8163-1736CF57CFE6")]
	public interface ICalrivoSnpMaster : ICalrivoSnpBase
	{
		//
		// Summary:
		// NOT support usebale for OSGO511 yet
		//
		// Parameters:
		// riid:
		//
		// ppvObject:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterApplicationEx([In] ref Guid riid, [In][MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int nUnlockCode, [In][Out] ref int pAppId);

		//
		// Summary:
		// there's an equivalent function in ICalrivoSnpBase: GetMasterNodename
		//
		// Parameters:
		// FI:
		//
		// FISerial:
		//
		// pNodename:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFINodeName([In] int FI, [In] int FISerial, [MarshalAs(UnmanagedType.BStr)] out string pNodename);

		//
		// Summary:
		// NOT SUPPORTED SO FAR. PLEASE USE IFunctionInterface3::RegisterFIEx() INSTEAD!
		//
		// Parameters:
		// riid:
		//
		// ppvObject:
		//
		// newFI:
		//
		// serialNumber:
		//
		// Tag:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterFIEx([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber, [MarshalAs(UnmanagedType.BStr)] out string Tag);

		//
		// Summary:
		// This method is NOT SUPPORTED SO FAR. PLEASE USE IFunctionInterface3::BindFIEx()
		// INSTEAD!
		//
		// Parameters:
		// LocalFI:
		//
		// LocalserialNumber:
		//
		// RemoteFI:
		//
		// RemoteSerialNumber:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BindFIS([In] FUNCTIONINTERFACES LocalFI, [In] int LocalserialNumber, [In] FUNCTIONINTERFACES RemoteFI, [In] int RemoteSerialNumber);

		//
		// Summary:
		// This method is NOT SUPPORTED SO FAR. PLEASE USE IFunctionInterface3::UnBindFI()
		// INSTEAD!
		//
		// Parameters:
		// LocalFI:
		//
		// LocalserialNumber:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnBindFIS([In] FUNCTIONINTERFACES LocalFI, [In] int LocalserialNumber);

		//
		// Summary:
		// This method is NOT SUPPORTED SO FAR. PLEASE USE ISLAVE::STARTSLAVE() TO SEND BIN
		// DATA!
		//
		// Parameters:
		// destFI:
		//
		// sndrFI:
		//
		// dataLen:
		//
		// data:
		//
		// allowRetransmit:
		//
		// prio:
		//
		// Tag:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SendDataEx2([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] data, [In] int allowRetransmit, [In] short prio, [In][MarshalAs(UnmanagedType.BStr)] string Tag);

		//
		// Summary:
		// NOT SUPPORTED SO FAR. PLEASE USE ISLAVE INTERFACE FOR OBTAINING MASTER STATUS!
		//
		// Parameters:
		// status:
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMasterStatus(out MASTER_STATUS status);
	}
}
