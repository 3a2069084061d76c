/*
 * Error codes reported through ISNPCallback.SNPErrorEvent and marshalled there as an unsigned
 * 32-bit value; they run from 0 to 9 with no gaps and cover link, network and master failures.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [Guid("A6CE100A-79C2-4491-BFC5-67162895F1A7")]
    public enum ERROREVENTS
    {
        LINK_E_INTERNAL_QUEUE = 0,
        LINK_E_WRITE_NODE = 1,
        LINK_E_READ_NODE = 2,
        NETWORK_FI_ADDRESS_UNKNOWN = 3,
        NETWORK_ROUTING_ERROR = 4,
        MASTER_FAILED_TO_OPEN_NODE = 5,
        LINK_E_FAILED_TO_RESUME = 6,
        LINK_E_GENERAL = 7,
        LINK_E_INITIALIZE_FAILED = 8,
        LINK_E_BUFFER_ALIGNEMENT = 9
    }
}
