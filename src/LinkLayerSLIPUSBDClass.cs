/*
 * Wraps a native COM link layer whose own setting is the read block size, fetched and stored as
 * LinkLayerReadBlockSize values, next to the traffic logging calls shared with the other link
 * layers. Every member forwards through COM interop.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4D405EAE-6715-4072-8EAF-489478E15C3A")]
    [ComImport]
    public class LinkLayerSLIPUSBDClass : LinkLayerSLIPUSBD, ILinkLayerSLIPUSBD, ILogLinkLayerTrafic
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableLogging([In] int logHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableLogging([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, out int logHandle);
        /// <summary>
        /// The size travels as the enum's underlying int: 0 for normal, 1 for large.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReadBlockSize(out LinkLayerReadBlockSize prbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetReadBlockSize([In] LinkLayerReadBlockSize rbSize);
    }
}
