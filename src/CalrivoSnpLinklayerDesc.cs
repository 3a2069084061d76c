/*
 * Link layer descriptor laid out in order with 4-byte packing, so it can match a native struct
 * field for field.
 */
namespace Brimeto.Snp {
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// Structure Brimeto.Snp.CalrivoSnpLinklayerDesc
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4, CharSet=CharSet.Unicode)]
    public struct CalrivoSnpLinklayerDesc {
        public int nId;
        public System.Guid guidId;
        /// <summary>
        /// Marshaled inline as a fixed buffer of 64 Unicode characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
        public string name;
    }
}
