/*
 * Wraps a native COM USB link layer that adds, to the shared logging calls, a lookup of the
 * numeric USB ID behind a node name. Each call is forwarded through COM interop, and a failing
 * HRESULT becomes an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("CD90E493-8362-4AD7-BDE3-E4C0543649A9")]
    [ComImport]
    public class LinkLayerUSBHClass : LinkLayerUSBH, ILinkLayerUSBH, ILogLinkLayerTrafic
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableLogging([In] int logHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableLogging([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, out int logHandle);
        /// <summary>
        /// node goes out as a BSTR, the same form that node names take in
        /// LinkLayerRadioClass.AddNodeRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUsbIDFromNode([In][MarshalAs(UnmanagedType.BStr)] string node, out int UsbID);
    }
}
