/*
 * Numbers the kinds of network master by position, from NID_Instrument as 0 to NID_PC as 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [Guid("C614A0DF-BF54-4E31-B01C-EBE60FD2E190")]
    public enum MASTER_NETWORK_ID
    {
        NID_Instrument,
        NID_Rod,
        NID_TCU,
        NID_PC
    }
}
