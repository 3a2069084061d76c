/*
 * Three unsigned 16-bit fields in order, six bytes with no padding, matching a native struct.
 */
namespace Brimeto.Snp {
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// Structure Brimeto.Snp._RADIO_SETTINGS
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4, CharSet=CharSet.Unicode)]
    public struct _RADIO_SETTINGS {
        public ushort RadioChannel;
        public ushort LockoutKey;
        /// <summary>
        /// Held as a 16-bit number, not a bool.
        /// </summary>
        public ushort IsBase;
    }
}
