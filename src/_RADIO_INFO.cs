/*
 * Two 32-bit integers laid out in order to match a native radio info struct, eight bytes in all.
 */
namespace Brimeto.Snp {
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// Structure Brimeto.Snp._RADIO_INFO
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4, CharSet=CharSet.Unicode)]
    public struct _RADIO_INFO {
        public int PrgVersion;
        public int serialNumber;
    }
}
