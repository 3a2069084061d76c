using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [Guid("5B624F95-5443-4C35-9D63-E5BCB65BC069")]
    public enum GETBTPORTFLAGS
    {
        /// <summary>
        /// Bit flags for GetAvailableBTPorts; combine with OR, e.g. 0x1 | 0x2 = 0x3 asks for paths
        /// and names.
        /// </summary>
        GET_DEVICE_PATH = 0x1, // return path of all bluetooth ports
        GET_FRIENDLY_NAME = 0x2, // return friendly names
        ADD_TAGS = 0x4  // adds the available bluetooth ports as tags
    }
}
