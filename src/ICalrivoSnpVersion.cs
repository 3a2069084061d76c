using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
	/// <summary>
	/// Version and install path queries, flagged for OLE Automation. These are not PreserveSig, so
	/// a failing HRESULT such as E_POINTER is thrown as an exception rather than returned. The
	/// marshaler always passes valid pointers for out parameters, so E_POINTER is not expected from
	/// managed callers. Member order defines the vtable.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("40B44EE7-C073-427C-8528-4C9BA0BC416D")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface ICalrivoSnpVersion
	{
		//
		// Summary:
		// Returns file version information for the GotoSnp.dll in use.
		//
		// Parameters:
		// pVersionMajor:
		// Pointer to a variable of type short that is filled with the major file version.
		//
		// pVersionMinor:
		// Pointer to a variable of type short that is filled with the minor file version.
		//
		// pVersionRevision:
		// Pointer to a variable of type short that is filled with the file version revision.
		//
		// pVersionBuild:
		// Pointer to a variable of type short that is filled with the file version build.
		//
		// pVersionString:
		// Pointer to a BSTR variable. The method fills it with the version information as
		// string.
		//
		// Returns:
		// S_OK:
		// The method completed successfully. All pointer variables are filled with valid
		// data.
		//
		// E_POINTER:
		// One or more pointers are NULL. No variable has been touched. The method failed.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFileVersion(out short pVersionMajor, out short pVersionMinor, out short pVersionRevision, out short pVersionBuild, [MarshalAs(UnmanagedType.BStr)] out string pVersionString);

		//
		// Summary:
		// Returns different version information about the Brimeto Locus framework.
		//
		// Parameters:
		// pPrefix:
		// Pointer to a BSTR variable. The method fills it with a string that contains version
		// information about the CalrivoSnp framework.
		//
		// pVersionMajor:
		// Pointer to a variable of type short that is filled with the major framework version.
		//
		// pVersionMinor:
		// Pointer to a variable of type short that is filled with the minor framework version.
		//
		// pVersionRevision:
		// Pointer to a variable of type short that is filled with the framework version revision.
		//
		// pVersionString:
		// Pointer to BSTR variable. The method fills it with the version information as string.
		//
		// Returns:
		// S_OK:
		// The method completed successfully. All pointer variables are filled with valid
		// data.
		//
		// E_POINTER:
		// One or more pointers are NULL. No variable has been touched. The method failed.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCalrivoVersion([MarshalAs(UnmanagedType.BStr)] out string pPrefix, out short pVersionMajor, out short pVersionMinor, out short pVersionRevision, [MarshalAs(UnmanagedType.BStr)] out string pVersionString);

		//
		// Summary:
		// Returns the path to the image file of GotoSnp.dll.
		//
		// Parameters:
		// pImagePath:
		// Pointer to a BSTR variable. The method fills it with a string that contains the
		// path to the image file. This is the full path in device.
		//
		// Returns:
		// S_OK:
		// The method completed successfully. All pointer variables are filled with valid
		// data.
		//
		// E_POINTER:
		// One or more pointers are NULL. No variable has been touched. The method failed.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetImagePath([MarshalAs(UnmanagedType.BStr)] out string pImagePath);

		//
		// Summary:
		// Deprecated! Use ICalrivoSnpMaster::GetRegistryPath() instead!
		//
		// Parameters:
		// pRegistryPath:
		//
		// Returns:
		// S_OK:
		// The method completed successfully. All pointer variables are filled with valid
		// data.
		//
		// E_POINTER:
		// pRegistryPath pointer is null. No variable has been touched. The method failed.
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetRegistryPath([MarshalAs(UnmanagedType.BStr)] out string pRegistryPath);
	}
}
