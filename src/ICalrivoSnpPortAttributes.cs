/*
 * Declares the COM interface that reads, writes, lists and resets named attributes of one port.
 * The interface derives from IUnknown only, with no IDispatch, and every method is an
 * InternalCall, so the runtime forwards each call to the COM object through the vtable slot given
 * by its position.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
	/// <summary>
	/// Per-port attributes: names go as null-terminated wide strings, values as VARIANTs. Member
	/// order defines the vtable.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("2F6B9D3A-8E41-4C7F-B5A2-0D9E1C4F7A63")]
	public interface ICalrivoSnpPortAttributes
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPortAttribute([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In][MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, out object oValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPortAttribute([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In][MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In] int nValueType, [In][MarshalAs(UnmanagedType.Struct)] object vValue);

		/// <summary>
		/// SizeParamIndex 2 points at nCount, the third parameter counting from zero, so the
		/// marshaler sizes the returned array from the count the object writes there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ListPortAttributes([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, out int nCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct, SizeParamIndex = 2)] out SnpPortAttributeInfo[] arrayPortInfo);

		/// <summary>
		/// In COM interop, bCleanAll marshals by default as a VARIANT_BOOL and not as a one-byte
		/// bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetPortDefaults([In] int nFlags, [In][MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In] bool bCleanAll);
	}
}
